/*
 * Switches the signed-in session to another account with a PUT to session on the deal base URL,
 * sending the cached tokens as headers. The answer is checked first, so a failed switch throws
 * before the token manager sees the headers, and the old tokens stay. On success the returned
 * tokens are filed under the request's AccountId, not under any value read from the answer. Begin
 * and End wrap the same call through a delegate built once in the constructor.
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
    /// Switches the session to another account and keeps its tokens under that account. It sends the
    /// cached tokens, never GetSecurityTokens, which is what calls it.
    /// </summary>
    public class ClientAccountSwitchService : DealingRestGenericService<ClientAccountSwitchRequest, AccountDetailsResponse, GlobalErrorsResponse>, IClientAccountSwitchService
    {
        private readonly DealingRestAsync<ClientAccountSwitchRequest, AccountDetailsResponse> _switchAccountAsync;

        public ClientAccountSwitchService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _switchAccountAsync = SwitchAccount;
        }

        public IAsyncResult BeginSwitchAccount(ClientAccountSwitchRequest clientAccountSwitchRequest, AsyncCallback asyncCallback, object state)
        {
            return _switchAccountAsync.BeginInvoke(clientAccountSwitchRequest, asyncCallback, state);
        }

        public AccountDetailsResponse EndSwitchAccount(IAsyncResult asyncResult)
        {
            return _switchAccountAsync.EndInvoke(asyncResult);
        }

        public AccountDetailsResponse SwitchAccount(ClientAccountSwitchRequest clientAccountSwitchRequest)
        {
            // The request is built directly rather than through GetAccountResponse, so a 401 gets
            // no renew-and-retry and IsLoggedIn is left as it is.
            var restRequest = GetRestRequest("session", Method.PUT, clientAccountSwitchRequest, GetParameters(TokenManager.GetCachedSecurityTokens()));
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.deal);
            var processedResponse = ProcessRestResponse(restResponse);
            TokenManager.ProcessSecurityTokens(clientAccountSwitchRequest.AccountId, restResponse.Headers);
            return processedResponse;
        }
    }
}
