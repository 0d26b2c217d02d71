/*
 * Authenticates with an authentication request and returns an L2LdapAuthenticationResponse, either
 * directly or through a Begin/End asynchronous pair.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IL2LdapAuthenticationService
    {
        L2LdapAuthenticationResponse Authenticate(AuthenticationRequest authenticationRequest);

        IAsyncResult BeginAuthenticate(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Completes a BeginAuthenticate call and yields its response.
        /// </summary>
        L2LdapAuthenticationResponse EndAuthenticate(IAsyncResult asyncResult);
    }
}
