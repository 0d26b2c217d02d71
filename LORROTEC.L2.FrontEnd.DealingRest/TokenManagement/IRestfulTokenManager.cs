/*
 * Manages security tokens: it processes RestSharp parameters under an identifier, renews tokens,
 * reads them by identifier or from cache, and clears them.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.TokenManagement
{
    public interface IRestfulTokenManager
    {
        void ProcessSecurityTokens(String identifier, IList<Parameter> parameters);

        void RenewSecurityTokens();

        /// <summary>
        /// When the caller omits noSwitch, it defaults to false.
        /// </summary>
        IEnumerable<RestfulSecurityToken> GetSecurityTokens(String identifier, Boolean noSwitch = false);

        IEnumerable<RestfulSecurityToken> GetCachedSecurityTokens();
        
        void ClearSecurityTokens();
    }
}
