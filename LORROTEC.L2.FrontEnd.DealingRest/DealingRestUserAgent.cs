/*
 * Holds four identifying strings for a REST client and one combined user-agent text built from
 * them once, in the constructor. A static constructor creates a shared default instance, exposed
 * through DefaultUserAgent. All fields are readonly, so an instance never changes after it is
 * built.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest
{
    using System;

    public class DealingRestUserAgent : IDealingRestUserAgent
    {
        #region Private Variables
        private readonly string _vendor;
        private readonly string _applicationType;
        private readonly string _platform;
        private readonly string _version;
        private readonly string _userAgent;
        private static readonly DealingRestUserAgent DealingRestDefaultUserAgent;
        #endregion Private Variables

        #region Constructor

        public DealingRestUserAgent(string vendor, string applicationType, string platform, string version)
        {
            _vendor = vendor;
            _applicationType = applicationType;
            _platform = platform;
            _version = version;
            // The combined text is fixed here. For the default instance it reads vendor=LORROTEC
            // Group | applicationType=ig | platform=L2Dealer | version=7.0.97.
            _userAgent =
                $"vendor={_vendor} | applicationType={_applicationType} | platform={_platform} | version={_version}";
        }

        #endregion Constructor

        #region Exposed Properties

        #region Instantiate user agent as a default

        static DealingRestUserAgent()
        {
            DealingRestDefaultUserAgent = new DealingRestUserAgent("LORROTEC Group", "ig", "L2Dealer", "7.0.97");
        }

        #endregion 

        public string Vendor => _vendor;

        public string ApplicationType => _applicationType;

        public string Platform => _platform;

        public string Version => _version;

        public string UserAgent => _userAgent;

        public static DealingRestUserAgent DefaultUserAgent => DealingRestDefaultUserAgent;

        #endregion Exposed Properties
    }
}
