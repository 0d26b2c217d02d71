/*
 * Abstract base that stores one base URL per environment type and resolves BaseUrl from the type
 * given at construction, while subclasses supply the four URLs. CreateEnvironment builds a
 * subclass by reflection. That only works when the subclass has a public constructor taking just
 * the environment type. IsLoggedIn is the only mutable state and is set from outside.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    using System;

    public abstract class DealingRestEnvironment : IDealingRestEnvironment
    {
        private readonly DealingRestEnvironmentType _environmentType;
        private readonly string _testBaseUrl;
        private readonly string _uatBaseUrl;
        private readonly string _demoBaseUrl;
        private readonly string _productionBaseUrl;
        private bool _isLoggedIn;

        protected DealingRestEnvironment(DealingRestEnvironmentType environmentType, string testBaseUrl, string uatBaseUrl,
                                                                        string demoBaseUrl, string productionBaseUrl)
        {
            _environmentType = environmentType;
            _testBaseUrl = testBaseUrl;
            _uatBaseUrl = uatBaseUrl;
            _demoBaseUrl = demoBaseUrl;
            _productionBaseUrl = productionBaseUrl;
        }

        public DealingRestEnvironmentType EnvironmentType => _environmentType;

        public string BaseUrl
        {
            get
            {
                // Any value outside the four named types, such as an integer cast to the enum,
                // yields an empty string rather than an exception.
                switch (_environmentType)
                {
                    case DealingRestEnvironmentType.Test:
                        return _testBaseUrl;
                    case DealingRestEnvironmentType.Uat:
                        return _uatBaseUrl;
                    case DealingRestEnvironmentType.Demo:
                        return _demoBaseUrl;
                    case DealingRestEnvironmentType.Production:
                        return _productionBaseUrl;
                    default:
                        return string.Empty;
                }
            }
        }

        internal static TEnvironment CreateEnvironment<TEnvironment>(DealingRestEnvironmentType environmentType)
                                                                                                where TEnvironment : DealingRestEnvironment
        {
            // Activator needs a constructor taking a single DealingRestEnvironmentType. The dealer
            // and LDAP subclasses also need credentials and have no such constructor, so for them
            // this throws MissingMethodException.
            return Activator.CreateInstance(typeof(TEnvironment), environmentType) as TEnvironment;
        }

        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
            set { _isLoggedIn = value; }
        }
    }
}
