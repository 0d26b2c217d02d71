/*
 * Posts the AuthenticationRequest to session/renew under the deal base URL, with the cached dealer
 * tokens sent as headers so the server knows which ones to retire. A 2xx answer stores the new
 * tokens under its CurrentAccountId and marks the environment logged in. A failure throws
 * RestfulException first and leaves the cached tokens in place. Begin and End wrap the same call
 * through a delegate built in the constructor.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Renews the dealer tokens: the server retires the ones sent and answers with fresh ones.
    /// </summary>
    public class L2DealerRenewTokenService : DealingRestGenericService<AuthenticationRequest, L2DealerAuthenticationResponse, GlobalErrorsResponse>, IL2DealerRenewTokenService
    {
        private readonly DealingRestAsync<AuthenticationRequest, L2DealerAuthenticationResponse> _renewTokenAsync;

        public L2DealerRenewTokenService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _renewTokenAsync = RenewToken;
        }

        public IAsyncResult BeginRenewToken(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state)
        {
            return _renewTokenAsync.BeginInvoke(authenticationRequest, asyncCallback, state);
        }

        public L2DealerAuthenticationResponse EndRenewToken(IAsyncResult asyncResult)
        {
            return _renewTokenAsync.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Unlike account calls, this one has no renew-and-retry, so a rejected renewal reaches the
        /// caller at once.
        /// </summary>
        public L2DealerAuthenticationResponse RenewToken(AuthenticationRequest authenticationRequest)
        {
            return GetSessionResponse("session/renew", authenticationRequest, RestBaseUrls.deal, response => response.CurrentAccountId);
        }
    }
}
