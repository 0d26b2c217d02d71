/*
 * Validates a reverse trade request and returns a validation response, either synchronously or
 * through Begin/End calls.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IReverseTradeValidationService
    {
        ReverseTradeValidationResponse ReverseTradeValidation(ReverseTradeValidationRequest reverseTradeValidationRequest);

        /// <summary>
        /// Starts an asynchronous validation; pass the returned IAsyncResult to
        /// EndReverseTradeValidation.
        /// </summary>
        IAsyncResult BeginReverseTradeValidation(ReverseTradeValidationRequest reverseTradeValidationRequest, AsyncCallback asyncCallback, object state);

        ReverseTradeValidationResponse EndReverseTradeValidation(IAsyncResult asyncResult);
    }
}
