/*
 * Supplies the vendor, application type, platform, version and user-agent text that the dealing
 * REST services are constructed with.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest
{
    public interface IDealingRestUserAgent
    {
        string Vendor { get; }
        string ApplicationType { get; }
        string Platform { get; }
        string Version { get; }
        string UserAgent { get; }
    }
}
