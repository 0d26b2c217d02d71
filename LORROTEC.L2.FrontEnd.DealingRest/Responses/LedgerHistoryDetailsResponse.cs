/*
 * Describes the shape of a detailed ledger-history reply. LedgerHistoryDetailsResponse wraps a
 * LedgerHistoryDetailsPayload through GenericPayloadResponse. The payload names an account, an
 * order and a trade date, and holds one TransactionHistoryDetails. That in turn holds a single
 * TransactionHistoryAsset and a list of TransactionHistoryCashDetails. Every class holds plain
 * get/set properties with no logic, checks or defaults, so unset strings and lists are null and
 * unset ints are zero. No property carries a JSON name attribute, so serialized names follow the
 * property names and whatever serializer settings the reader uses.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Adds no members of its own. Anything this type exposes beyond its generic argument is
    /// defined in GenericPayloadResponse, while the payload fields belong in
    /// LedgerHistoryDetailsPayload.
    /// </summary>
    public class LedgerHistoryDetailsResponse : GenericPayloadResponse<LedgerHistoryDetailsPayload>
    {
    }

    /// <summary>
    /// Top level of the details payload. AccountID, OrderId and TradeDate sit beside TxnDetails and
    /// are stored apart from the same-named values inside TxnDetails.Asset, so the two copies can
    /// differ and nothing here reconciles them.
    /// </summary>
    public class LedgerHistoryDetailsPayload
    {
        private string _accountId;
        private string _orderId;
        private string _tradeDate;
        private TransactionHistoryDetails _txnDetails;

        /// <summary>
        /// Spelled AccountID here but AccountId on the nested asset and cash classes. With no
        /// attribute pinning the name, renaming either property changes the name it is written
        /// under.
        /// </summary>
        public string AccountID
        {
            get => _accountId;
            set => _accountId = value;
        }

        public string OrderId
        {
            get => _orderId;
            set => _orderId = value;
        }

        /// <summary>
        /// Kept as text, so the date's format is whatever was received. Parse it before comparing
        /// or sorting, because string order only matches date order for fixed-width, year-first
        /// formats.
        /// </summary>
        public string TradeDate
        {
            get => _tradeDate;
            set => _tradeDate = value;
        }

        /// <summary>
        /// Null until assigned, so anyone reading Asset or Cash must check this reference first.
        /// </summary>
        public TransactionHistoryDetails TxnDetails
        {
            get => _txnDetails;
            set => _txnDetails = value;
        }
    }

    /// <summary>
    /// Splits one transaction into two sides. The asset side is a single object; the cash side is a
    /// list that can hold several movements or none.
    /// </summary>
    public class TransactionHistoryDetails
    {
        private TransactionHistoryAsset _asset;
        /// <summary>
        /// A reader must handle two states here: null, when the list was never assigned, and an
        /// empty list, when it was set with no cash entries.
        /// </summary>
        private List<TransactionHistoryCashDetails> _cash;

        public TransactionHistoryAsset Asset
        {
            get => _asset;
            set => _asset = value;
        }

        public List<TransactionHistoryCashDetails> Cash
        {
            get => _cash;
            set => _cash = value;
        }

    }

    /// <summary>
    /// Asset-side view of one transaction. Sizes, prices and rates are all strings, so each keeps
    /// the exact text received; a value sent as the string "1.2300" stays "1.2300". Any arithmetic
    /// needs the caller to parse these strings, and parsing with the current culture can misread
    /// the decimal separator.
    /// </summary>
    public class TransactionHistoryAsset
    {
        private string _accountId;
        private string _actionType;
        /// <summary>
        /// Can hold several amounts per asset entry, each with its own currency and AmountType.
        /// Amount is defined beside TransactionHistory and used by both ledger payloads, so
        /// changing it affects both.
        /// </summary>
        private List<Amount> _amounts;
        private string _channel;
        private string _currency;
        private string _direction;
        private string _entryType;
        private string _epic;
        private string _instrumentDesc;
        private string _isin;
        private string _narrative;
        private string _orderId;
        private string _orderSize;
        private string _orderType;
        private string _price;
        private string _scaledSize;
        private string _settlementDate;
        private string _settlementStatus;
        private string _summaryCode;
        private string _summaryCodeDescription;
        private string _tradeDate;
        private string _tradeTime;
        private string _uvSummaryCode;
        private string _venue;
        private string _tradeType;
        private string _convertOnCloseRate;


        public string AccountId
        {
            get => _accountId;
            set => _accountId = value;
        }

        public string ActionType
        {
            get => _actionType;
            set => _actionType = value;
        }

        public List<Amount> Amounts
        {
            get => _amounts;
            set => _amounts = value;
        }

        public string Channel
        {
            get => _channel;
            set => _channel = value;
        }

        public string Currency
        {
            get => _currency;
            set => _currency = value;
        }

        public string Direction
        {
            get => _direction;
            set => _direction = value;
        }

        public string EntryType
        {
            get => _entryType;
            set => _entryType = value;
        }

        public string Epic
        {
            get => _epic;
            set => _epic = value;
        }

        public string InstrumentDesc
        {
            get => _instrumentDesc;
            set => _instrumentDesc = value;
        }

        public string Isin
        {
            get => _isin;
            set => _isin = value;
        }

        public string Narrative
        {
            get => _narrative;
            set => _narrative = value;
        }

        /// <summary>
        /// Named OrderID here but OrderId on LedgerHistoryDetailsPayload. The two are separate
        /// stored values.
        /// </summary>
        public string OrderID
        {
            get => _orderId;
            set => _orderId = value;
        }

        public string OrderSize
        {
            get => _orderSize;
            set => _orderSize = value;
        }

        public string OrderType
        {
            get => _orderType;
            set => _orderType = value;
        }

        public string Price
        {
            get => _price;
            set => _price = value;
        }

        public string ScaledSize
        {
            get => _scaledSize;
            set => _scaledSize = value;
        }

        public string SettlementDate
        {
            get => _settlementDate;
            set => _settlementDate = value;
        }

        public string SettlementStatus
        {
            get => _settlementStatus;
            set => _settlementStatus = value;
        }

        public string SummaryCode
        {
            get => _summaryCode;
            set => _summaryCode = value;
        }

        public string SummaryCodeDescription
        {
            get => _summaryCodeDescription;
            set => _summaryCodeDescription = value;
        }

        /// <summary>
        /// Held separately from TradeTime. Nothing combines the two, so a caller needing a single
        /// timestamp must join and parse them.
        /// </summary>
        public string TradeDate 
        {
            get => _tradeDate;
            set => _tradeDate = value;
        }

        public string TradeTime
        {
            get => _tradeTime;
            set => _tradeTime = value;
        }

        public string UvSummaryCode
        {
            get => _uvSummaryCode;
            set => _uvSummaryCode = value;
        }

        public string Venue
        {
            get => _venue;
            set => _venue = value;
        }

        public string TradeType
        {
            get => _tradeType;
            set => _tradeType = value;
        }

        public string ConvertOnCloseRate
        {
            get => _convertOnCloseRate;
            set => _convertOnCloseRate = value;
        }
    }

    /// <summary>
    /// Cash-side movement of one transaction, one object per list entry. Like the asset side, it
    /// keeps every value as text, including rates and amounts. It adds conversion fields and
    /// sterling rates that the asset side lacks.
    /// </summary>
    public class TransactionHistoryCashDetails
    {
        private string _accountId;
        private string _actionType;
        private string _baseCurrency;
        private string _businessArea;
        private string _channel;
        private string _chargeRate;
        /// <summary>
        /// The four ConversionTo values are stored independently. Nothing derives
        /// ConversionToRateUsed from ConversionToRate and ConversionToOffset, so a caller sees only
        /// what was received.
        /// </summary>
        private string _conversionToRate;
        private string _conversionToCurrency;
        private string _conversionToOffset;
        private string _conversionToRateUsed;
        private string _convertOnCloseRate;
        private string _epic;
        private string _locale;
        private string _marketName;
        private string _narrative;
        private string _orderReference;
        private string _originalTransactionToSterlingRate;
        private string _positionReference;
        private string _priceType;
        private string _summaryCode;
        private string _tradeCurrency;
        private string _tradeValue;
        private string _transactionCurrency;
        /// <summary>
        /// Stored beside OriginalTransactionToSterlingRate with no link between them. The two
        /// strings can differ, and neither is computed from the other.
        /// </summary>
        private string _transactionCurrencyToSterlingRate;
        private string _transactionDate;
        private string _transactionReference;
        private string _transactionType;
        private string _transactionValue;
        private string _uvSummaryCode;
        private string _summaryCodeDescription;


        public string AccountId
        {
            get => _accountId;
            set => _accountId = value;
        }

        public string ActionType
        {
            get => _actionType;
            set => _actionType = value;
        }

        public string BaseCurrency
        {
            get => _baseCurrency;
            set => _baseCurrency = value;
        }

        public string BusinessArea
        {
            get => _businessArea;
            set => _businessArea = value;
        }

        public string Channel
        {
            get => _channel;
            set => _channel = value;
        }

        public string ChargeRate
        {
            get => _chargeRate;
            set => _chargeRate = value;
        }

        public string ConversionToRate
        {
            get => _conversionToRate;
            set => _conversionToRate = value;
        }

        public string ConversionToCurrency
        {
            get => _conversionToCurrency;
            set => _conversionToCurrency = value;
        }

        public string ConversionToOffset
        {
            get => _conversionToOffset;
            set => _conversionToOffset = value;
        }

        public string ConversionToRateUsed
        {
            get => _conversionToRateUsed;
            set => _conversionToRateUsed = value;
        }

        public string ConvertOnCloseRate
        {
            get => _convertOnCloseRate;
            set => _convertOnCloseRate = value;
        }

        public string Epic
        {
            get => _epic;
            set => _epic = value;
        }

        public string Locale
        {
            get => _locale;
            set => _locale = value;
        }

        public string MarketName
        {
            get => _marketName;
            set => _marketName = value;
        }

        public string Narrative
        {
            get => _narrative;
            set => _narrative = value;
        }

        public string OrderReference
        {
            get => _orderReference;
            set => _orderReference = value;
        }

        public string OriginalTransactionToSterlingRate
        {
            get => _originalTransactionToSterlingRate;
            set => _originalTransactionToSterlingRate = value;
        }

        public string PositionReference
        {
            get => _positionReference;
            set => _positionReference = value;
        }

        public string PriceType
        {
            get => _priceType;
            set => _priceType = value;
        }

        public string SummaryCode
        {
            get => _summaryCode;
            set => _summaryCode = value;
        }

        public string TradeCurrency
        {
            get => _tradeCurrency;
            set => _tradeCurrency = value;
        }

        public string TradeValue
        {
            get => _tradeValue;
            set => _tradeValue = value;
        }

        public string TransactionCurrency
        {
            get => _transactionCurrency;
            set => _transactionCurrency = value;
        }

        public string TransactionCurrencyToSterlingRate
        {
            get => _transactionCurrencyToSterlingRate;
            set => _transactionCurrencyToSterlingRate = value;
        }

        public string TransactionDate
        {
            get => _transactionDate;
            set => _transactionDate = value;
        }

        public string TransactionReference
        {
            get => _transactionReference;
            set => _transactionReference = value;
        }

        public string TransactionType
        {
            get => _transactionType;
            set => _transactionType = value;
        }

        public string TransactionValue
        {
            get => _transactionValue;
            set => _transactionValue = value;
        }

        public string UvSummaryCode
        {
            get => _uvSummaryCode;
            set => _uvSummaryCode = value;
        }

        public string SummaryCodeDescription
        {
            get => _summaryCodeDescription;
            set => _summaryCodeDescription = value;
        }
    }

    /// <summary>
    /// Pairs a numeric code with a message. An absent code leaves Code at 0, which cannot be told
    /// apart from an explicit zero.
    /// </summary>
    public class LedgerHistoryErrorDetails
    {
        private int _code;
        private string _message;

        public int Code
        {
            get => _code;
            set => _code = value;
        }

        public string Message
        {
            get => _message;
            set => _message = value;
        }
    }
}
