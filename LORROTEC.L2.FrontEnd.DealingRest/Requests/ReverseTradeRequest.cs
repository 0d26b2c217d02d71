/*
 * Carries user, account, order and trade date for a trade reversal, turning the date's hyphens
 * into slashes when the object is built.
 */
using Newtonsoft.Json;
using System;
namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class ReverseTradeRequest
    {
        #region Private Members
        private string _userId;
        private string _accountId;
        private string _orderId;
        private string _tradeDate;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameter order is user, account, order, trade date; all are strings, so arguments
        /// passed out of order still compile.
        /// </summary>
        public ReverseTradeRequest(string userId, string accountId, string orderId, string tradeDate)
        {
            _userId = userId;
            _accountId = accountId;
            _orderId = orderId;
            //Date Validation
            if (tradeDate != null)
            {
                // Every hyphen becomes a slash, so x-y-z is stored as x/y/z. A null date skips
                // this and leaves TradeDate null. The TradeDate setter does no conversion, so a
                // value set later is sent as given.
                _tradeDate = tradeDate.Replace('-','/');
            }
        }
        #endregion

        #region Public Properties
        [JsonProperty("userId")]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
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
