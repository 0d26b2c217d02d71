/*
 * Holds one page of ledger history for an account: the requested date range as strings, a
 * PaginationResponse, and the entries as TransactionHistoryV2 items. Each JsonProperty name is the
 * camelCase form of its property, so the class binds to a payload keyed accountId, endDate,
 * pagination, startDate and txnHistory.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class LedgerHistoryPayloadV2
    {
        private string _accountId;
        /// <summary>
        /// Dates are kept as text with no parsing, so their format is whatever the payload carries.
        /// </summary>
        private string _endDate;
        private PaginationResponse _pagination;
        private string _startDate;
        private IList<TransactionHistoryV2> _txnHistory;

        [Newtonsoft.Json.JsonProperty("accountId")]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        [Newtonsoft.Json.JsonProperty("endDate")]
        public string EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        [Newtonsoft.Json.JsonProperty("pagination")]
        public PaginationResponse Pagination
        {
            get { return _pagination; }
            set { _pagination = value; }
        }
        [Newtonsoft.Json.JsonProperty("startDate")]
        public string StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        [Newtonsoft.Json.JsonProperty("txnHistory")]
        public IList<TransactionHistoryV2> TxnHistory
        {
            get { return _txnHistory; }
            set { _txnHistory = value; }
        }
    }
}
