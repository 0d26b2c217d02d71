/*
 * Replaces the RestAPI and MainSessionView instances and the static SessionState on every call, so
 * whoever reads them afterwards sees only the latest call's values.
 */
using L2.Business.Rest.Comms;
using L2.Business.Rest.Session;
using L2.Business.Rest.Utils;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.Tests.DealingRest
{
    /// <summary>
    /// Plays the L2 front end: sets the session that InitialiseTokenManager and RestfulFactory read.
    /// </summary>
    internal static class Host
    {
        public static void SetSession(string environmentName, string accountId, bool ldap, string username = "dealer1",
            string password = "secret1", string cst = null, string accountToken = null)
        {
            // When cst or accountToken is null, that token stays null. Otherwise it becomes an
            // HTTP header parameter named CST or X-SECURITY-TOKEN.
            RestAPI.Instance = new RestAPI
            {
                LoginModeLDAP = ldap,
                LoginState = Login.LoginStates.LoggedIn,
                ClientToken = cst == null ? null : new Parameter("CST", cst, ParameterType.HttpHeader),
                SSOToken = accountToken == null ? null : new Parameter("X-SECURITY-TOKEN", accountToken, ParameterType.HttpHeader)
            };
            // The username and password are stored as secure strings. Their defaults are the
            // dealer that the test constructor logs in as.
            MainSessionView.Instance = new MainSessionView
            {
                SecureLoginData = new LoginSecure
                {
                    Username = LoginSecure.ConvertToSecureString(username),
                    Password = LoginSecure.ConvertToSecureString(password)
                }
            };
            MainSessionView.SessionState = new SessionStateModel
            {
                SessionEnvironment = new Environment { Name = environmentName },
                CurrentAccount = new Account { AccountId = accountId }
            };
        }
    }
}
