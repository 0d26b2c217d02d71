/*
 * Switches the active client account and returns its details, either synchronously or through a
 * Begin/End asynchronous pair.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IClientAccountSwitchService
    {
        AccountDetailsResponse SwitchAccount(ClientAccountSwitchRequest clientAccountSwitchRequest);

        IAsyncResult BeginSwitchAccount(ClientAccountSwitchRequest clientAccountSwitchRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Takes the IAsyncResult from BeginSwitchAccount and yields the account details.
        /// </summary>
        AccountDetailsResponse EndSwitchAccount(IAsyncResult asyncResult);
    }
}
