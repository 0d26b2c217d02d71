/*
 * Environment for the straight-through-processing admin service. It needs only an environment
 * type, so RestfulFactory can build it through CreateEnvironment, and each type maps to its own
 * host under the same service path.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public class StraightThroughProcessingEnvironment : DealingRestEnvironment
    {
        private const string TestStpRestUrl = "http://is2.test.corp.example/stpadminservice/service";
        private const string UatStpRestUrl = "http://is2.uat.corp.example/stpadminservice/service";
        private const string DemoStpRestUrl = "http://demo-is2.corp.example/stpadminservice/service";
        private const string ProdStpRestUrl = "http://is2.corp.example/stpadminservice/service";

        public StraightThroughProcessingEnvironment(DealingRestEnvironmentType environmentType)
            : base(environmentType, TestStpRestUrl, UatStpRestUrl, DemoStpRestUrl, ProdStpRestUrl)
        {
        }
    }
}
