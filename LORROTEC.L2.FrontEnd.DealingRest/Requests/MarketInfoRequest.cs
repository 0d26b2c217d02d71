/*
 * Pairs an account id with an instrument epic for a market-information lookup. It is a plain
 * holder with no JSON attributes, endpoint or HTTP method, so the consuming code decides how it is
 * sent.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Services;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public class MarketInfoRequest
    {
        private string _accountId;
        private string _epic;

        public string AccountId
        {
            get
            {
                return _accountId;
            }
            set
            {
                _accountId = value;
            }
        }

        public string Epic
        {
            get
            {
                return _epic;
            }
            set
            {
                _epic = value;
            }
        }

        /// <summary>
        /// Both values are stored as given, and both stay settable afterwards.
        /// </summary>
        public MarketInfoRequest(string accountId, string epic)
        {
            _accountId = accountId;
            _epic = epic;
        }

    }
}
