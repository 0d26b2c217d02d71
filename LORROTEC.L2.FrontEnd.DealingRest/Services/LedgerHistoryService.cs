/*
 * Posts a ledger-history request to ledger/history under the deal base URL, with the tokens for
 * the request's AccountId, and returns the parsed page. Through GetAccountResponse, a 401 carrying
 * the account-token-invalid error renews the tokens and retries once, and other failures throw
 * RestfulException. Begin and End run the same call through a delegate set in the constructor.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// One page of an account's ledger history between two dates.
    /// </summary>
    public class LedgerHistoryService : DealingRestGenericService<LedgerHistoryRequest, LedgerHistoryResponse, GlobalErrorsResponse>, ILedgerHistoryService
    {
        private readonly DealingRestAsync<LedgerHistoryRequest, LedgerHistoryResponse> _ledgerHistoryAsync;

        public LedgerHistoryService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _ledgerHistoryAsync = LedgerHistory;
        }

        public IAsyncResult BeginLedgerHistory(LedgerHistoryRequest ledgerHistoryRequest, AsyncCallback asyncCallback, object state)
        {
            return _ledgerHistoryAsync.BeginInvoke(ledgerHistoryRequest, asyncCallback, state);
        }

        public LedgerHistoryResponse EndLedgerHistory(IAsyncResult asyncResult)
        {
            return _ledgerHistoryAsync.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The request is serialized whole as the body, and this method adds no paging or date
        /// values of its own. An empty 2xx body gives a newly constructed response.
        /// </summary>
        public LedgerHistoryResponse LedgerHistory(LedgerHistoryRequest ledgerHistoryRequest)
        {
            return GetAccountResponse("ledger/history", Method.POST, ledgerHistoryRequest, ledgerHistoryRequest.AccountId);
        }
    }
}
