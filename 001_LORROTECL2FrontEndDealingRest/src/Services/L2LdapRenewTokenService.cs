using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Renews the LDAP token: the server retires the one sent and answers with a fresh one.
    /// </summary>
    public class L2LdapRenewTokenService : DealingRestGenericService<AuthenticationRequest, L2LdapAuthenticationResponse, GlobalErrorsResponse>, IL2LdapRenewTokenService
    {
        private readonly DealingRestAsync<AuthenticationRequest, L2LdapAuthenticationResponse> _renewTokenAsync;

        public L2LdapRenewTokenService(EvleZaRestEnvironment dealingRestEnvironment, EvleZaRestWebProxy dealingRestWebProxy,
            EvleZaRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _renewTokenAsync = RenewToken;
        }

        public IAsyncResult BeginRenewToken(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state)
        {
            return _renewTokenAsync.BeginInvoke(authenticationRequest, asyncCallback, state);
        }

        public L2LdapAuthenticationResponse EndRenewToken(IAsyncResult asyncResult)
        {
            return _renewTokenAsync.EndInvoke(asyncResult);
        }

        public L2LdapAuthenticationResponse RenewToken(AuthenticationRequest authenticationRequest)
        {
            // Sent with the tokens already held, so the server can retire them; the answer's tokens replace them.
            var restRequest = GetRestRequest("session/renew", Method.POST, authenticationRequest, GetParameters(TokenManager.GetCachedSecurityTokens()));
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.clientsecurity);
            var processedResponse = ProcessRestResponse(restResponse);
            TokenManager.ProcessSecurityTokens(processedResponse.L2UserName, restResponse.Headers);
            DealingRestEnvironment.IsLoggedIn = true;
            return processedResponse;
        }
    }
}
