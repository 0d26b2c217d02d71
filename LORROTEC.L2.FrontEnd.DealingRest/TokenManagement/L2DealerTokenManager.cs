/*
 * Token manager for the L2Dealer authentication mode. It logs in and renews tokens through
 * dedicated services using the environment's username and password. It copies CST and
 * X-SECURITY-TOKEN headers from responses into the shared cache, and it hands out the tokens to
 * use for a given account. GetSecurityTokens includes the cached client token when there is one,
 * and returns an account token only after checking that it belongs to the requested account,
 * switching accounts when it does not. GetSecurityTokens and ProcessSecurityTokens hold
 * SecurityTokensLock while they touch the cache.
 */
using System.Collections.Generic;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Factory;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    public class L2DealerTokenManager : RestfulTokenManager
    {
        public L2DealerTokenManager(DealingRestL2DealerEnvironment dealingRestL2DealerEnvironment)
            : base(dealingRestL2DealerEnvironment)
        {
        }

        public override void Login()
        {
            // The authentication service gets the default proxy and user agent plus this manager,
            // and the request sends the stored credentials with a null third argument.
            var l2DealerAuthenticationService = new L2DealerAuthenticationService(DealingRestEnvironment, DealingRestWebProxy.DefaultWebProxy,
                DealingRestUserAgent.DefaultUserAgent, this);
            l2DealerAuthenticationService.Authenticate(new AuthenticationRequest(DealingRestEnvironment.Username, DealingRestEnvironment.Password, null));
        }

        /// <summary>
        /// Three paths: a cached account token whose identifier matches, ignoring case, is used as
        /// is; otherwise noSwitch true switches account tokens using the client token's value, and
        /// noSwitch false switches the client account. After either switch the cache is checked
        /// again. For example, with a token cached for account A and a request for B with noSwitch
        /// false, ClientAccountSwitchService switches to B, and the new token is added if it now
        /// matches B.
        /// </summary>
        public override IEnumerable<RestfulSecurityToken> GetSecurityTokens(string identifier, bool noSwitch)
        {
            lock (SecurityTokensLock)
            {
                var securityTokens = new List<RestfulSecurityToken>();
                RestfulSecurityToken clientSecurityToken;
                RestfulSecurityToken accountSecurityToken;
                if (TryGetSecurityToken(ClientSecurityToken.HeaderName, out clientSecurityToken))
                {
                    securityTokens.Add(clientSecurityToken);
                }
                if (ValidateSecurityToken(AccountSecurityToken.HeaderName, identifier) &&
                    TryGetSecurityToken(AccountSecurityToken.HeaderName, out accountSecurityToken))
                {
                    securityTokens.Add(accountSecurityToken);
                }
                else if (noSwitch)
                {
                    // Returns null, not an empty list, when noSwitch is true and no client token
                    // is cached, because the token switch request is built from that token's
                    // value.
                    if (clientSecurityToken == null) return null;
                    var tokenSwitchService = RestfulFactory.GetInstance.CreateService<TokenSwitchService>();
                    // The re-check below finds a matching account token only if this call left one
                    // for the identifier in the cache.
                    tokenSwitchService.SwitchAccountTokens(new TokenSwitchRequest(identifier, clientSecurityToken.Parameter.Value.ToString()));
                    if (ValidateSecurityToken(AccountSecurityToken.HeaderName, identifier) &&
                        TryGetSecurityToken(AccountSecurityToken.HeaderName, out accountSecurityToken))
                    {
                        securityTokens.Add(accountSecurityToken);
                    }
                }
                else
                {
                    var clientAccountSwitchService = RestfulFactory.GetInstance.CreateService<ClientAccountSwitchService>();
                    clientAccountSwitchService.SwitchAccount(new ClientAccountSwitchRequest(identifier, false));
                    if (ValidateSecurityToken(AccountSecurityToken.HeaderName, identifier) &&
                        TryGetSecurityToken(AccountSecurityToken.HeaderName, out accountSecurityToken))
                    {
                        securityTokens.Add(accountSecurityToken);
                    }
                }
                // The list may hold only the client token, or nothing at all, when no matching
                // account token could be obtained.
                return securityTokens;
            }
        }

        /// <summary>
        /// Each header found replaces any cached token with the same name and records the given
        /// identifier; a header that is absent leaves its cache entry as it was.
        /// </summary>
        public override void ProcessSecurityTokens(string identifier, IList<Parameter> parameters)
        {
            lock (SecurityTokensLock)
            {
                ClientSecurityToken clientSecurityToken;
                if (ClientSecurityToken.TryGetSecurityToken(identifier, parameters, out clientSecurityToken))
                {
                    AddOrUpdateSecurityToken(clientSecurityToken);
                }
                AccountSecurityToken accountSecurityToken;
                if (AccountSecurityToken.TryGetSecurityToken(identifier, parameters, out accountSecurityToken))
                {
                    AddOrUpdateSecurityToken(accountSecurityToken);
                }
            }
        }

        public override void RenewSecurityTokens()
        {
            // Renewal sends the same stored credentials as Login, but through the renewal service.
            var l2DealerRenewTokenService = new L2DealerRenewTokenService(DealingRestEnvironment, DealingRestWebProxy.DefaultWebProxy,
                DealingRestUserAgent.DefaultUserAgent, this);
            l2DealerRenewTokenService.RenewToken(new AuthenticationRequest(DealingRestEnvironment.Username, DealingRestEnvironment.Password, null));
        }

        /// <summary>
        /// Returns null when no token is cached under that header name.
        /// </summary>
        public static RestfulSecurityToken GetSecurityToken(string header)
        {
            RestfulSecurityToken securityToken;
            TryGetSecurityToken(header, out securityToken);
            return securityToken;
        }
    }
}
