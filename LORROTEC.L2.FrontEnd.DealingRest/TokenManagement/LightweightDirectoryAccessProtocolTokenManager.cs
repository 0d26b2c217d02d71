/*
 * Handles the account token for the directory-login environment. Login and RenewSecurityTokens
 * each build a one-off service, pass it this manager, and send the environment's username and
 * password. ProcessSecurityTokens writes into the static cache that all token managers share, and
 * GetSecurityTokens reads from it. Every read and write here takes SecurityTokensLock, because the
 * base helpers take no lock.
 */
using System.Collections.Generic;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    /// <summary>
    /// Holds only the account token. Identifier is ignored on lookup and no switching is done.
    /// </summary>
    public class LightweightDirectoryAccessProtocolTokenManager : RestfulTokenManager
    {
        /// <summary>
        /// The environment passed here supplies the Username and Password that Login and
        /// RenewSecurityTokens send.
        /// </summary>
        public LightweightDirectoryAccessProtocolTokenManager(DealingRestL2LdapEnvironment dealingRestL2LdapEnvironment)
            : base(dealingRestL2LdapEnvironment)
        {
        }

        public override void Login()
        {
            // A new service is built on each call, using the default proxy and user agent, with
            // this manager passed in.
            var l2LdapAuthenticationService = new L2LdapAuthenticationService(DealingRestEnvironment, DealingRestWebProxy.DefaultWebProxy,
                DealingRestUserAgent.DefaultUserAgent, this);
            l2LdapAuthenticationService.Authenticate(new AuthenticationRequest(DealingRestEnvironment.Username, DealingRestEnvironment.Password, null));
        }

        public override IEnumerable<RestfulSecurityToken> GetSecurityTokens(string identifier, bool noSwitch)
        {
            lock (SecurityTokensLock)
            {
                var securityTokens = new List<RestfulSecurityToken>();
                RestfulSecurityToken accountSecurityToken;
                // Any cached account token is returned regardless of which account owns it.
                if (TryGetSecurityToken(AccountSecurityToken.HeaderName, out accountSecurityToken))
                {
                    securityTokens.Add(accountSecurityToken);
                }
                // When no token is cached this is an empty list, not null, so the request goes out
                // with no token header.
                return securityTokens;
            }
        }

        public override void ProcessSecurityTokens(string identifier, IList<Parameter> parameters)
        {
            lock (SecurityTokensLock)
            {
                AccountSecurityToken accountSecurityToken;
                // The caller's identifier is kept as the token's owner, although lookups here
                // never compare it.
                if (AccountSecurityToken.TryGetSecurityToken(identifier, parameters, out accountSecurityToken))
                {
                    // This replaces any token stored under the same header name, so the cache
                    // holds at most one account token.
                    AddOrUpdateSecurityToken(accountSecurityToken);
                }
                else
                {
                    // A response without the header evicts the cached token, so the next request
                    // goes out without one.
                    RemoveSecurityToken(AccountSecurityToken.HeaderName);
                }
            }
        }

        public override void RenewSecurityTokens()
        {
            var l2LdapRenewTokenService = new L2LdapRenewTokenService(DealingRestEnvironment, DealingRestWebProxy.DefaultWebProxy, DealingRestUserAgent.DefaultUserAgent, this);
            // This sends the same credential request as Login, with null as the third argument,
            // but through the renew-token service.
            l2LdapRenewTokenService.RenewToken(new AuthenticationRequest(DealingRestEnvironment.Username, DealingRestEnvironment.Password, null));
        }
    }
}
