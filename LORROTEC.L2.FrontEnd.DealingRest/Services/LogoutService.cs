/*
 * Ends the session on the deal base URL by sending DELETE session with the cached tokens. The
 * response is processed, and only then is the token cache cleared and the environment marked
 * logged out. BeginLogout and EndLogout run the same Logout through one delegate on a thread-pool
 * thread.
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
    /// Ends the session of the cached tokens; they are dropped and the environment is marked logged out.
    /// </summary>
    public class LogoutService : DealingRestGenericService<LogoutRequest, LogoutResponse, GlobalErrorsResponse>, ILogoutService
    {
        private readonly DealingRestAsync<LogoutRequest, LogoutResponse> _logoutAsync;

        public LogoutService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            // Bound once, so EndLogout is given the same delegate that BeginLogout started.
            _logoutAsync = Logout;
        }

        public IAsyncResult BeginLogout(LogoutRequest logoutRequest, AsyncCallback asyncCallback, object state)
        {
            return _logoutAsync.BeginInvoke(logoutRequest, asyncCallback, state);
        }

        public LogoutResponse EndLogout(IAsyncResult asyncResult)
        {
            return _logoutAsync.EndInvoke(asyncResult);
        }

        public LogoutResponse Logout(LogoutRequest logoutRequest)
        {
            // The tokens sent are the cached ones, the ones held by the session being ended.
            var restRequest = GetRestRequest("session", Method.DELETE, logoutRequest, GetParameters(TokenManager.GetCachedSecurityTokens()));
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.deal);
            var processedResponse = ProcessRestResponse(restResponse);
            // Clearing and the IsLoggedIn flag come after ProcessRestResponse. If that call, or
            // GetRestResponse, throws, the tokens stay cached and IsLoggedIn keeps its old value.
            TokenManager.ClearSecurityTokens();
            DealingRestEnvironment.IsLoggedIn = false;
            // By this point local state is already cleared, whatever the processed response holds.
            return processedResponse;
        }
    }
}
