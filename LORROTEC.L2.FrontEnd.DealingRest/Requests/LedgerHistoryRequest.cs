/*
 * Carries the account, date range and paging values for a ledger-history query, each written under
 * a fixed JSON key.
 */
using Newtonsoft.Json;
namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class LedgerHistoryRequest
    {
        #region Private Members
        private string _accountId;
        private string _startDate;
        private string _endDate;
        private int _pageNumber;
        private int _recordsPerPage;
        #endregion

        #region Constructor
        /// <summary>
        /// No check is made: the dates stay as given, and zero or negative paging values are stored
        /// and sent unchanged.
        /// </summary>
        public LedgerHistoryRequest(string accountId, string startDate, string endDate, int pageNumber, int recordsPerPage)
        {
            _accountId = accountId;
            _startDate = startDate;
            _endDate = endDate;
            _pageNumber = pageNumber;
            _recordsPerPage = recordsPerPage;
        }
        #endregion

        #region Public Properties
        [JsonProperty("accountID")]
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        /// <summary>
        /// The property is named startDate, but the attribute fixes the key, so the JSON key is
        /// startDate whatever the C# name.
        /// </summary>
        [JsonProperty("startDate")]
        public string startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        [JsonProperty("endDate")]
        public string EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        /// <summary>
        /// Paging values are ints, so they are written as JSON numbers, while every other field
        /// here is a string.
        /// </summary>
        [JsonProperty("pageNumber")]
        public int PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }
        [JsonProperty("recordsPerPage")]
        public int RecordsPerPage
        {
            get { return _recordsPerPage; }
            set { _recordsPerPage = value; }
        }
        #endregion
    }
}
