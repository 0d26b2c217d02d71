/*
 * Base for security tokens. It pairs the identifier a token was issued for with the RestSharp
 * parameter that holds the token's header value, and it can find that header by name in a list of
 * headers.
 */
using System.Collections.Generic;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    public abstract class RestfulSecurityToken
    {
        private readonly string _identifier;
        private readonly Parameter _parameter;

        protected RestfulSecurityToken(string identifier, Parameter parameter)
        {
            _identifier = identifier;
            _parameter = parameter;
        }

        public string Identifier
        {
            get { return _identifier; }
        }

        public Parameter Parameter
        {
            get { return _parameter; }
        }

        protected static Parameter GetSecurityTokenParameter(string headerName, IEnumerable<Parameter> headers)
        {
            var parameterList = new List<Parameter>(headers);
            // The name must match exactly, including case; the first match is returned, or null if
            // there is none.
            return parameterList.Find(header => header.Name == headerName);
        }
    }
}
