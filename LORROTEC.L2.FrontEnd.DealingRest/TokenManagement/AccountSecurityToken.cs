/*
 * Represents the per-account token carried in the X-SECURITY-TOKEN header, and recognizes the
 * error showing that such a token is no longer valid.
 */
using System.Collections.Generic;
using System.Net;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    public class AccountSecurityToken : RestfulSecurityToken
    {
        private AccountSecurityToken(string identifier, Parameter parameter)
            : base(identifier, parameter)
        {
        }

        public static string HeaderName { get { return headerName; } }

        private const string headerName = "X-SECURITY-TOKEN";

        /// <summary>
        /// An AccountSecurityToken is created even when the header is missing, in which case its
        /// Parameter is null; only the return value tells whether it can be used.
        /// </summary>
        public static bool TryGetSecurityToken(string accountId, IEnumerable<Parameter> headers, out AccountSecurityToken accountSecurityToken)
        {
            var parameter = GetSecurityTokenParameter(HeaderName, headers);
            accountSecurityToken = new AccountSecurityToken(accountId, parameter);
            return parameter != null;
        }

        /// <summary>
        /// True only when the status is 401 Unauthorized and a global error equals
        /// error.security.account-token-invalid ignoring case; a 401 without that error, or that
        /// error with another status, gives false.
        /// </summary>
        public static bool IsAccountTokenInvalid<T>(HttpStatusCode statusCode, List<string> globalErrors)
        {
            return statusCode == HttpStatusCode.Unauthorized &&
                   globalErrors.Exists(globalError => string.Equals(globalError, "error.security.account-token-invalid",
                       System.StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
