/*
 * Validates a reverse trade by posting the request, along with the account's security tokens, to
 * getOrderDetails on the deal base URL. It works synchronously and also through a Begin/End pair
 * over a delegate. ReverseTradeValidation calls ReverseTradeValidationCore. If that call fails
 * with a 401 carrying the account-token-invalid error, it renews the tokens through the token
 * manager and retries once. Other exceptions reach the caller, including through
 * EndReverseTradeValidation.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Exceptions;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using L2.Business.Rest.Comms;
using L2.GeneralFunctionLibrary.Logger;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public class ReverseTradeValidationService : DealingRestGenericService<ReverseTradeValidationRequest,
        ReverseTradeValidationResponse, GlobalErrorsResponse>, IReverseTradeValidationService
    {
        /// <summary>
        /// Bound to ReverseTradeValidation in the constructor, so asynchronous calls also get the
        /// renewal retry.
        /// </summary>
        private readonly DealingRestAsync<ReverseTradeValidationRequest, ReverseTradeValidationResponse> _reverseTradeValidationAsync;

        public ReverseTradeValidationService(IDealingRestEnvironment dealingRestEnvironment,
            IDealingRestWebProxy dealingRestWebProxy, IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _reverseTradeValidationAsync = ReverseTradeValidation;
        }

        public IAsyncResult BeginReverseTradeValidation(ReverseTradeValidationRequest reverseTradeValidationRequest,
            AsyncCallback asyncCallback, object state)
        {
            return _reverseTradeValidationAsync.BeginInvoke(reverseTradeValidationRequest, asyncCallback, state);
        }

        public ReverseTradeValidationResponse EndReverseTradeValidation(IAsyncResult asyncResult)
        {
            // EndInvoke rethrows any exception from ReverseTradeValidation; nothing is caught or
            // logged here.
            return _reverseTradeValidationAsync.EndInvoke(asyncResult);
        }

        private ReverseTradeValidationResponse ReverseTradeValidationCore(
            ReverseTradeValidationRequest reverseTradeValidationRequest)
        {
            // Passing noSwitch false lets L2DealerTokenManager switch the client account when the
            // cached account token belongs to another account.
            var securityTokens = TokenManager.GetSecurityTokens(reverseTradeValidationRequest.AccountId, false);
            var parameters = GetParameters(securityTokens);
            var restRequest = GetRestRequest("getOrderDetails", Method.POST, reverseTradeValidationRequest, parameters);
            // The account id also travels as a query parameter, in addition to the tokens that
            // were fetched for that account.
            restRequest.AddQueryParameter("accountId", reverseTradeValidationRequest.AccountId);
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.deal);
            return ProcessRestResponse(restResponse);
        }

        public ReverseTradeValidationResponse ReverseTradeValidation(ReverseTradeValidationRequest reverseTradeValidationRequest)
        {
            try
            {
                return ReverseTradeValidationCore(reverseTradeValidationRequest);
            }
            catch (RestfulException<GlobalErrorsResponse> restfulException)
            {
                // Only a 401 carrying account-token-invalid is treated as a stale token; every
                // other error is rethrown with its stack intact.
                if (!AccountSecurityToken.IsAccountTokenInvalid<GlobalErrorsResponse>(restfulException.RestResponse.StatusCode,
                    restfulException.ErrorResponse.GlobalErrors))
                {
                    throw;
                }
                TokenManager.RenewSecurityTokens();
                // The retry runs once, after renewal, and its result or exception is returned
                // directly.
                return ReverseTradeValidationCore(reverseTradeValidationRequest);
            }
        }
    }
}
