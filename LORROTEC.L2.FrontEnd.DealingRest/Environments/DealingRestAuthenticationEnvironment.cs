/*
 * Adds a user name and password, fixed at construction, to the base dealing environment. The type
 * and the four base URLs pass unchanged to the base constructor, and the two properties only read
 * back the stored strings.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    /// <summary>
    /// A dealing environment that also carries the credentials its token manager signs in with.
    /// </summary>
    public abstract class DealingRestAuthenticationEnvironment : DealingRestEnvironment, IDealingRestAuthenticationEnvironment
    {
        private readonly string _username;
        private readonly string _password;

        protected DealingRestAuthenticationEnvironment(DealingRestEnvironmentType environmentType, string username, string password,
            string testBaseUrl, string uatBaseUrl, string demoBaseUrl, string productionBaseUrl)
            : base(environmentType, testBaseUrl, uatBaseUrl, demoBaseUrl, productionBaseUrl)
        {
            // Stored as given, with no check for null or empty values.
            _username = username;
            _password = password;
        }

        public string Username => _username;

        public string Password => _password;
    }
}
