/*
 * Same shape as the dealer environment but with internal host URLs, one per environment type.
 * InitialiseTokenManager chooses it when the REST API reports LDAP login mode and hands it to the
 * LDAP token manager.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public class DealingRestL2LdapEnvironment : DealingRestAuthenticationEnvironment
    {
        private const string TestInternalRestIgUrl = "https://net-ep4int.corp.example/";
        private const string UatInternalRestIgUrl = "https://web-ep4int.corp.example/";
        private const string DemoInternalRestIgUrl = "https://demo-ep4int.corp.example/";
        private const string ProdInternalRestIgUrl = "https://ep4int.corp.example/";

        public DealingRestL2LdapEnvironment(DealingRestEnvironmentType environmentType, string username, string password) :
            base(environmentType, username, password, TestInternalRestIgUrl, UatInternalRestIgUrl, DemoInternalRestIgUrl, ProdInternalRestIgUrl)
        {
        }
    }
}
