/*
 * Describes one ledger-history transaction as Newtonsoft.Json reads it:
 * TransactionHistoryDetailsV2 holds one asset record and a list of cash entries. Each asset
 * property maps to its JSON key through an explicit JsonProperty name, while the wrapper's two
 * properties have none and are matched by their own names. Most values are kept as strings exactly
 * as received; displayUnits, price and scalingFactor are decimals, so they are parsed during
 * deserialization. The classes only store data and never compute from or check it.
 */
using System.Collections.Generic;
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Top-level container for one transaction's details; each member stays null if the JSON lacks
    /// its key.
    /// </summary>
    public class TransactionHistoryDetailsV2
    {
        #region Private Members
        private TransactionHistoryAssetV2 _asset;
        private IList<TransactionHistoryCashDetailsV2> _cash;
        #endregion
        #region Public Data

        /// <summary>
        /// No JsonProperty here, so Newtonsoft.Json matches the key by property name,
        /// case-insensitively when reading; a key of asset fills this property.
        /// </summary>
        public TransactionHistoryAssetV2 Asset
        {
            get
            {
                return _asset;
            }
            set
            {
                _asset = value;
            }

        }
        /// <summary>
        /// Read from an array into a List behind this interface type. An empty array gives an empty
        /// list while a missing key leaves null, so callers must handle both.
        /// </summary>
        public IList<TransactionHistoryCashDetailsV2> Cash
        {
            get
            {
                return _cash;
            }
            set
            {
                _cash = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Flat record of one asset ledger entry; each property wraps a private field with no logic, so
    /// values come back exactly as the deserializer stored them.
    /// </summary>
    public class TransactionHistoryAssetV2
    {
        #region Private Members
        private string accountId;
        private string accountType;
        /// <summary>
        /// Follows the same rule as Cash: an empty array gives an empty list, a missing key leaves
        /// null.
        /// </summary>
        private IList<Amount> amounts;
        private string assetLedgerEntryType;
        private string channel;
        private string currency;
        private string direction;
        /// <summary>
        /// DisplayPrice is a string while price is a decimal, so the two can differ in form; a JSON
        /// number sent here is stored as its text.
        /// </summary>
        private string displayPrice;
        /// <summary>
        /// Decimal fields cannot be null. A missing key leaves 0, and an explicit JSON null makes
        /// Newtonsoft.Json throw, so a zero here cannot be told apart from an absent value.
        /// </summary>
        private decimal displayUnits;
        private string epic;
        private string instrumentCurrency;
        private string instrumentDesc;
        private string isin;
        /// <summary>
        /// LotSize and units are strings, so any arithmetic with them needs a parse that can fail
        /// on empty or non-numeric text.
        /// </summary>
        private string lotSize;
        private string narrative;
        private string orderId;
        private string orderType;
        private decimal price;
        /// <summary>
        /// Read as a decimal like price, so a value such as 0.01 keeps its exact decimal digits
        /// rather than a binary approximation.
        /// </summary>
        private decimal scalingFactor;
        /// <summary>
        /// Dates and times are kept as the server's text with no format enforced, so any parsing
        /// belongs to the caller.
        /// </summary>
        private string settlementDate;
        private string settlementStatus;
        private string summaryCode;
        private string tradeCurrency;
        private string tradeDate;
        private string tradeTime;
        private string tradeType;
        private string transactionType;
        private string units;
        private string venue;
        #endregion

        #region Public Data
        /// <summary>
        /// Each key below is fixed by its attribute, so a C# name can change without changing which
        /// JSON key fills it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("accountId")]
        public string AccountId
        {
            get
            {
                return accountId;
            }
            set
            {
                accountId = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("accountType")]
        public string AccountType
        {
            get
            {
                return accountType;
            }
            set
            {
                accountType = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("amounts")]
        public IList<Amount> Amounts
        {
            get
            {
                return amounts;
            }
            set
            {
                amounts = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("assetLedgerEntryType")]
        public string AssetLedgerEntryType
        {
            get
            {
                return assetLedgerEntryType;
            }
            set
            {
                assetLedgerEntryType = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("channel")]
        public string Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("currency")]
        public string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                currency = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("direction")]
        public string Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("displayPrice")]
        public string DisplayPrice
        {
            get
            {
                return displayPrice;
            }
            set
            {
                displayPrice = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("displayUnits")]
        public decimal DisplayUnits
        {
            get
            {
                return displayUnits;
            }
            set
            {
                displayUnits = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("epic")]
        public string Epic
        {
            get
            {
                return epic;
            }
            set
            {
                epic = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("instrumentCurrency")]
        public string InstrumentCurrency
        {
            get
            {
                return instrumentCurrency;
            }
            set
            {
                instrumentCurrency = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("instrumentDesc")]
        public string InstrumentDesc
        {
            get
            {
                return instrumentDesc;
            }
            set
            {
                instrumentDesc = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("isin")]
        public string Isin
        {
            get
            {
                return isin;
            }
            set
            {
                isin = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("lotSize")]
        public string LotSize
        {
            get
            {
                return lotSize;
            }
            set
            {
                lotSize = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("narrative")]
        public string Narrative
        {
            get
            {
                return narrative;
            }
            set
            {
                narrative = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("orderId")]
        public string OrderId
        {
            get
            {
                return orderId;
            }
            set
            {
                orderId = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("orderType")]
        public string OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                orderType = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("price")]
        public decimal Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("scalingFactor")]
        public decimal ScalingFactor
        {
            get
            {
                return scalingFactor;
            }
            set
            {
                scalingFactor = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("settlementDate")]
        public string SettlementDate
        {
            get
            {
                return settlementDate;
            }
            set
            {
                settlementDate = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("settlementStatus")]
        public string SettlementStatus
        {
            get
            {
                return settlementStatus;
            }
            set
            {
                settlementStatus = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("summaryCode")]
        public string SummaryCode
        {
            get
            {
                return summaryCode;
            }
            set
            {
                summaryCode = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("tradeCurrency")]
        public string TradeCurrency
        {
            get
            {
                return tradeCurrency;
            }
            set
            {
                tradeCurrency = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("tradeDate")]
        public string TradeDate
        {
            get
            {
                return tradeDate;
            }
            set
            {
                tradeDate = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("tradeTime")]
        public string TradeTime
        {
            get
            {
                return tradeTime;
            }
            set
            {
                tradeTime = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("tradeType")]
        public string TradeType
        {
            get
            {
                return tradeType;
            }
            set
            {
                tradeType = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("transactionType")]
        public string TransactionType
        {
            get
            {
                return transactionType;
            }
            set
            {
                transactionType = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("units")]
        public string Units
        {
            get
            {
                return units;
            }
            set
            {
                units = value;
            }
        }
        /// <summary>
        /// Last field of the record. Unknown JSON keys are ignored by default, so a new key needs a
        /// field and an attributed property in the same pattern or its value is dropped.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("venue")]
        public string Venue
        {
            get
            {
                return venue;
            }
            set
            {
                venue = value;
            }
        }
        #endregion
    }
}
