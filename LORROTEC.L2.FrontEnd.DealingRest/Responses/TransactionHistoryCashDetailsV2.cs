/*
 * Describes one cash ledger transaction as twenty string properties, each mapped by JsonProperty
 * to a camelCase key of the same name. Rates, values and dates all stay as text. Nothing here
 * parses ChargeRate, TradeValue or TransactionDateTime into numbers or dates, so callers that need
 * arithmetic or comparison must convert them and handle text that does not parse. Because every
 * member is a string, a key missing from the payload leaves its property null rather than zero.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class TransactionHistoryCashDetailsV2
    {
        private string _accountId;
        private string _chargeRate;
        private string _clientLedgerReference;
        /// <summary>
        /// ConversionToRate and ConversionToRateUsed are two separate strings with no link in code,
        /// so they can differ and neither is derived from the other.
        /// </summary>
        private string _conversionToRate;
        private string _conversionToRateUsed;
        private string _epic;
        private string _marketName;
        private string _narrative;
        private string _orderReference;
        private string _summaryCode;
        private string _summaryCodeDescription;
        /// <summary>
        /// TradeCurrency and TransactionCurrency are also independent, so TradeValue and
        /// TransactionValue may be in different currencies. This class does no conversion between
        /// them.
        /// </summary>
        private string _tradeCurrency;
        /// <summary>
        /// TradeDate and TransactionDateTime are separate text fields. Comparing or sorting them as
        /// strings only gives time order if both use a format whose text order matches time order.
        /// </summary>
        private string _tradeDate;
        private string _tradeValue;
        private string _transactionCurrency;
        private string _transactionCurrencyToSterlingRate;
        private string _transactionCurrencyUVCode;
        private string _transactionDateTime;
        /// <summary>
        /// TransactionReference, ClientLedgerReference and OrderReference are independent strings,
        /// and none is checked for presence or uniqueness.
        /// </summary>
        private string _transactionReference;
        private string _transactionValue;

        /// <summary>
        /// The key names in these attributes are what Newtonsoft reads and writes. Renaming a C#
        /// property leaves the JSON contract unchanged, while editing an attribute string changes
        /// which key fills that property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("accountId")]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        [Newtonsoft.Json.JsonProperty("chargeRate")]
        public string ChargeRate
        {
            get { return _chargeRate; }
            set { _chargeRate = value; }
        }

        [Newtonsoft.Json.JsonProperty("clientLedgerReference")]
        public string ClientLedgerReference
        {
            get { return _clientLedgerReference; }
            set { _clientLedgerReference = value; }
        }

        [Newtonsoft.Json.JsonProperty("conversionToRate")]
        public string ConversionToRate
        {
            get { return _conversionToRate; }
            set { _conversionToRate = value; }
        }

        [Newtonsoft.Json.JsonProperty("conversionToRateUsed")]
        public string ConversionToRateUsed
        {
            get { return _conversionToRateUsed; }
            set { _conversionToRateUsed = value; }
        }

        [Newtonsoft.Json.JsonProperty("epic")]
        public string Epic
        {
            get { return _epic; }
            set { _epic = value; }
        }

        [Newtonsoft.Json.JsonProperty("marketName")]
        public string MarketName
        {
            get { return _marketName; }
            set { _marketName = value; }
        }

        [Newtonsoft.Json.JsonProperty("narrative")]
        public string Narrative
        {
            get { return _narrative; }
            set { _narrative = value; }
        }

        [Newtonsoft.Json.JsonProperty("orderReference")]
        public string OrderReference
        {
            get { return _orderReference; }
            set { _orderReference = value; }
        }

        /// <summary>
        /// SummaryCode and SummaryCodeDescription are stored separately, and nothing here maps a
        /// code to its description, so the two can disagree if set apart.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("summaryCode")]
        public string SummaryCode
        {
            get { return _summaryCode; }
            set { _summaryCode = value; }
        }

        [Newtonsoft.Json.JsonProperty("summaryCodeDescription")]
        public string SummaryCodeDescription
        {
            get { return _summaryCodeDescription; }
            set { _summaryCodeDescription = value; }
        }

        [Newtonsoft.Json.JsonProperty("tradeCurrency")]
        public string TradeCurrency
        {
            get { return _tradeCurrency; }
            set { _tradeCurrency = value; }
        }

        [Newtonsoft.Json.JsonProperty("tradeDate")]
        public string TradeDate
        {
            get { return _tradeDate; }
            set { _tradeDate = value; }
        }

        [Newtonsoft.Json.JsonProperty("tradeValue")]
        public string TradeValue
        {
            get { return _tradeValue; }
            set { _tradeValue = value; }
        }

        [Newtonsoft.Json.JsonProperty("transactionCurrency")]
        public string TransactionCurrency
        {
            get { return _transactionCurrency; }
            set { _transactionCurrency = value; }
        }

        [Newtonsoft.Json.JsonProperty("transactionCurrencyToSterlingRate")]
        public string TransactionCurrencyToSterlingRate
        {
            get { return _transactionCurrencyToSterlingRate; }
            set { _transactionCurrencyToSterlingRate = value; }
        }

        [Newtonsoft.Json.JsonProperty("transactionCurrencyUVCode")]
        public string TransactionCurrencyUVCode
        {
            get { return _transactionCurrencyUVCode; }
            set { _transactionCurrencyUVCode = value; }
        }

        [Newtonsoft.Json.JsonProperty("transactionDateTime")]
        public string TransactionDateTime
        {
            get { return _transactionDateTime; }
            set { _transactionDateTime = value; }
        }

        [Newtonsoft.Json.JsonProperty("transactionReference")]
        public string TransactionReference
        {
            get { return _transactionReference; }
            set { _transactionReference = value; }
        }

        [Newtonsoft.Json.JsonProperty("transactionValue")]
        public string TransactionValue
        {
            get { return _transactionValue; }
            set { _transactionValue = value; }
        }
    }
}
