/*
 * Renews the LDAP token by posting the AuthenticationRequest to session/renew under the
 * clientsecurity base URL, with the cached token sent as headers. On a 2xx answer the new token is
 * filed under the answer's L2UserName, and the environment is marked logged in again. A failed
 * status throws RestfulException first, so the cached token is kept. Begin and End run the same
 * call through a delegate built in the constructor.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Renews the LDAP token: the server retires the one sent and answers with a fresh one.
    /// </summary>
    public class L2LdapRenewTokenService : DealingRestGenericService<AuthenticationRequest, L2LdapAuthenticationResponse, GlobalErrorsResponse>, IL2LdapRenewTokenService
    {
        private readonly DealingRestAsync<AuthenticationRequest, L2LdapAuthenticationResponse> _renewTokenAsync;

        public L2LdapRenewTokenService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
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

        /// <summary>
        /// The key comes from the answer, so if the answer names a different L2UserName from the
        /// one signed in, the new token is filed under that name.
        /// </summary>
        public L2LdapAuthenticationResponse RenewToken(AuthenticationRequest authenticationRequest)
        {
            return GetSessionResponse("session/renew", authenticationRequest, RestBaseUrls.clientsecurity, response => response.L2UserName);
        }
    }
}
