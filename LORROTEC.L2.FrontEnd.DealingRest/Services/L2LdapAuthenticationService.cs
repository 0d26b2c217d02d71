/*
 * Signs in over LDAP by posting the AuthenticationRequest to session under the clientsecurity base
 * URL rather than deal, sending any tokens already cached. The token headers of a 2xx answer are
 * filed under its L2UserName, and the environment is marked logged in. A failed status throws
 * RestfulException before the token manager or the flag is touched. Begin and End run the same
 * call through a delegate set in the constructor.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// LDAP sign-in; the account token of the answer is kept under the L2 user name.
    /// </summary>
    public class L2LdapAuthenticationService : DealingRestGenericService<AuthenticationRequest, L2LdapAuthenticationResponse, GlobalErrorsResponse>, IL2LdapAuthenticationService
    {
        private readonly DealingRestAsync<AuthenticationRequest, L2LdapAuthenticationResponse> _authenticateAsync;

        public L2LdapAuthenticationService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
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

        /// <summary>
        /// The L2UserName lambda runs only after a 2xx answer has been parsed, so it never sees an
        /// error body.
        /// </summary>
        public L2LdapAuthenticationResponse Authenticate(AuthenticationRequest authenticationRequest)
        {
            return GetSessionResponse("session", authenticationRequest, RestBaseUrls.clientsecurity, response => response.L2UserName);
        }
    }
}
