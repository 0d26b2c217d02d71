/*
 * Asks the deal base URL for another account's tokens by POSTing to the endpoint the request
 * carries, sending the cached tokens. The tokens in the response headers are then filed in the
 * token manager under the request's account. SwitchAccountTokens runs on the caller's thread. The
 * Begin/End pair runs it through one delegate on a thread-pool thread, and End blocks and rethrows
 * its exceptions.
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
    /// Gets the account token of another account without switching the session. It sends the cached
    /// tokens, never GetSecurityTokens, which is what calls it.
    /// </summary>
    public class TokenSwitchService : DealingRestGenericService<TokenSwitchRequest, TokenSwitchResponse, GlobalErrorsResponse>, ITokenSwitchService
    {
        private readonly DealingRestAsync<TokenSwitchRequest, TokenSwitchResponse> _switchAccountAsync;

        public TokenSwitchService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            // Bound once, so EndSwitchAccount pairs with the delegate that BeginSwitchAccount
            // started.
            _switchAccountAsync = SwitchAccountTokens;
        }

        public IAsyncResult BeginSwitchAccount(TokenSwitchRequest tokenSwitchRequest, AsyncCallback asyncCallback, object state)
        {
            return _switchAccountAsync.BeginInvoke(tokenSwitchRequest, asyncCallback, state);
        }

        public TokenSwitchResponse EndSwitchAccount(IAsyncResult asyncResult)
        {
            return _switchAccountAsync.EndInvoke(asyncResult);
        }

        public TokenSwitchResponse SwitchAccountTokens(TokenSwitchRequest tokenSwitchRequest)
        {
            // Unlike the fixed paths of the other services, the resource path here comes from
            // tokenSwitchRequest.Endpoint.
            var restRequest = GetRestRequest(tokenSwitchRequest.Endpoint, Method.POST, tokenSwitchRequest, GetParameters(TokenManager.GetCachedSecurityTokens()));
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.deal);
            // The response is processed before any tokens are stored. If ProcessRestResponse
            // throws, ProcessSecurityTokens is never reached and the cache stays as it was.
            var processedResponse = ProcessRestResponse(restResponse);
            // The raw REST response headers are passed on, not the processed object, together with
            // the account they were requested for.
            TokenManager.ProcessSecurityTokens(tokenSwitchRequest.AccountId, restResponse.Headers);
            return processedResponse;
        }
    }
}
