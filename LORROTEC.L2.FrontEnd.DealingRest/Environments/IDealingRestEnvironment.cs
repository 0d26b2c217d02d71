/*
 * Describes a REST target: its base URL, its environment type, and a login flag that callers can
 * set.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public interface IDealingRestEnvironment
    {
        string BaseUrl { get; }
        bool IsLoggedIn { get; set; }
        DealingRestEnvironmentType EnvironmentType { get; }
    }
}
