/*
 * Posts the same ledger-details request type to v2/ledger/history/details under the deal base URL,
 * with the tokens for the request's AccountId, and returns the V2 response. Through
 * GetAccountResponse, a 401 carrying the account-token-invalid error renews the tokens and retries
 * once, and other failures throw RestfulException to the caller. Begin and End run the same call
 * through a delegate built in the constructor.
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
    /// The asset and cash entries of one order in an account's ledger, in the V2 shape.
    /// </summary>
    public class LedgerHistoryDetailsServiceV2 : DealingRestGenericService<LedgerHistoryDetailsRequest, LedgerHistoryDetailsResponseV2, GlobalErrorsResponse>, ILedgerHistoryDetailsServiceV2
    {
        private readonly DealingRestAsync<LedgerHistoryDetailsRequest, LedgerHistoryDetailsResponseV2> _ledgerHistoryDetailsAsync;

        public LedgerHistoryDetailsServiceV2(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _ledgerHistoryDetailsAsync = LedgerHistoryDetails;
        }

        public IAsyncResult BeginLedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest, AsyncCallback asyncCallback, object state)
        {
            return _ledgerHistoryDetailsAsync.BeginInvoke(ledgerHistoryDetailsRequest, asyncCallback, state);
        }

        public LedgerHistoryDetailsResponseV2 EndLedgerHistoryDetails(IAsyncResult asyncResult)
        {
            return _ledgerHistoryDetailsAsync.EndInvoke(asyncResult);
        }

        public LedgerHistoryDetailsResponseV2 LedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest)
        {
            // Only the path and the response type differ from LedgerHistoryDetailsService. After
            // the deal base URL, the full path becomes deal/v2/ledger/history/details, and an
            // empty 2xx body gives a newly constructed response.
            return GetAccountResponse("v2/ledger/history/details", Method.POST, ledgerHistoryDetailsRequest, ledgerHistoryDetailsRequest.AccountId);
        }
    }
}
