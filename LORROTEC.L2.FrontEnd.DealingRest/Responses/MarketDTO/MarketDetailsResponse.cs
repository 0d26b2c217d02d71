/*
 * Defines plain Newtonsoft.Json holders for the parts of a market-details reply, such as codes,
 * margin bands, dealing terms, expiry, charges, venues and rollover. Each property meant for JSON
 * carries a JsonProperty naming its camel-case key, so C# names can change without changing the
 * wire format. Most numbers are strings that keep their received text; the few int and bool
 * properties fall back to 0 or false when a key is absent. MarginValuationResponseWrapper differs
 * from the rest: it has a constructor and no JSON attributes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses.MarketDTO
{
    /// <summary>
    /// Three identifier strings for one market, each stored independently. None is derived from
    /// another.
    /// </summary>
    public class Codes
    {
        private string _chartCode;
        private string _newsCode;
        private string _stockIdentificationCode;

        [JsonProperty("chartCode")]
        public string ChartCode
        {
            get => _chartCode;
            set => _chartCode = value;
        }

        [JsonProperty("newsCode")]
        public string NewsCode
        {
            get => _newsCode;
            set => _newsCode = value;
        }

        [JsonProperty("stockIdentificationCode")]
        public string StockIdentificationCode
        {
            get => _stockIdentificationCode;
            set => _stockIdentificationCode = value;
        }
    }

    /// <summary>
    /// Holds a header and a size unit alongside a list of Tier entries. Tiers is null when its key
    /// is absent. Tier is also used by ConcentrationBands, so changing Tier alters both.
    /// </summary>
    public class CollateralBands
    {
        private string _collateralHeader;
        private string _sizeUnit;
        private List<Tier> _tiers;

        [JsonProperty("collateralHeader")]
        public string CollateralHeader
        {
            get => _collateralHeader;
            set => _collateralHeader = value;
        }

        [JsonProperty("sizeUnit")]
        public string SizeUnit
        {
            get => _sizeUnit;
            set => _sizeUnit = value;
        }

        [JsonProperty("tiers")]
        public List<Tier> Tiers
        {
            get => _tiers;
            set => _tiers = value;
        }
    }

    /// <summary>
    /// Uses the same Tier list and SizeUnit as CollateralBands, with MarginHeader in place of
    /// CollateralHeader. The two classes are separate, so a change meant for both must be made in
    /// each.
    /// </summary>
    public class ConcentrationBands
    {
        private List<Tier> _tiers;
        private string _sizeUnit;
        private string _marginHeader;

        [JsonProperty("tiers")]
        public List<Tier> Tiers
        {
            get => _tiers;
            set => _tiers = value;
        }

        [JsonProperty("sizeUnit")]
        public string SizeUnit
        {
            get => _sizeUnit;
            set => _sizeUnit = value;
        }

        [JsonProperty("marginHeader")]
        public string MarginHeader
        {
            get => _marginHeader;
            set => _marginHeader = value;
        }
    }

    /// <summary>
    /// Dealing terms for one market. Sizes, factors, distances and margins are strings, so a factor
    /// sent as "0.5" keeps that text and must be parsed before any arithmetic.
    /// </summary>
    public class Dealing
    {
        private string _contractSize;
        private string _slippageFactor;
        private string _depositFactor;
        private string _unit;
        private string _minimumSize;
        private string _minimumStopDistance;
        private string _minimumGuaranteedStopDistance;
        private bool _isBinary;
        private bool _isCurrency;
        private string _margin;
        private string _marginPerContract;
        private string _slippagePerContract;
        private string _onePipMeans;
        private string _valueOfOnePip;

        [JsonProperty("valueOfOnePip")]
        public string ValueOfOnePip
        {
            get => _valueOfOnePip;
            set => _valueOfOnePip = value;
        }

        [JsonProperty("slippagePerContract")]
        public string SlippagePerContract
        {
            get => _slippagePerContract;
            set => _slippagePerContract = value;
        }

        [JsonProperty("onePipMeans")]
        public string OnePipMeans
        {
            get => _onePipMeans;
            set => _onePipMeans = value;
        }

        [JsonProperty("marginPerContract")]
        public string MarginPerContract
        {
            get => _marginPerContract;
            set => _marginPerContract = value;
        }

        [JsonProperty("contractSize")]
        public string ContractSize
        {
            get => _contractSize;
            set => _contractSize = value;
        }

        [JsonProperty("depositFactor")]
        public string DepositFactor
        {
            get => _depositFactor;
            set => _depositFactor = value;
        }

        [JsonProperty("slippageFactor")]
        public string SlippageFactor
        {
            get => _slippageFactor;
            set => _slippageFactor = value;
        }

        [JsonProperty("unit")]
        public string Unit
        {
            get => _unit;
            set => _unit = value;
        }

        [JsonProperty("minimumSize")]
        public string MinimumSize
        {
            get => _minimumSize;
            set => _minimumSize = value;
        }

        [JsonProperty("minimumStopDistance")]
        public string MinimumStopDistance
        {
            get => _minimumStopDistance;
            set => _minimumStopDistance = value;
        }

        [JsonProperty("minimumGuaranteedStopDistance")]
        public string MinimumGuaranteedStopDistance
        {
            get => _minimumGuaranteedStopDistance;
            set => _minimumGuaranteedStopDistance = value;
        }

        /// <summary>
        /// Only IsBinary and IsCurrency are typed in this class. Both read false when their keys
        /// are absent, the same as an explicit false.
        /// </summary>
        [JsonProperty("isBinary")]
        public bool IsBinary
        {
            get => _isBinary;
            set => _isBinary = value;
        }

        [JsonProperty("isCurrency")]
        public bool IsCurrency
        {
            get => _isCurrency;
            set => _isCurrency = value;
        }

        [JsonProperty("margin")]
        public string Margin
        {
            get => _margin;
            set => _margin = value;
        }
    }

    /// <summary>
    /// Expiry and last dealing dates and the settlement value are kept as strings. No date parsing
    /// happens here, so their format is whatever the keys held.
    /// </summary>
    public class Expiry
    {
        private string _expiryDate;
        private string _lastDealingDate;
        private string _settlement;

        [JsonProperty("expiryDate")]
        public string ExpiryDate
        {
            get => _expiryDate;
            set => _expiryDate = value;
        }

        [JsonProperty("lastDealingDate")]
        public string LastDealingDate
        {
            get => _lastDealingDate;
            set => _lastDealingDate = value;
        }
        [JsonProperty("settlement")]
        public string Settlement
        {
            get => _settlement;
            set => _settlement = value;
        }
    }

    /// <summary>
    /// Bundles a margin valuation result, a success flag and a FlexibleMarginsService delegate so
    /// the three can be passed as one object. The constructor stores its arguments as given with no
    /// null check, and every property stays settable afterwards.
    /// </summary>
    public class MarginValuationResponseWrapper
    {
        public MarginValuationResponseWrapper(bool success, MarginValuationResponse response, Services.FlexibleMarginsService.FlexibleMarginRepsonseDelegate del)
        {
            Response = response;
            Del = del;
            Success = success;
        }

        private MarginValuationResponse _response;
        public MarginValuationResponse Response { get => _response; set => _response = value; }

        /// <summary>
        /// Stored but not invoked here. Whoever invokes it must handle null, since calling a null
        /// delegate throws NullReferenceException.
        /// </summary>
        private Services.FlexibleMarginsService.FlexibleMarginRepsonseDelegate _del;
        public Services.FlexibleMarginsService.FlexibleMarginRepsonseDelegate Del { get => _del; set => _del = value; }

        /// <summary>
        /// Held apart from Response, so Success can be true or false whatever Response holds,
        /// including null.
        /// </summary>
        private bool _success;
        public bool Success { get => _success; set => _success = value; }
    }

    /// <summary>
    /// Groups one commission with a list of external charges. The list can be null or empty
    /// regardless of whether the commission is set.
    /// </summary>
    public class MarketInfoCharges
    {
        private MarketInfoCommission _marketInfoCommission;
        private List<MarketInfoExternalCharges> _marketInfoExternalCharges;

        [JsonProperty("marketInfoCommission")]
        public MarketInfoCommission MarketInfoCommission
        {
            get => _marketInfoCommission;
            set => _marketInfoCommission = value;
        }

        [JsonProperty("marketInfoExternalCharges")]
        public List<MarketInfoExternalCharges> MarketInfoExternalCharges
        {
            get => _marketInfoExternalCharges;
            set => _marketInfoExternalCharges = value;
        }
    }

    public class MarketInfoCommission
    {
        private string _chargeUnit;
        private int _commissionChargeRate;
        private string _commissionCurrency;

        [JsonProperty("chargeUnit")]
        public string ChargeUnit
        {
            get => _chargeUnit;
            set => _chargeUnit = value;
        }

        /// <summary>
        /// Typed as int, so only whole numbers fit; a fractional rate cannot be stored here. An
        /// absent key leaves 0.
        /// </summary>
        [JsonProperty("commissionChargeRate")]
        public int CommissionChargeRate
        {
            get => _commissionChargeRate;
            set => _commissionChargeRate = value;
        }

        [JsonProperty("commissionCurrency")]
        public string CommissionCurrency
        {
            get => _commissionCurrency;
            set => _commissionCurrency = value;
        }
    }

    /// <summary>
    /// Display text for a market. Period and DisplayPeriod are separate strings, and nothing
    /// derives one from the other.
    /// </summary>
    public class MarketInfoDescription
    {
        private string _marketName;
        private string _countryCode;
        private string _period;
        private string _displayPeriod;

        [JsonProperty("marketName")]
        public string MarketName
        {
            get => _marketName;
            set => _marketName = value;
        }

        [JsonProperty("countryCode")]
        public string CountryCode
        {
            get => _countryCode;
            set => _countryCode = value;
        }

        [JsonProperty("period")]
        public string Period
        {
            get => _period;
            set => _period = value;
        }

        [JsonProperty("displayPeriod")]
        public string DisplayPeriod
        {
            get => _displayPeriod;
            set => _displayPeriod = value;
        }
    }

    /// <summary>
    /// One external charge with a description, unit, currency and direction as strings. ChargeRate
    /// and Threshold are ints, so only whole numbers fit. An absent Threshold reads 0, which cannot
    /// be told apart from a threshold of zero.
    /// </summary>
    public class MarketInfoExternalCharges
    {
        private string _chargeDescription;
        private int _chargeRate;
        private string _chargeUnit;
        private string _currency;
        private string _direction;
        private int _threshold;

        [JsonProperty("chargeDescription")]
        public string ChargeDescription
        {
            get => _chargeDescription;
            set => _chargeDescription = value;
        }

        [JsonProperty("chargeRate")]
        public int ChargeRate
        {
            get => _chargeRate;
            set => _chargeRate = value;
        }

        [JsonProperty("chargeUnit")]
        public string ChargeUnit
        {
            get => _chargeUnit;
            set => _chargeUnit = value;
        }

        [JsonProperty("currency")]
        public string Currency
        {
            get => _currency;
            set => _currency = value;
        }

        [JsonProperty("direction")]
        public string Direction
        {
            get => _direction;
            set => _direction = value;
        }

        [JsonProperty("threshold")]
        public int Threshold
        {
            get => _threshold;
            set => _threshold = value;
        }
    }

    /// <summary>
    /// DelayTime is an int that defaults to 0 when absent. Exchanges is a string list that can be
    /// null, and FreeVenueAvailable is a bool that defaults to false.
    /// </summary>
    public class MarketInfoFinancialVenues
    {
        private string _currentLevel;
        private int _delayTime;
        private List<string> _exchanges;
        private bool _freeVenueAvailable;

        [JsonProperty("delayTime")]
        public int DelayTime
        {
            get => _delayTime;
            set => _delayTime = value;
        }

        [JsonProperty("currentLevel")]
        public string CurrentLevel
        {
            get => _currentLevel;
            set => _currentLevel = value;
        }

        [JsonProperty("exchanges")]
        public List<string> Exchanges
        {
            get => _exchanges;
            set => _exchanges = value;
        }

        [JsonProperty("freeVenueAvailable")]
        public bool FreeVenueAvailable
        {
            get => _freeVenueAvailable;
            set => _freeVenueAvailable = value;
        }
    }

    /// <summary>
    /// Trading currency and settlement period as plain strings, with no validation of either.
    /// </summary>
    public class MarketInfoTrading
    {
        private string _currency;
        private string _settlementPeriod;

        [JsonProperty("currency")]
        public string Currency
        {
            get => _currency;
            set => _currency = value;
        }

        [JsonProperty("settlementPeriod")]
        public string SettlementPeriod
        {
            get => _settlementPeriod;
            set => _settlementPeriod = value;
        }
    }

    /// <summary>
    /// Rollover time and info kept as text. LastRolloverTime is not parsed, so comparing it with a
    /// clock time needs parsing first.
    /// </summary>
    public class Rollover
    {
        private string _lastRolloverTime;
        private string _rolloverInfo;

        [JsonProperty("lastRolloverTime")]
        public string LastRolloverTime
        {
            get => _lastRolloverTime;
            set => _lastRolloverTime = value;
        }

        [JsonProperty("rolloverInfo")]
        public string RolloverInfo
        {
            get => _rolloverInfo;
            set => _rolloverInfo = value;
        }
    }
}
