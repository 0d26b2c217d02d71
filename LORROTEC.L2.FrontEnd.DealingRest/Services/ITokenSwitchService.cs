/*
 * Switches account tokens for a token switch request, either directly or asynchronously.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface ITokenSwitchService
    {
        TokenSwitchResponse SwitchAccountTokens(TokenSwitchRequest tokenSwitchRequest);
        /// <summary>
        /// The asynchronous pair is named SwitchAccount, while the synchronous call is named
        /// SwitchAccountTokens.
        /// </summary>
        IAsyncResult BeginSwitchAccount(TokenSwitchRequest tokenSwitchRequest, AsyncCallback asyncCallback, object state);
        TokenSwitchResponse EndSwitchAccount(IAsyncResult asyncResult);
    }
}
