/*
 * Describes the shape of a paged ledger-history list reply. LedgerHistoryResponse wraps a
 * LedgerHistoryPayload through GenericPayloadResponse. The payload carries an account ID, a start
 * and end date, a PaginationResponse and a list of TransactionHistory rows, and each row can hold
 * several Amount entries. All classes are get/set holders with no logic. Only the payload's first
 * four properties fix their JSON keys through Newtonsoft attributes; TxnHistory and the nested
 * classes rely on their property names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Adds no members. Anything beyond the payload type comes from GenericPayloadResponse.
    /// </summary>
    public class LedgerHistoryResponse : GenericPayloadResponse<LedgerHistoryPayload>
    {
    }

    public class LedgerHistoryPayload
    {
        private string _accountId;
        private string _startDate;
        private string _endDate;
        private PaginationResponse _pagination;
        private List<TransactionHistory> _txnHistory;

        /// <summary>
        /// The attribute fixes the JSON key as accountID, so this lower-case property can be
        /// renamed in C# without changing the wire name. Removing the attribute would tie the key
        /// to the property name again.
        /// </summary>
        [JsonProperty("accountID")]
        public string accountID
        {
            get => _accountId;
            set => _accountId = value;
        }

        /// <summary>
        /// Both date bounds are kept as text. Nothing checks that StartDate comes before EndDate or
        /// that the rows fall inside the range.
        /// </summary>
        [JsonProperty("startDate")]
        public string StartDate
        {
            get => _startDate;
            set => _startDate = value;
        }

        [JsonProperty("endDate")]
        public string EndDate
        {
            get => _endDate;
            set => _endDate = value;
        }

        [JsonProperty("pagination")]
        public PaginationResponse Pagination
        {
            get => _pagination;
            set => _pagination = value;
        }

        /// <summary>
        /// Unlike its siblings, this property has no JsonProperty, so its key follows the property
        /// name under the serializer's settings. Renaming the property changes the key it is
        /// written under.
        /// </summary>
        public List<TransactionHistory> TxnHistory
        {
            get => _txnHistory;
            set => _txnHistory = value;
        }
    }

    /// <summary>
    /// Four counts kept as received. Nothing checks that they agree with each other or with the
    /// length of TxnHistory. An absent key leaves zero, so a Page of 0 can mean either a missing
    /// value or an actual zero.
    /// </summary>
    public class PaginationResponse
    {
        private int _page;
        private int _recordsPerPage;
        private int _pageCount;
        private int _totalRecordCount;


        public int Page
        {
            get => _page;
            set => _page = value;
        }

        public int RecordsPerPage
        {
            get => _recordsPerPage;
            set => _recordsPerPage = value;
        }

        public int PageCount
        {
            get => _pageCount;
            set => _pageCount = value;
        }

        public int TotalRecordCount
        {
            get => _totalRecordCount;
            set => _totalRecordCount = value;
        }
    }

    /// <summary>
    /// One row of the history list. It repeats most fields of TransactionHistoryAsset but is a
    /// separate class: it adds AssetLedgerId and TradeValue and lacks Isin, Channel, ActionType and
    /// UvSummaryCode. A field added to one class is therefore not seen on the other.
    /// </summary>
    public class TransactionHistory
    {
        private string _accountId;
        private string _assetLedgerId;
        private string _convertOnCloseRate;
        private string _currency;
        private string _direction;
        private string _entryType;
        private string _epic;
        private string _instrumentDesc;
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
        private List<Amount> _amounts;
        private string _tradeDate;
        private string _tradeTime;
        private string _tradeValue;
        private string _venue;
        private string _tradeType;


        public string AccountId
        {
            get => _accountId;
            set => _accountId = value;
        }

        public string AssetLedgerId
        {
            get => _assetLedgerId;
            set => _assetLedgerId = value;
        }

        public string ConvertOnCloseRate
        {
            get => _convertOnCloseRate;
            set => _convertOnCloseRate = value;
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

        public string Narrative
        {
            get => _narrative;
            set => _narrative = value;
        }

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

        public List<Amount> Amounts
        {
            get => _amounts;
            set => _amounts = value;
        }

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

        public string TradeValue
        {
            get => _tradeValue;
            set => _tradeValue = value;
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
    }

    /// <summary>
    /// One monetary figure with its currency and a type label, all strings. The value is not
    /// parsed, so the same number sent with different formatting stays different text.
    /// </summary>
    public class Amount
    {
        private string _value;
        private string _currency;
        private string _amountType;

        public string Value
        {
            get => _value;
            set => _value = value;
        }

        public string Currency
        {
            get => _currency;
            set => _currency = value;
        }

        public string AmountType
        {
            get => _amountType;
            set => _amountType = value;
        }
    }
}
