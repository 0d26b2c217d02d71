/*
 * Renews a token and yields the same response type that IL2LdapAuthenticationService returns,
 * either synchronously or through Begin/End calls.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IL2LdapRenewTokenService
    {
        L2LdapAuthenticationResponse RenewToken(AuthenticationRequest authenticationRequest);

        IAsyncResult BeginRenewToken(AuthenticationRequest authenticationRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Takes the IAsyncResult returned by BeginRenewToken.
        /// </summary>
        L2LdapAuthenticationResponse EndRenewToken(IAsyncResult asyncResult);
    }
}
