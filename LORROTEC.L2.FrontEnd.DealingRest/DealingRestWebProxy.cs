/*
 * Wraps an IWebProxy so callers can use either the operating system's configured proxy or one they
 * supply. A static constructor builds a shared default around the system proxy, exposed through
 * DefaultWebProxy.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest
{
    using System.Net;

    public class DealingRestWebProxy : IDealingRestWebProxy
    {
        #region Private Variables
        private readonly IWebProxy _webProxy;
        private static readonly DealingRestWebProxy DealingRestDefaultWebProxy;
        #endregion Private Variables

        #region Exposed Properties, Functions
        #region Instantiate web proxy as a default
        public  DealingRestWebProxy() {
            _webProxy = WebRequest.GetSystemWebProxy();
            // This line goes through the WebProxy property, which reads _webProxy, so it must
            // follow that assignment. Only this constructor gives the proxy the current user's
            // default credentials.
            WebProxy.Credentials = CredentialCache.DefaultCredentials;
        }
        public DealingRestWebProxy(IWebProxy webProxy) {
            _webProxy = webProxy;
        }
        static DealingRestWebProxy() {
            DealingRestDefaultWebProxy = new DealingRestWebProxy();
        }

        public static DealingRestWebProxy DefaultWebProxy => DealingRestDefaultWebProxy;

        public IWebProxy WebProxy => _webProxy;

        #endregion 
        #endregion Exposed Properties, Functions
    }
}
