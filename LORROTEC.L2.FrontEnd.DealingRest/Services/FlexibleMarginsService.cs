/*
 * Sends a flexible-margin request to the endpoint and HTTP method the request names. The request
 * itself is the JSON body, dropped for a GET, and the tokens are those for its Account.
 * FlexibleMargins reports success to the request's callback, if there is one, before returning.
 * TryFlexibleMargins catches every failure, logs it, and reports it to that callback with a false
 * flag and no response.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.Responses.MarketDTO;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using L2.GeneralFunctionLibrary.Logger;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Sends any of the flexible-margin requests to its own endpoint and verb, with the same single
    /// renew-and-retry rule as ReverseTradeService, then hands the outcome to the request's
    /// callback.
    /// </summary>
    public class FlexibleMarginsService : DealingRestGenericService<IFlexibleMarginRequest, MarginValuationResponse, GlobalErrorsResponse>,
        IFlexibleMarginsService
    {
        public delegate void FlexibleMarginRepsonseDelegate(MarginValuationResponseWrapper response);

        public FlexibleMarginsService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
        }

        public MarginValuationResponse FlexibleMargins(IFlexibleMarginRequest request)
        {
            // A failed status throws here, before the callback line, so the success callback runs
            // only after a 2xx answer.
            var response = GetAccountResponse(request.Endpoint, request.MethodType, request, request.Account);
            request.CallBack?.Invoke(new MarginValuationResponseWrapper(true, response, request.CallBack));
            return response;
        }

        public bool TryFlexibleMargins(IFlexibleMarginRequest request, out MarginValuationResponse output)
        {
            try
            {
                output = FlexibleMargins(request);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("Flexible margins service exception", ex);
                output = null;
                // If the callback invoked on success throws, control also lands here, so that same
                // callback is called a second time, now with false.
                request.CallBack?.Invoke(new MarginValuationResponseWrapper(false, null, request.CallBack));
                return false;
            }
        }
    }
}
