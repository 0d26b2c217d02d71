/*
 * Carries epic, direction, level, currency, size, account and channel for a stockbroking charge
 * estimate, each written under a fixed JSON key.
 */
using Newtonsoft.Json;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class StockbrokingChargeEstimateL2Request
    {
        #region Private Members
        private string _epic;
        private string _direction;
        private string _level;
        private string _currencyCode;
        private string _size;
        private string _accountId;
        private string _channel;
        #endregion

        #region Constructor
        /// <summary>
        /// Seven string parameters are stored as given with no check, so arguments out of order
        /// compile and send wrong values; a null stays null.
        /// </summary>
        public StockbrokingChargeEstimateL2Request(string epic, string direction, string level, string currencyCode, string size, string accountId, string channel)
        {
            _epic = epic;
            _direction = direction;
            _level = level;
            _currencyCode = currencyCode;
            _size = size;
            _accountId = accountId;
            _channel = channel;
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

        /// <summary>
        /// Level and size are strings, so the caller must format any number; 12.5 goes out as the
        /// JSON string 12.5, not as a number.
        /// </summary>
        [JsonProperty("level")]
        public string Level
        {
            get { return _level; }
            set { _level = value; }
        }
        [JsonProperty("currencyCode")]
        public string CurrencyCode
        {
            get { return _currencyCode; }
            set { _currencyCode = value; }
        }

        [JsonProperty("size")]
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// Key is accountId with a lowercase d, unlike the accountID key of the ledger and reversal
        /// requests, so the two spellings are not interchangeable.
        /// </summary>
        [JsonProperty("accountId")]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        /// <summary>
        /// Channel is set only through the constructor or the setter; nothing here gives it a
        /// default.
        /// </summary>
        [JsonProperty("channel")]
        public string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        #endregion
    }
}
