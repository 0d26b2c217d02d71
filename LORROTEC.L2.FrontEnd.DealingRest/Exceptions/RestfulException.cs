/*
 * Exception types for failed REST calls: a non-generic base that catches every such failure, and a
 * generic form that also carries the RestSharp response and the error body as TErrorResponse. The
 * generic constructors chain down to the four-argument one, passing null for a missing message or
 * inner exception.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Exceptions
{
    using System;
    using RestSharp;

    /// <summary>
    /// Base of the typed exceptions, so a caller can catch any failed call in one clause.
    /// </summary>
    public class RestfulException : Exception
    {
        public RestfulException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class RestfulException<TErrorResponse> : RestfulException where TErrorResponse : class

    {
        private readonly RestResponse _restResponse;
        private readonly TErrorResponse _errorResponse;

        public RestfulException(RestResponse restResponse, TErrorResponse errorResponse) : this(restResponse, errorResponse, null)
        {

        }

        public RestfulException(RestResponse restResponse, TErrorResponse errorResponse, string message) : this(restResponse, errorResponse, message, null)
        {

        }

        /// <summary>
        /// Neither stored value is checked, so either may be null.
        /// </summary>
        public RestfulException(RestResponse restResponse, TErrorResponse errorResponse, string message, Exception innerException) : base(message, innerException)
        {
            _restResponse = restResponse;
            _errorResponse = errorResponse;
        }

        public RestResponse RestResponse => _restResponse;

        public TErrorResponse ErrorResponse => _errorResponse;
    }
}
