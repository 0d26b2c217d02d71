/*
 * Declares the two ways the dealing REST client can authenticate and the environments it can
 * target.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public enum DealingRestAuthenticationMode
    {
        L2Dealer,
        LightweightDirectoryAccessProtocol
    }

    public enum DealingRestEnvironmentType
    {
        Test,
        Uat,
        Demo,
        Production
    }
}
