/*
 * Lazily created singleton that runs InitialiseTokenManager.SetUp with the global REST API and
 * session state, then keeps the resulting environment and token manager. CreateService builds a
 * service against either that environment or a new environment of another class with the same
 * environment type. Both overloads pass the same token manager, and a failure is logged and
 * returned as null.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Factory
{
    using System;

    using Environments;
    using global::L2.Business.Rest.Comms;
    using global::L2.Business.Rest.Session;
    using global::L2.Business.Rest.Utils;
    using TokenManagement;
    using Newtonsoft.Json;
    using global::L2.GeneralFunctionLibrary.Logger;
    using Services;

    public class RestfulFactory : IRestfulFactory
    {
        private readonly IDealingRestEnvironment _environment;
        private readonly IRestfulTokenManager _tokenManager;

        /// <summary>
        /// This runs once, on the first read of GetInstance. The fields are readonly, so later
        /// session changes are never picked up.
        /// </summary>
        private RestfulFactory()
        {
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);
            _environment = InitialiseTokenManager.Environment;
            _tokenManager = InitialiseTokenManager.TokenManager;
        }

        public IDealingRestEnvironment Environment => _environment;

        public IRestfulTokenManager TokenManager => _tokenManager;

        public static RestfulFactory GetInstance => Nested.Instance;

        public TService CreateService<TService>() where TService : DealingRestService
        {
            var result = default(TService);

            try
            {

                result = DealingRestService.CreateService<TService>(Environment,
                                                                                                           TokenManager);
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to create rest service of type: " + typeof(TService).FullName, ex);
            }
            return result;
        }

        public TService CreateService<TService, TEnvironment>() where TService : DealingRestService
                                                                                        where TEnvironment : DealingRestEnvironment
        {
            var result = default(TService);

            try
            {
                // If setup produced no environment, Environment is null here, and the resulting
                // NullReferenceException is logged by the catch below.
                var environment = DealingRestEnvironment.CreateEnvironment<TEnvironment>(Environment.EnvironmentType);

                result = DealingRestService.CreateService<TService>(environment, TokenManager);
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to create rest service of type: " + typeof(TService).FullName, ex);
            }
            return result;
        }

        /// <summary>
        /// Holding the instance in a nested class delays construction until GetInstance is first
        /// read, and the runtime runs that static initialiser only once.
        /// </summary>
        private class Nested
        {
            internal static readonly RestfulFactory Instance = new RestfulFactory();
        }

    }
}
