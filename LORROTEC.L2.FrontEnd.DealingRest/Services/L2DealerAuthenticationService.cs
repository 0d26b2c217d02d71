/*
 * Signs a dealer in by posting the AuthenticationRequest to session under the deal base URL,
 * sending whatever tokens are already cached. On a 2xx answer the token headers go to the token
 * manager under the answer's CurrentAccountId, and the environment is marked logged in. Any other
 * answer throws RestfulException before either step, so the existing tokens and the logged-in flag
 * stay untouched. Begin and End run the same call through a delegate set in the constructor.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Dealer sign-in; the CST and account token of the answer are kept under the account the session opened on.
    /// </summary>
    public class L2DealerAuthenticationService : DealingRestGenericService<AuthenticationRequest, L2DealerAuthenticationResponse, GlobalErrorsResponse>, IL2DealerAuthenticationService
    {
        private readonly DealingRestAsync<AuthenticationRequest, L2DealerAuthenticationResponse> _authenticateAsync;

        public L2DealerAuthenticationService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _authenticateAsync = Authenticate;
        }

        public IAsyncResult BeginAuthenticate(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state)
        {
            return _authenticateAsync.BeginInvoke(authenticationRequest, asyncCallback, state);
        }

        public L2DealerAuthenticationResponse EndAuthenticate(IAsyncResult asyncResult)
        {
            return _authenticateAsync.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Same resource and base URL as the account switch, which uses PUT where this call uses
        /// POST.
        /// </summary>
        public L2DealerAuthenticationResponse Authenticate(AuthenticationRequest authenticationRequest)
        {
            return GetSessionResponse("session", authenticationRequest, RestBaseUrls.deal, response => response.CurrentAccountId);
        }
    }
}
