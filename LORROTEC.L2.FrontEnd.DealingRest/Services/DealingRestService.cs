using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// Base of every dealing service, so the factory can build any of them the same way.
    /// </summary>
    public abstract class DealingRestService
    {
        /// <summary>
        /// Relies on TService having the public (environment, web proxy, user agent, token
        /// manager) constructor that every service has.
        /// </summary>
        public static TService CreateService<TService>(IDealingRestEnvironment dealingRestEnvironment, IRestfulTokenManager tokenManager)
            where TService : DealingRestService
        {
            return (TService)Activator.CreateInstance(typeof(TService), dealingRestEnvironment, DealingRestWebProxy.DefaultWebProxy,
                DealingRestUserAgent.DefaultUserAgent, tokenManager);
        }
    }
}
