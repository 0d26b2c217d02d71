using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// LDAP sign-in; the account token of the answer is kept under the L2 user name.
    /// </summary>
    public class L2LdapAuthenticationService : DealingRestGenericService<AuthenticationRequest, L2LdapAuthenticationResponse, GlobalErrorsResponse>, IL2LdapAuthenticationService
    {
        private readonly DealingRestAsync<AuthenticationRequest, L2LdapAuthenticationResponse> _authenticateAsync;

        public L2LdapAuthenticationService(EvleZaRestEnvironment dealingRestEnvironment, EvleZaRestWebProxy dealingRestWebProxy,
            EvleZaRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _authenticateAsync = Authenticate;
        }

        public IAsyncResult BeginAuthenticate(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state)
        {
            return _authenticateAsync.BeginInvoke(authenticationRequest, asyncCallback, state);
        }

        public L2LdapAuthenticationResponse EndAuthenticate(IAsyncResult asyncResult)
        {
            return _authenticateAsync.EndInvoke(asyncResult);
        }

        public L2LdapAuthenticationResponse Authenticate(AuthenticationRequest authenticationRequest)
        {
            // Sent with the tokens already held (the host may have seeded them); the answer's tokens replace them.
            var restRequest = GetRestRequest("session", Method.POST, authenticationRequest, GetParameters(TokenManager.GetCachedSecurityTokens()));
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.clientsecurity);
            var processedResponse = ProcessRestResponse(restResponse);
            TokenManager.ProcessSecurityTokens(processedResponse.L2UserName, restResponse.Headers);
            DealingRestEnvironment.IsLoggedIn = true;
            return processedResponse;
        }
    }
}
