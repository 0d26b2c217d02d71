/*
 * Base for token managers. It keeps one token cache, keyed by header name, in a static dictionary
 * shared by every manager instance, with a static lock that derived classes take around their
 * cache access. Subclasses supply login, renewal, token lookup and header processing. The base
 * provides cache helpers, a cache clear, and logout through a logout service. The file also
 * declares the two base URL choices, deal and clientsecurity.
 */
using System;
using System.Collections.Generic;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Exceptions;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    public abstract class RestfulTokenManager : IRestfulTokenManager
    {
        /// <summary>
        /// Because entries are keyed by header name, at most one client token and one account token
        /// are cached at a time, whichever account they belong to.
        /// </summary>
        private static readonly Dictionary<string, RestfulSecurityToken> SecurityTokens = new Dictionary<string, RestfulSecurityToken>();
        protected static readonly object SecurityTokensLock = new object();

        protected readonly IDealingRestAuthenticationEnvironment DealingRestEnvironment;

        public abstract void Login();

        public abstract IEnumerable<RestfulSecurityToken> GetSecurityTokens(string identifier, bool noSwitch);

        public abstract void ProcessSecurityTokens(string identifier, IList<Parameter> parameters);

        public abstract void RenewSecurityTokens();

        protected RestfulTokenManager(IDealingRestAuthenticationEnvironment dealingRestEnvironment)
        {
            DealingRestEnvironment = dealingRestEnvironment;
        }

        /// <summary>
        /// These helpers do not take SecurityTokensLock themselves, so callers hold it, as
        /// L2DealerTokenManager does.
        /// </summary>
        protected static void AddOrUpdateSecurityToken(RestfulSecurityToken securityToken)
        {
            if (SecurityTokens.ContainsKey(securityToken.Parameter.Name))
            {
                SecurityTokens[securityToken.Parameter.Name] = securityToken;
            }
            else
            {
                SecurityTokens.Add(securityToken.Parameter.Name, securityToken);
            }
        }

        protected static void RemoveSecurityToken(string headerName)
        {
            if (SecurityTokens.ContainsKey(headerName))
            {
                SecurityTokens.Remove(headerName);
            }
        }

        protected static bool TryGetSecurityToken(string headerName, out RestfulSecurityToken restfulSecurityToken)
        {
            return SecurityTokens.TryGetValue(headerName, out restfulSecurityToken);
        }

        /// <summary>
        /// True only when a token is cached under headerName and its stored identifier equals
        /// identifier ignoring case; if no entry exists, the result is false.
        /// </summary>
        protected static bool ValidateSecurityToken(string headerName, string identifier)
        {
            if (!SecurityTokens.ContainsKey(headerName)) return false;
            var securityToken = SecurityTokens[headerName];
            return string.Equals(securityToken.Identifier, identifier, StringComparison.InvariantCultureIgnoreCase);
        }

        public void ClearSecurityTokens()
        {
            lock (SecurityTokensLock)
            {
                SecurityTokens.Clear();
            }
        }

        public IEnumerable<RestfulSecurityToken> GetCachedSecurityTokens()
        {
            // Returns the dictionary's value collection itself rather than a copy, and reads it
            // without taking the lock.
            return SecurityTokens.Values;
        }

        public void Logout()
        {
            // Sends a LogoutRequest through a new LogoutService that is given this manager; the
            // cache is not cleared in this method.
            var logoutService = new LogoutService(DealingRestEnvironment, DealingRestWebProxy.DefaultWebProxy,
                DealingRestUserAgent.DefaultUserAgent, this);
            logoutService.Logout(new LogoutRequest());
        }
    }
}

namespace LORROTEC.L2.FrontEnd.DealingRest
{
    /// <summary>
    /// Chooses which base URL a service call goes to; the services shown all use deal.
    /// </summary>
    public enum RestBaseUrls
    {
        deal,
        clientsecurity
    }
}
