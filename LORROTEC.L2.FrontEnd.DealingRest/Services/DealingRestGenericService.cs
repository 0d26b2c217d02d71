using System;
using System.Collections.Generic;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Exceptions;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using Newtonsoft.Json;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Builds, sends and reads the calls of one service: the body is written with Newtonsoft so
    /// JsonProperty and JsonIgnore hold, and a failed status becomes a RestfulException carrying
    /// the error body.
    /// </summary>
    public abstract class DealingRestGenericService<TRequest, TResponse, TErrorResponse> : DealingRestService
        where TErrorResponse : class
    {
        private readonly IDealingRestEnvironment _dealingRestEnvironment;
        private readonly IDealingRestWebProxy _dealingRestWebProxy;
        private readonly IDealingRestUserAgent _dealingRestUserAgent;
        private readonly IRestfulTokenManager _tokenManager;

        protected DealingRestGenericService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
        {
            _dealingRestEnvironment = dealingRestEnvironment;
            _dealingRestWebProxy = dealingRestWebProxy;
            _dealingRestUserAgent = dealingRestUserAgent;
            _tokenManager = tokenManager;
        }

        protected IDealingRestEnvironment DealingRestEnvironment => _dealingRestEnvironment;

        public IRestfulTokenManager TokenManager => _tokenManager;

        /// <summary>
        /// One header parameter per token; null tokens (no token could be had) give none.
        /// </summary>
        protected IList<Parameter> GetParameters(IEnumerable<RestfulSecurityToken> securityTokens)
        {
            var parameters = new List<Parameter>();
            if (securityTokens == null) return parameters;
            foreach (var securityToken in securityTokens)
            {
                parameters.Add(new Parameter(securityToken.Parameter.Name, securityToken.Parameter.Value, ParameterType.HttpHeader));
            }
            return parameters;
        }

        protected RestRequest GetRestRequest(string resource, Method method, object body, IEnumerable<Parameter> parameters = null)
        {
            var restRequest = new RestRequest(resource, method);
            restRequest.AddHeader("Accept", "application/json");
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    restRequest.AddParameter(parameter);
                }
            }
            // A GET carries no body.
            if (body != null && method != Method.GET)
            {
                restRequest.AddParameter("application/json", JsonConvert.SerializeObject(body), ParameterType.RequestBody);
            }
            return restRequest;
        }

        protected RestResponse GetRestResponse(RestRequest restRequest, RestBaseUrls restBaseUrl)
        {
            var restClient = new RestClient(_dealingRestEnvironment.BaseUrl.TrimEnd('/') + "/" + restBaseUrl)
            {
                Proxy = _dealingRestWebProxy.WebProxy,
                UserAgent = _dealingRestUserAgent.UserAgent
            };
            return (RestResponse)restClient.Execute(restRequest);
        }

        /// <summary>
        /// Signs in or renews: sent with the tokens already held (the host may have seeded them, and
        /// a renewal retires them on the server); the answer's tokens replace them, filed under the
        /// identifier read from the answer, and the environment is marked logged in.
        /// </summary>
        protected TResponse GetSessionResponse(string resource, object body, RestBaseUrls restBaseUrl, Func<TResponse, string> identifier)
        {
            var restResponse = GetRestResponse(GetRestRequest(resource, Method.POST, body, GetParameters(_tokenManager.GetCachedSecurityTokens())), restBaseUrl);
            var processedResponse = ProcessRestResponse(restResponse);
            _tokenManager.ProcessSecurityTokens(identifier(processedResponse), restResponse.Headers);
            _dealingRestEnvironment.IsLoggedIn = true;
            return processedResponse;
        }

        /// <summary>
        /// Sends the call with the tokens of its account. A 401 carrying the account-token-invalid
        /// error renews the tokens and sends it once more, as ReverseTradeService does; any other
        /// failure, and a second one, reaches the caller.
        /// </summary>
        protected TResponse GetAccountResponse(string resource, Method method, object body, string accountId)
        {
            TResponse Send() => ProcessRestResponse(GetRestResponse(
                GetRestRequest(resource, method, body, GetParameters(_tokenManager.GetSecurityTokens(accountId, false))), RestBaseUrls.deal));
            try
            {
                return Send();
            }
            catch (RestfulException<TErrorResponse> restfulException) when (restfulException.ErrorResponse is GlobalErrorsResponse errors &&
                AccountSecurityToken.IsAccountTokenInvalid<TErrorResponse>(restfulException.RestResponse.StatusCode, errors.GlobalErrors))
            {
                _tokenManager.RenewSecurityTokens();
                return Send();
            }
        }

        /// <summary>
        /// Throws RestfulException&lt;TErrorResponse&gt; for any status outside 2xx, or when no
        /// answer came; its ErrorResponse is never null.
        /// </summary>
        protected TResponse ProcessRestResponse(RestResponse restResponse)
        {
            var statusCode = (int)restResponse.StatusCode;
            if (statusCode >= 200 && statusCode < 300)
            {
                return string.IsNullOrEmpty(restResponse.Content)
                    ? Activator.CreateInstance<TResponse>()
                    : JsonConvert.DeserializeObject<TResponse>(restResponse.Content);
            }
            TErrorResponse errorResponse = null;
            try
            {
                errorResponse = JsonConvert.DeserializeObject<TErrorResponse>(restResponse.Content ?? string.Empty);
            }
            catch (JsonException)
            {
            }
            throw new RestfulException<TErrorResponse>(restResponse, errorResponse ?? Activator.CreateInstance<TErrorResponse>(),
                $"{restResponse.ResponseUri} answered {statusCode} {restResponse.StatusDescription} {restResponse.ErrorMessage}".Trim(),
                restResponse.ErrorException);
        }
    }
}
