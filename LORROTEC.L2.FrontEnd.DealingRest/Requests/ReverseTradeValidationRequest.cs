/*
 * Carries trade date and order id for a reversal check, keeping the account out of the JSON body.
 */
using Newtonsoft.Json;
namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class ReverseTradeValidationRequest
    {
        #region Private Members  
        private string _accountId;
        private string _tradeDate;
        private string _orderId;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameters arrive as account, trade date, order id; ReverseTradeRequest takes the order
        /// id before the date, so the two argument orders differ.
        /// </summary>
        public ReverseTradeValidationRequest(string accountId, string tradeDate, string orderId)
        {
            _accountId = accountId;
            _tradeDate = tradeDate;
            _orderId = orderId;
        }
        #endregion

        #region Public Properties

        //AccountId is not part of the Request Body, But it is 
        //used as Query Parameters in this request
        [JsonIgnore]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        /// <summary>
        /// Only tradeDate and orderId reach the body. No hyphen-to-slash conversion happens here,
        /// unlike in ReverseTradeRequest.
        /// </summary>
        [JsonProperty("tradeDate")]
        public string TradeDate
        {
            get { return _tradeDate; }
            set { _tradeDate = value; }
        }

        [JsonProperty("orderId")]
        public string OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        #endregion
    }
}
