/*
 * Posts a reverse-trade request, along with the account's security tokens, to the deal base URL,
 * both synchronously and as a Begin/End pair over a delegate. ReverseTrade runs ReverseTradeCore.
 * On a 401 carrying the account-token-invalid error, it renews the tokens through the token
 * manager and tries once more. Every other error propagates, and EndReverseTrade passes exceptions
 * on to the caller.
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
    public class ReverseTradeService : DealingRestGenericService<ReverseTradeRequest, ReverseTradeResponse,
        GlobalErrorsResponse>, IReverseTradeService
    {
        /// <summary>
        /// Bound to ReverseTrade, so the asynchronous path gets the same token-renewal retry as the
        /// direct call.
        /// </summary>
        private readonly DealingRestAsync<ReverseTradeRequest, ReverseTradeResponse> _reverseTradeAsync;

        public ReverseTradeService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _reverseTradeAsync = ReverseTrade;
        }

        public IAsyncResult BeginReverseTrade(ReverseTradeRequest reverseTradeRequest, AsyncCallback asyncCallback,
            object state)
        {
            return _reverseTradeAsync.BeginInvoke(reverseTradeRequest, asyncCallback, state);
        }

        public ReverseTradeResponse EndReverseTrade(IAsyncResult asyncResult)
        {
            // Exceptions raised inside ReverseTrade are not caught here; EndInvoke rethrows them
            // to whoever ends the call.
            return _reverseTradeAsync.EndInvoke(asyncResult);
        }

        private ReverseTradeResponse ReverseTradeCore(ReverseTradeRequest reverseTradeRequest)
        {
            // With L2DealerTokenManager, noSwitch false means that if the cached account token
            // belongs to a different account, the client account is switched before the tokens are
            // returned.
            var securityTokens = TokenManager.GetSecurityTokens(reverseTradeRequest.AccountId, false);
            var parameters = GetParameters(securityTokens);
            // The tokens become parameters of the POST to reverseTrade.
            var restRequest = GetRestRequest("reverseTrade", Method.POST, reverseTradeRequest, parameters);
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.deal);
            return ProcessRestResponse(restResponse);
        }

        public ReverseTradeResponse ReverseTrade(ReverseTradeRequest reverseTradeRequest)
        {
            try
            {
                return ReverseTradeCore(reverseTradeRequest);
            }
            catch (RestfulException<GlobalErrorsResponse> restfulException)
            {
                // A retry happens only for a 401 with the account-token-invalid global error;
                // anything else is rethrown unchanged.
                if (!AccountSecurityToken.IsAccountTokenInvalid<GlobalErrorsResponse>(restfulException.RestResponse.StatusCode, restfulException.ErrorResponse.GlobalErrors))
                {
                    throw;
                }
                TokenManager.RenewSecurityTokens();
                // This is a single retry; a second failure propagates to the caller.
                return ReverseTradeCore(reverseTradeRequest);
            }
        }
    }
}
