/*
 * Represents the client session token carried in the CST header, which TryGetSecurityToken builds
 * from a set of response headers.
 */
using System.Collections.Generic;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    public class ClientSecurityToken : RestfulSecurityToken
    {
        private ClientSecurityToken(string clientId, Parameter parameter)
            : base(clientId, parameter)
        {
        }

        public static string HeaderName
        {
            get { return headerName; }
        }

        private const string headerName = "CST";

        /// <summary>
        /// The out value is created even when no CST header is found, in which case its Parameter
        /// is null; check the return value before using it.
        /// </summary>
        public static bool TryGetSecurityToken(string clientId, IEnumerable<Parameter> headers, out ClientSecurityToken clientSecurityToken)
        {
            var parameter = GetSecurityTokenParameter(HeaderName, headers);
            clientSecurityToken = new ClientSecurityToken(clientId, parameter);
            return parameter != null;
        }
    }
}
