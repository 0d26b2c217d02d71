/*
 * Asks the dealing REST API whether the user has unsigned agreements, both directly and through a
 * Begin/End asynchronous pair built on a delegate. BeginAgreements runs GetUnsignedAgreements
 * through the delegate. GetUnsignedAgreements calls AgreementsCore, and if that call fails with an
 * invalid-account-token error it renews the security tokens through the token manager and retries
 * once. EndAgreements collects the result, and if a RestfulException was raised it logs the error
 * and returns a response saying that nothing is unsigned.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Exceptions;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using L2.GeneralFunctionLibrary.Logger;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public class AgreementsService : DealingRestGenericService<IAgreementsRequest, AgreementsResponse, GlobalErrorsResponse>,
        IAgreementsService
    {
        /// <summary>
        /// Bound to GetUnsignedAgreements in the constructor, so the asynchronous path includes the
        /// token-renewal retry; each BeginInvoke is paired with EndInvoke in EndAgreements.
        /// </summary>
        private readonly DealingRestAsync<UnsignedAgreementsRequest, AgreementsResponse> _unsignedAgreementsAsync;

        public AgreementsService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _unsignedAgreementsAsync = GetUnsignedAgreements;
        }

        public IAsyncResult BeginAgreements(UnsignedAgreementsRequest agreementsRequest, AsyncCallback asyncCallback,
            object state)
        {
            return _unsignedAgreementsAsync.BeginInvoke(agreementsRequest, asyncCallback, state);
        }

        public AgreementsResponse EndAgreements(IAsyncResult asyncResult)
        {
            AgreementsResponse agreementsResponse;
            try
            {
                agreementsResponse = _unsignedAgreementsAsync.EndInvoke(asyncResult);
            }
            catch (RestfulException restfulException)
            {
                Logger.LogError("Agreements service exception: " + restfulException.Message);
                // The caller never sees the exception: the failure is only logged, and the check
                // reports that no agreements are unsigned.
                agreementsResponse = new AgreementsResponse {HasUnsignedAgreements = false};
            }
            return agreementsResponse;
        }

        private AgreementsResponse AgreementsCore(IAgreementsRequest request)
        {
            // The endpoint is taken from the request, so every IAgreementsRequest kind shares this
            // GET path; the call goes to the deal base URL.
            var restRequest = GetRestRequest(request.Endpoint, Method.GET, request);
            var restResponse = GetRestResponse(restRequest, RestBaseUrls.deal);
            // A 200 body is not deserialized: any non-empty content containing "name" in quotes
            // counts as unsigned agreements, so a body holding "name" gives true, while an empty
            // body or one without that text gives false.
            if (restResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                return new AgreementsResponse
                {
                    HasUnsignedAgreements = !string.IsNullOrEmpty(restResponse.Content) && restResponse.Content.Contains("\"name\"")
                };
            }
            // Statuses other than 200 are handed to the base class's ProcessRestResponse.
            return ProcessRestResponse(restResponse);
        }

        public AgreementsResponse GetUnsignedAgreements(IAgreementsRequest request)
        {
            try
            {
                return AgreementsCore(request);
            }
            catch (RestfulException<GlobalErrorsResponse> restfulException)
            {
                // Only a 401 whose global errors include account-token-invalid leads to a retry;
                // any other error is rethrown with its original stack.
                if (!AccountSecurityToken.IsAccountTokenInvalid<GlobalErrorsResponse>(restfulException.RestResponse.StatusCode,
                    restfulException.ErrorResponse.GlobalErrors))
                {
                    throw;
                }
                TokenManager.RenewSecurityTokens();
                // This is a single retry after renewal; if the second call also fails, the
                // exception leaves this method.
                return AgreementsCore(request);
            }
        }
    }
}
