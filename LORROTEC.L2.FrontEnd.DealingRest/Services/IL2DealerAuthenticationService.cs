/*
 * Authenticates a dealer and returns an L2DealerAuthenticationResponse, either directly or through
 * the Begin/End asynchronous pattern.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IL2DealerAuthenticationService
    {
        L2DealerAuthenticationResponse Authenticate(AuthenticationRequest authenticationRequest);

        IAsyncResult BeginAuthenticate(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Pairs with BeginAuthenticate to collect the response.
        /// </summary>
        L2DealerAuthenticationResponse EndAuthenticate(IAsyncResult asyncResult);
    }
}
