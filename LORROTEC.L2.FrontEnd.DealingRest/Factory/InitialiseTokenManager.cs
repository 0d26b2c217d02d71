/*
 * Builds the REST environment and token manager that the factory uses. It picks the LDAP or dealer
 * variant from the REST API's login mode and seeds the token manager with the current SSO and
 * client tokens. Results live in two static fields read through TokenManager and Environment, so
 * SetUp must run first, and each call replaces them. Any exception is logged and swallowed. This
 * can leave a new environment beside the old token manager if building the manager throws.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Factory
{
    using Environments;
    using global::L2.GeneralFunctionLibrary.Logger;
    using global::L2.Business.Rest.Comms;
    using global::L2.Business.Rest.Session;
    using global::L2.Business.Rest.Utils;
    using System;
    using System.Collections.Generic;
    using TokenManagement;

    public static class InitialiseTokenManager
    {
        private static IDealingRestEnvironment _restEnvironment;
        private static IRestfulTokenManager _tokenManager;

        public static void SetUp(IRestAPI restApi, SessionStateModel sessionStateModel)
        {
            try
            {
                if (restApi != null && sessionStateModel != null)
                {
                    if (MainSessionView.Instance != null && MainSessionView.Instance.SecureLoginData != null)
                    {
                        // Credentials come from the main session's secure login data, converted to
                        // plain strings. Without that data no new environment is built, but a
                        // token manager from an earlier call is still seeded below.
                        var login = new Login(LoginSecure.ConvertToUnSecureString(MainSessionView.Instance.SecureLoginData.Username), LoginSecure.ConvertToUnSecureString(MainSessionView.Instance.SecureLoginData.Password));
                        if (restApi.LoginModeLDAP)
                        {
                            _restEnvironment = new DealingRestL2LdapEnvironment(GetEnvironmentType(sessionStateModel.SessionEnvironment), login.username, login.password);
                            _tokenManager = new LightweightDirectoryAccessProtocolTokenManager(_restEnvironment as DealingRestL2LdapEnvironment);
                        }
                        else
                        {
                            _restEnvironment = new DealingRestL2DealerEnvironment(GetEnvironmentType(sessionStateModel.SessionEnvironment), login.username, login.password);
                            _tokenManager = new L2DealerTokenManager(_restEnvironment as DealingRestL2DealerEnvironment);
                        }
                    }
                    if (_tokenManager != null)
                    {
                        _restEnvironment.IsLoggedIn = restApi.LoginState == Login.LoginStates.LoggedIn;
                        var ssoToken = restApi.SSOToken;
                        var clientToken = restApi.ClientToken;
                        // Capacity two fits the SSO and client tokens. A missing token is left
                        // out, so the list may be empty.
                        IList<RestSharp.Parameter> tokens = new List<RestSharp.Parameter>(2);
                        if (ssoToken != null)
                            tokens.Add(ssoToken);
                        if (clientToken != null)
                            tokens.Add(clientToken);
                        // Tokens are passed only when an account is selected, because they are
                        // processed per account id.
                        if (sessionStateModel.CurrentAccount != null)
                        {
                            _tokenManager.ProcessSecurityTokens(sessionStateModel.CurrentAccount.AccountId, tokens);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to initialise token manager", ex);
            }
        }

        public static IRestfulTokenManager TokenManager => _tokenManager;

        public static IDealingRestEnvironment Environment => _restEnvironment;

        /// <summary>
        /// A null environment throws on reading Name, and the catch in SetUp logs it.
        /// </summary>
        private static DealingRestEnvironmentType GetEnvironmentType(global::L2.Business.Rest.Session.Environment environment)
        {
            // Names other than the four listed, including a different letter case, fall back to
            // Test; for example, Pre-Production becomes Uat.
            var environmentType = DealingRestEnvironmentType.Test;
            switch (environment.Name)
            {
                case "Test":
                    environmentType = DealingRestEnvironmentType.Test;
                    break;
                case "Pre-Production":
                    environmentType = DealingRestEnvironmentType.Uat;
                    break;
                case "Demo":
                    environmentType = DealingRestEnvironmentType.Demo;
                    break;
                case "Production":
                    environmentType = DealingRestEnvironmentType.Production;
                    break;
            }

            return environmentType;
        }
    }
}
