/*
 * Environment whose base URL is the same host for all four environment types, so the chosen type
 * never changes where agreements calls go.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public class AgreementsEnvironment : DealingRestEnvironment
    {
        const string TestAgreementsRestUrl = "http://is3.corp.example";
        const string UatAgreementsRestUrl = "http://is3.corp.example";
        const string DemoAgreementsRestUrl = "http://is3.corp.example";
        const string ProdAgreementsRestUrl = "http://is3.corp.example";

        public AgreementsEnvironment(DealingRestEnvironmentType environmentType) :
            base(environmentType, TestAgreementsRestUrl, UatAgreementsRestUrl, DemoAgreementsRestUrl, ProdAgreementsRestUrl)
        {
        }
    }
}
