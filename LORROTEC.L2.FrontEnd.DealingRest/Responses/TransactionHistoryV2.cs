/*
 * Describes one ledger history entry, the element type of LedgerHistoryPayloadV2.TxnHistory. It
 * mixes strings for identifiers, codes and dates with decimals for prices, sizes, rates and
 * values, plus a list of Amount items. Every property carries a camelCase JsonProperty name, so
 * those strings rather than the C# names fix the JSON contract. Unlike
 * TransactionHistoryCashDetailsV2, numeric figures here are decimals, so a missing key reads as 0
 * and cannot be told apart from a real zero. Nothing is computed, and each value is returned
 * exactly as stored.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class TransactionHistoryV2
    {
        private string _accountId;
        /// <summary>
        /// Declared as IList, so any list implementation can be assigned. It stays null until set,
        /// and code that reads Amounts must allow for that.
        /// </summary>
        private IList<Amount> _amounts;
        private string _assetLedgerId;
        /// <summary>
        /// With Newtonsoft's default settings, a JSON null for a non-nullable decimal such as this
        /// one makes deserialization throw instead of storing 0. An absent key simply leaves 0.
        /// </summary>
        private decimal _convertOnCloseRate;
        private string _currency;
        private string _direction;
        /// <summary>
        /// DisplayPrice and Price are separate decimals with no relation enforced here, so they can
        /// hold different values for the same entry.
        /// </summary>
        private decimal _displayPrice;
        private string _entryType;
        private string _epic;
        private string _formalInstrumentName;
        private string _instrumentDesc;
        private string _narrative;
        /// <summary>
        /// The JSON key is "orderID" with a capital D. The attribute sets that key, not the
        /// property's own casing.
        /// </summary>
        private string _orderID;
        /// <summary>
        /// OrderSize, ScaledSize and SettledQuantity are three independent decimals, and none is
        /// computed from another. For example, an OrderSize of 100 with a SettledQuantity of 40 is
        /// stored as is, with no check.
        /// </summary>
        private decimal _orderSize;
        private string _orderType;
        private decimal _price;
        private decimal _scaledSize;
        private decimal _settledQuantity;
        /// <summary>
        /// SettlementDate, TradeDate and TradeTime are text, so a trade's date and time arrive in
        /// two fields that nothing here combines or parses.
        /// </summary>
        private string _settlementDate;
        private string _settlementStatus;
        private string _summaryCode;
        private string _summaryCodeDescription;
        private string _tradeDate;
        private string _tradeTime;
        private string _tradeType;
        /// <summary>
        /// TradeValue is stored, not computed. A Price of 2.5 and an OrderSize of 100 do not
        /// produce a TradeValue of 250 in this class.
        /// </summary>
        private decimal _tradeValue;
        private string _venue;

        [Newtonsoft.Json.JsonProperty("accountId")]
        public string AccountId {
            get { return _accountId; }
            set { _accountId = value; }
        }
        [Newtonsoft.Json.JsonProperty("amounts")]
        public IList<Amount> Amounts {
            get { return _amounts; }
            set { _amounts = value; }
        }
        [Newtonsoft.Json.JsonProperty("assetLedgerId")]
        public string AssetLedgerId {
            get { return _assetLedgerId; }
            set { _assetLedgerId = value; }
        }
        [Newtonsoft.Json.JsonProperty("convertOnCloseRate")]
        public decimal ConvertOnCloseRate {
            get { return _convertOnCloseRate; }
            set { _convertOnCloseRate = value; }
        }
        [Newtonsoft.Json.JsonProperty("currency")]
        public string Currency {
            get { return _currency; }
            set { _currency = value; }
        }
        [Newtonsoft.Json.JsonProperty("direction")]
        public string Direction {
            get { return _direction; }
            set { _direction = value; }
        }
        [Newtonsoft.Json.JsonProperty("displayPrice")]
        public decimal DisplayPrice {
            get { return _displayPrice; }
            set { _displayPrice = value; }
        }
        [Newtonsoft.Json.JsonProperty("entryType")]
        public string EntryType {
            get { return _entryType; }
            set { _entryType = value; }
        }
        [Newtonsoft.Json.JsonProperty("epic")]
        public string Epic {
            get { return _epic; }
            set { _epic = value; }
        }
        [Newtonsoft.Json.JsonProperty("formalInstrumentName")]
        public string FormalInstrumentName {
            get { return _formalInstrumentName; }
            set { _formalInstrumentName = value; }
        }
        [Newtonsoft.Json.JsonProperty("instrumentDesc")]
        public string InstrumentDesc {
            get { return _instrumentDesc; }
            set { _instrumentDesc = value; }
        }
        [Newtonsoft.Json.JsonProperty("narrative")]
        public string Narrative {
            get { return _narrative; }
            set { _narrative = value; }
        }
        [Newtonsoft.Json.JsonProperty("orderID")]
        public string OrderID {
            get { return _orderID; }
            set { _orderID = value; }
        }
        [Newtonsoft.Json.JsonProperty("orderSize")]
        public decimal OrderSize {
            get { return _orderSize; }
            set { _orderSize = value; }
        }
        [Newtonsoft.Json.JsonProperty("orderType")]
        public string OrderType {
            get { return _orderType; }
            set { _orderType = value; }
        }
        [Newtonsoft.Json.JsonProperty("price")]
        public decimal Price {
            get { return _price; }
            set { _price = value; }
        }
        [Newtonsoft.Json.JsonProperty("scaledSize")]
        public decimal ScaledSize {
            get { return _scaledSize; }
            set { _scaledSize = value; }
        }
        [Newtonsoft.Json.JsonProperty("settledQuantity")]
        public decimal SettledQuantity {
            get { return _settledQuantity; }
            set { _settledQuantity = value; }
        }
        [Newtonsoft.Json.JsonProperty("settlementDate")]
        public string SettlementDate {
            get { return _settlementDate; }
            set { _settlementDate = value; }
        }
        [Newtonsoft.Json.JsonProperty("settlementStatus")]
        public string SettlementStatus {
            get { return _settlementStatus; }
            set { _settlementStatus = value; }
        }
        [Newtonsoft.Json.JsonProperty("summaryCode")]
        public string SummaryCode {
            get { return _summaryCode; }
            set { _summaryCode = value; }
        }
        [Newtonsoft.Json.JsonProperty("summaryCodeDescription")]
        public string SummaryCodeDescription {
            get { return _summaryCodeDescription; }
            set { _summaryCodeDescription = value; }
        }
        [Newtonsoft.Json.JsonProperty("tradeDate")]
        public string TradeDate {
            get { return _tradeDate; }
            set { _tradeDate = value; }
        }
        [Newtonsoft.Json.JsonProperty("tradeTime")]
        public string TradeTime {
            get { return _tradeTime; }
            set { _tradeTime = value; }
        }
        [Newtonsoft.Json.JsonProperty("tradeType")]
        public string TradeType {
            get { return _tradeType; }
            set { _tradeType = value; }
        }
        [Newtonsoft.Json.JsonProperty("tradeValue")]
        public decimal TradeValue {
            get { return _tradeValue; }
            set { _tradeValue = value; }
        }
        [Newtonsoft.Json.JsonProperty("venue")]
        public string Venue {
            get { return _venue; }
            set { _venue = value; }
        }
    }
}
