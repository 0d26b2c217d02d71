/*
 * Holds the payload of a V2 ledger-history-details reply: the account, order and trade date it
 * concerns, plus the transaction details object. No property carries a JsonProperty attribute, so
 * Newtonsoft.Json matches keys by property name, case-insensitively on read; a key of accountId
 * still fills AccountID.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class LedgerHistoryDetailsPayloadV2
    {
        private string _accountId;
        private string _orderId;
        private string _tradeDate;
        private TransactionHistoryDetailsV2 _txnDetails;
        public string AccountID
        {
            get
            {
                return _accountId;
            }
            set
            {
                _accountId = value;
            }
        }
        public string OrderId
        {
            get
            {
                return _orderId;
            }
            set
            {
                _orderId = value;
            }
        }
        public string TradeDate
        {
            get
            {
                return _tradeDate;
            }
            set
            {
                _tradeDate = value;
            }
        }
        public TransactionHistoryDetailsV2 TxnDetails
        {
            get
            {
                return _txnDetails;
            }
            set
            {
                _txnDetails = value;
            }
        }
    }

}
