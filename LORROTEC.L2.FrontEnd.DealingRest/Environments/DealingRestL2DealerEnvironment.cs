/*
 * Pairs the given credentials with four public API URLs, one per environment type, in test, UAT,
 * demo and production order. InitialiseTokenManager uses this environment when LDAP login is off.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public class DealingRestL2DealerEnvironment : DealingRestAuthenticationEnvironment
    {
        private const string TestRestIgUrl = "https://net-api.broker.example/";
        private const string UatRestIgUrl = "https://web-api.broker.example/";
        private const string DemoRestIgUrl = "https://demo-api.broker.example/";
        private const string ProdRestIgUrl = "https://api.broker.example/";

        public DealingRestL2DealerEnvironment(DealingRestEnvironmentType environmentType, string username, string password) :
            base(environmentType, username, password, TestRestIgUrl, UatRestIgUrl, DemoRestIgUrl, ProdRestIgUrl)
        {
        }
    }
}
