/*
 * Holds the result of a dealer authentication. It extends AccountDetailsResponse with the login
 * outcome, client identity, the user's accounts and an optional custom message with buttons. The
 * file also declares Feature, AccountInfo, AccountDetails and CustomMessage, which
 * AccountDetailsResponse and this class use for their nested data. Every member is a plain
 * property over a private field with no validation, so reference members are null and value
 * members are false or zero until set. Only Feature carries JsonProperty names; any JSON naming
 * for the other types comes from serializer settings.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Inherits every property of AccountDetailsResponse, so one instance carries both the login
    /// outcome and the account details.
    /// </summary>
    public class L2DealerAuthenticationResponse : AccountDetailsResponse
    {
        /// <summary>
        /// Accounts lists the accounts returned with the login, while CurrentAccountId on the base
        /// class names a single account. Nothing ties the two together, so that id may match no
        /// entry here.
        /// </summary>
        private List<AccountDetails> _accounts;
        private string _authenticationStatus;
        private string _latestClientVersion;
        private string _clientId;
        private string _clientType;
        private CustomMessage _customMessage;
        private bool _playDealerLogin;
        private bool _tradingStatusSet;
        private string _redirectTo;
        /// <summary>
        /// The offset is a plain int that defaults to 0, so an offset that was never set cannot be
        /// told apart from an explicit zero.
        /// </summary>
        private int _timezoneOffset;
        private bool _twoFactorAuthenticationClient;
        private string _kek;
        private string _alias;
        private string _l2UserName;
        private string _ipAddress;

        public List<AccountDetails> Accounts
        {
            get { return _accounts; }
            set { _accounts = value; }
        }
        
        public string AuthenticationStatus
        {
            get { return _authenticationStatus; }
            set { _authenticationStatus = value; }
        }

        public string LatestClientVersion
        {
            get { return _latestClientVersion; }
            set { _latestClientVersion = value; }
        }

        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public string ClientType
        {
            get { return _clientType; }
            set { _clientType = value; }
        }

        public CustomMessage CustomMessage
        {
            get { return _customMessage; }
            set { _customMessage = value; }
        }

        public bool PlayDealerLogin
        {
            get { return _playDealerLogin; }
            set { _playDealerLogin = value; }
        }

        public bool TradingStatusSet
        {
            get { return _tradingStatusSet; }
            set { _tradingStatusSet = value; }
        }

        public string RedirectTo
        {
            get { return _redirectTo; }
            set { _redirectTo = value; }
        }

        public int TimezoneOffset
        {
            get { return _timezoneOffset; }
            set { _timezoneOffset = value; }
        }

        public bool TwoFactorAuthenticationClient
        {
            get { return _twoFactorAuthenticationClient; }
            set { _twoFactorAuthenticationClient = value; }
        }

        public string Kek
        {
            get { return _kek; }
            set { _kek = value; }
        }

        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        public string L2UserName
        {
            get { return _l2UserName; }
            set { _l2UserName = value; }
        }

        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
    }

    public class Feature
    {
        private string _featureName;
        private string _description;

        private bool _featureOn;


        /// <summary>
        /// The attribute fixes the JSON key to "feature", so the C# name FeatureName does not have
        /// to match the payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("feature")]
        public string FeatureName
        {
            get { return _featureName; }
            set { _featureName = value; }
        }

        [Newtonsoft.Json.JsonProperty("description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// A missing "featureOn" key leaves FeatureOn false, so an omitted flag and an explicit
        /// false look the same.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("featureOn")]
        public bool FeatureOn
        {
            get { return _featureOn; }
            set { _featureOn = value; }
        }
    }

    /// <summary>
    /// Stores four independent decimals. Available is not derived here from Balance, Deposit or
    /// ProfitLoss, so the four need not add up.
    /// </summary>
    public class AccountInfo
    {
        private decimal _profitLoss;
        private decimal _balance;
        private decimal _deposit;
        private decimal _available;

        public decimal ProfitLoss
        {
            get { return _profitLoss; }
            set { _profitLoss = value; }
        }

        public decimal Balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        public decimal Deposit
        {
            get { return _deposit; }
            set { _deposit = value; }
        }

        public decimal Available
        {
            get { return _available; }
            set { _available = value; }
        }
    }

    /// <summary>
    /// Describes one entry in Accounts. Preferred, CanSetAsDefault and CanSwitchTo are separate
    /// flags with no rule tying them, so more than one entry can be marked preferred.
    /// </summary>
    public class AccountDetails
    {
        private string _accountId;
        private string _accountAlias;
        private string _accountName;
        private string _accountType;
        private string _status;
        private bool _preferred;
        private string _siteType;
        private bool _canSetAsDefault;
        /// <summary>
        /// Labels stays null unless assigned, so an account without labels may have a null list
        /// rather than an empty one.
        /// </summary>
        private List<string> _labels;
        private bool _canSwitchTo;
        
        public string AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        public string AccountAlias
        {
            get { return _accountAlias; }
            set { _accountAlias = value; }
        }

        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        public string AccountType
        {
            get { return _accountType; }
            set { _accountType = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public bool Preferred
        {
            get { return _preferred; }
            set { _preferred = value; }
        }

        public string SiteType
        {
            get { return _siteType; }
            set { _siteType = value; }
        }

        public bool CanSetAsDefault
        {
            get { return _canSetAsDefault; }
            set { _canSetAsDefault = value; }
        }

        public List<string> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        public bool CanSwitchTo
        {
            get { return _canSwitchTo; }
            set { _canSwitchTo = value; }
        }
    }

    /// <summary>
    /// Pairs display text with a CanProceed flag and a list of ButtonDetail entries. CanProceed
    /// defaults to false when it is not set.
    /// </summary>
    public class CustomMessage
    {
        private bool _canProceed;
        private string _message;
        private List<ButtonDetail> _buttons;

        public bool CanProceed
        {
            get { return _canProceed; }
            set { _canProceed = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public List<ButtonDetail> Buttons
        {
            get { return _buttons; }
            set { _buttons = value; }
        }
    }
}
