/*
 * Sends a reverse trade request and returns its response, either synchronously or through the
 * Begin/End asynchronous pattern.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IReverseTradeService
    {
        ReverseTradeResponse ReverseTrade(ReverseTradeRequest reverseTradeRequest);

        IAsyncResult BeginReverseTrade(ReverseTradeRequest reverseTradeRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Completes the call begun by BeginReverseTrade.
        /// </summary>
        ReverseTradeResponse EndReverseTrade(IAsyncResult asyncResult);
    }
}
