/*
 * Holds account-level details as a flat set of settable properties: identity and site strings, an
 * AccountInfo with the money figures, a run of permission flags, and a list of Feature entries.
 * Nothing here validates or derives anything. Each property reads and writes its own backing
 * field, so whatever a caller or serializer stores is returned unchanged.
 * L2DealerAuthenticationResponse derives from this class, so any property added here also appears
 * on that type.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Not sealed, unlike several response types beside it, and that is what lets
    /// L2DealerAuthenticationResponse extend it.
    /// </summary>
    public class AccountDetailsResponse
    {
        private string _webSiteId;
        private string _siteType;
        private AccountInfo _accountInfo;
        private string _currencyIsoCode;
        /// <summary>
        /// The bool fields start false, so a flag that was never assigned reads as disabled rather
        /// than unknown.
        /// </summary>
        private bool _dealingEnabled;
        private bool _controlledRisk;
        private bool _trailingStopsEnabled;
        private bool _alertsEnabled;
        private string _currentAccountId;
        private string _clientLocale;
        private string _chartFormat;
        private bool _cardMaintenanceAvailable;
        private string _lightstreamerEndpoint;
        private bool _sprintMarketsEnabled;
        /// <summary>
        /// No list is created here, so Features stays null until one is assigned, and code that
        /// enumerates it must allow for null.
        /// </summary>
        private List<Feature> _features;

        public string WebSiteId
        {
            get { return _webSiteId; }
            set { _webSiteId = value; }
        }

        public string SiteType
        {
            get { return _siteType; }
            set { _siteType = value; }
        }

        /// <summary>
        /// AccountInfo is a separate object that is null while unset, so reading
        /// AccountInfo.Balance before it is assigned throws a NullReferenceException.
        /// </summary>
        public AccountInfo AccountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }

        public string CurrencyIsoCode
        {
            get { return _currencyIsoCode; }
            set { _currencyIsoCode = value; }
        }

        public bool DealingEnabled
        {
            get { return _dealingEnabled; }
            set { _dealingEnabled = value; }
        }

        public bool ControlledRisk
        {
            get { return _controlledRisk; }
            set { _controlledRisk = value; }
        }

        public bool TrailingStopsEnabled
        {
            get { return _trailingStopsEnabled; }
            set { _trailingStopsEnabled = value; }
        }

        public bool AlertsEnabled
        {
            get { return _alertsEnabled; }
            set { _alertsEnabled = value; }
        }

        public string CurrentAccountId
        {
            get { return _currentAccountId; }
            set { _currentAccountId = value; }
        }

        public string ClientLocale
        {
            get { return _clientLocale; }
            set { _clientLocale = value; }
        }

        public string ChartFormat
        {
            get { return _chartFormat; }
            set { _chartFormat = value; }
        }

        public bool CardMaintenanceAvailable
        {
            get { return _cardMaintenanceAvailable; }
            set { _cardMaintenanceAvailable = value; }
        }

        public string LightstreamerEndpoint
        {
            get { return _lightstreamerEndpoint; }
            set { _lightstreamerEndpoint = value; }
        }

        public bool SprintMarketsEnabled
        {
            get { return _sprintMarketsEnabled; }
            set { _sprintMarketsEnabled = value; }
        }

        public List<Feature> Features
        {
            get { return _features; }
            set { _features = value; }
        }
    }
}
