/*
 * Renews a token using the same request and response types as IL2DealerAuthenticationService,
 * either directly or through Begin/End calls.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IL2DealerRenewTokenService
    {
        L2DealerAuthenticationResponse RenewToken(AuthenticationRequest authenticationRequest);

        IAsyncResult BeginRenewToken(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Returns the renewed response for a BeginRenewToken result.
        /// </summary>
        L2DealerAuthenticationResponse EndRenewToken(IAsyncResult asyncResult);
    }
}
