/*
 * Carries the account, trade date and order id that identify one ledger-history entry, each
 * written under a fixed JSON key.
 */
using Newtonsoft.Json;
namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class LedgerHistoryDetailsRequest
    {
        #region Private Members
        private string _accountId;
        private string _orderId;
        private string _tradeDate;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameter order is account, trade date, order id; all are strings, so swapping tradeDate
        /// and orderId still compiles but sends wrong values.
        /// </summary>
        public LedgerHistoryDetailsRequest(string accountId, string tradeDate, string orderId)
        {
            _accountId = accountId;
            _orderId = orderId;
            _tradeDate = tradeDate;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The key is accountID with a capital D, unlike the accountId key of the stockbroking
        /// requests.
        /// </summary>
        [JsonProperty("accountID")]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        [JsonProperty("orderId")]
        public string OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        [JsonProperty("tradeDate")]
        public string TradeDate
        {
            get { return _tradeDate; }
            set { _tradeDate = value; }
        }

        #endregion
    }
}
