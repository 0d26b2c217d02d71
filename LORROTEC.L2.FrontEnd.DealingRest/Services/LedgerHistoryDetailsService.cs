/*
 * Posts a ledger-details request to ledger/history/details under the deal base URL, with the
 * tokens for the request's AccountId, and returns the parsed entries. The call goes through
 * GetAccountResponse, so a 401 carrying the account-token-invalid error renews the tokens and
 * retries once. Any other failure throws RestfulException to the caller. Begin and End run the
 * same call through a delegate built in the constructor.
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
    /// The asset and cash entries of one order in an account's ledger.
    /// </summary>
    public class LedgerHistoryDetailsService : DealingRestGenericService<LedgerHistoryDetailsRequest, LedgerHistoryDetailsResponse, GlobalErrorsResponse>, ILedgerHistoryDetailsService
    {
        private readonly DealingRestAsync<LedgerHistoryDetailsRequest, LedgerHistoryDetailsResponse> _ledgerHistoryDetailsAsync;

        public LedgerHistoryDetailsService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _ledgerHistoryDetailsAsync = LedgerHistoryDetails;
        }

        public IAsyncResult BeginLedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest, AsyncCallback asyncCallback, object state)
        {
            return _ledgerHistoryDetailsAsync.BeginInvoke(ledgerHistoryDetailsRequest, asyncCallback, state);
        }

        public LedgerHistoryDetailsResponse EndLedgerHistoryDetails(IAsyncResult asyncResult)
        {
            return _ledgerHistoryDetailsAsync.EndInvoke(asyncResult);
        }

        /// <summary>
        /// An empty 2xx body gives a newly constructed response rather than null. A null request
        /// fails on AccountId before anything is sent.
        /// </summary>
        public LedgerHistoryDetailsResponse LedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest)
        {
            return GetAccountResponse("ledger/history/details", Method.POST, ledgerHistoryDetailsRequest, ledgerHistoryDetailsRequest.AccountId);
        }
    }
}
