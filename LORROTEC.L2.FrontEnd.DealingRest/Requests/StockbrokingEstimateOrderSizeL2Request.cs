/*
 * Carries what a stockbroking order-size estimate needs: epic, direction, order level, trade
 * currency, a consideration amount with its own currency, and the account, each under a fixed JSON
 * key.
 */
using Newtonsoft.Json;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class StockbrokingEstimateOrderSizeL2Request
    {
        #region Private Members
        private string _epic;
        private string _direction;
        private string _orderLevel;
        private string _tradeCurrencyCode;
        private string _considerationAmount;
        private string _considerationCurrencyCode;
        private string _accountId;
        #endregion

        #region Constructor
        /// <summary>
        /// Fields are assigned in a different order from the parameters, but each parameter goes to
        /// its own field, so reordering these lines is harmless. Callers must pass epic, direction,
        /// orderLevel, tradeCurrencyCode, considerationAmount, considerationCurrencyCode,
        /// accountId.
        /// </summary>
        public StockbrokingEstimateOrderSizeL2Request(string epic, string direction, string orderLevel, string tradeCurrencyCode, string considerationAmount, string considerationCurrencyCode, string accountId)
        {
            _epic = epic;
            _direction = direction;
            _tradeCurrencyCode = tradeCurrencyCode;
            _considerationAmount = considerationAmount;
            _considerationCurrencyCode = considerationCurrencyCode;
            _orderLevel = orderLevel;
            _accountId = accountId;
        }
        #endregion
        #region Public Properties
        [JsonProperty("epic")]
        public string Epic
        {
            get { return _epic; }
            set { _epic = value; }
        }

        [JsonProperty("direction")]
        public string Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        [JsonProperty("orderLevel")]
        public string OrderLevel
        {
            get { return _orderLevel; }
            set { _orderLevel = value; }
        }
        /// <summary>
        /// The two currency codes are separate keys, so setting tradeCurrencyCode never fills
        /// considerationCurrencyCode or the other way round.
        /// </summary>
        [JsonProperty("tradeCurrencyCode")]
        public string TradeCurrencyCode
        {
            get { return _tradeCurrencyCode; }
            set { _tradeCurrencyCode = value; }
        }

        /// <summary>
        /// The amount is a string sent as given, so formatting and any validation rest with the
        /// caller; a null stays null.
        /// </summary>
        [JsonProperty("considerationAmount")]
        public string ConsiderationAmount
        {
            get { return _considerationAmount; }
            set { _considerationAmount = value; }
        }

        [JsonProperty("considerationCurrencyCode")]
        public string ConsiderationCurrencyCode
        {
            get { return _considerationCurrencyCode; }
            set { _considerationCurrencyCode = value; }
        }

        /// <summary>
        /// Uses the lowercase-d accountId key, as the charge estimate request does.
        /// </summary>
        [JsonProperty("accountId")]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        #endregion
    }
}
