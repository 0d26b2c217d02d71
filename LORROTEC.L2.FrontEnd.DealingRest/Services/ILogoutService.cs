/*
 * Sends a logout request and returns a logout response, either synchronously or through
 * BeginLogout and EndLogout.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface ILogoutService
    {
        LogoutResponse Logout(LogoutRequest logoutRequest);

        IAsyncResult BeginLogout(LogoutRequest logoutRequest, AsyncCallback asyncCallback, object state);
        LogoutResponse EndLogout(IAsyncResult asyncResult);
    }
}
