namespace LORROTEC.L2.FrontEnd.DealingRest.Requests {
    using LORROTEC.L2.FrontEnd.DealingRest.Services;
    using Newtonsoft.Json;
    using RestSharp;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Defines the <see cref="FlexibleMarginCreateOTCOPRequest" /> which sends a new OTC position request, whilst
    /// implementing some defined properties and methodsfrom <see cref="IFlexibleMarginRequest" />.
    /// </summary>
    public sealed class FlexibleMarginCreateOTCOPRequest : IFlexibleMarginRequest {
        #region Fields

        /// <summary>
        /// Defines the _Account, the respect account.
        /// </summary>
        private string _Account;

        /// <summary>
        /// Defines the _CallBack, the respect action.
        /// </summary>
        private FlexibleMarginsService.FlexibleMarginRepsonseDelegate _CallBack;

        /// <summary>
        /// Defines the <see cref="_CurrencyCode" />.
        /// </summary>
        private string _CurrencyCode;

        /// <summary>
        /// Defines the <see cref="_DealReference" />.
        /// </summary>
        private string _DealReference;

        /// <summary>
        /// Defines the <see cref="_Direction" />.
        /// </summary>
        private string _Direction;

        /// <summary>
        /// Defines the <see cref="_Epic" />.
        /// </summary>
        private string _Epic;

        /// <summary>
        /// Defines the <see cref="_Expiry" />.
        /// </summary>
        private string _Expiry;

        /// <summary>
        /// Defines the <see cref="_ForceOpen" />.
        /// </summary>
        private string _ForceOpen;

        /// <summary>
        /// Defines the <see cref="_GuaranteedStop" />.
        /// </summary>
        private string _GuaranteedStop;

        /// <summary>
        /// Defines the <see cref="_KnockoutLevel" />.
        /// </summary>
        private string _KnockoutLevel;

        /// <summary>
        /// Defines the <see cref="_GoodtillDate" />.
        /// </summary>
        private string _GoodtillDate;

        /// <summary>
        /// Defines the <see cref="_Level" />.
        /// </summary>
        private string _Level;

        /// <summary>
        /// Defines the <see cref="_LimitDistance" />.
        /// </summary>
        private string _LimitDistance;

        /// <summary>
        /// Defines the <see cref="_LimitLevel" />.
        /// </summary>
        private string _LimitLevel;

        /// <summary>
        /// Defines the <see cref="_OrderType" />.
        /// </summary>
        private string _OrderType;

        /// <summary>
        /// Defines the <see cref="_PointsThroughCurrent" />.
        /// </summary>
        private string _PointsThroughCurrent;

        /// <summary>
        /// Defines the <see cref="_PointsThroughCurrentPrice" />.
        /// </summary>
        private string _PointsThroughCurrentPrice;

        /// <summary>
        /// Defines the <see cref="_QuoteId" />.
        /// </summary>
        private string _QuoteId;

        /// <summary>
        /// Defines the <see cref="_Size" />.
        /// </summary>
        private string _Size;

        /// <summary>
        /// Defines the <see cref="_StopDistance" />.
        /// </summary>
        private string _StopDistance;

        /// <summary>
        /// Defines the <see cref="_StopLevel" />.
        /// </summary>
        private string _StopLevel;

        /// <summary>
        /// Defines the <see cref="_SubmittedTimestamp" />.
        /// </summary>
        private string _SubmittedTimestamp;

        /// <summary>
        /// Defines the <see cref="_TimeInForce" />.
        /// </summary>
        private string _TimeInForce;

        /// <summary>
        /// Defines the <see cref="_TrailingStop" />.
        /// </summary>
        private string _TrailingStop;

        /// <summary>
        /// Defines the <see cref="_TrailingStopIncrement" />.
        /// </summary>
        private string _TrailingStopIncrement;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="Endpoint" />.
        /// </summary>
        [JsonIgnore]
        public string Endpoint => "/v3/margin/positions/otc";

        /// <summary>
        /// Gets or sets the respect <see cref="Account" />, the respect position account.
        /// </summary>
        [JsonIgnore]
        public string Account { get => _Account; set => _Account = value; }

        /// <summary>
        /// Gets the respect request method type which is a POST request.
        /// </summary>
        [JsonIgnore]
        public Method MethodType => Method.POST;

        /// <summary>
        /// Gets or sets the respect <see cref="CallBack"/>, which is a callback function to be invoked once the request has completed.
        /// </summary>
        [JsonIgnore]
        public FlexibleMarginsService.FlexibleMarginRepsonseDelegate CallBack { get => _CallBack; set => _CallBack = value; }

        /// <summary>
        /// Gets or sets the <see cref="CurrencyCode"/>.
        /// </summary>
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get => _CurrencyCode; set => _CurrencyCode = value; }

        /// <summary>
        /// Gets or sets the <see cref="DealReference" />.
        /// </summary>
        [JsonProperty("dealReference")]
        public string DealReference { get => _DealReference; set => _DealReference = value; }

        /// <summary>
        /// Gets or sets the <see cref="Direction" />.
        /// </summary>
        [JsonProperty("direction")]
        public string Direction { get => _Direction; set => _Direction = value; }

        /// <summary>
        /// Gets or sets the <see cref="Epic" />.
        /// </summary>
        [JsonProperty("epic")]
        public string Epic { get => _Epic; set => _Epic = value; }

        /// <summary>
        /// Gets or sets the <see cref="Expiry" />.
        /// </summary>
        [JsonProperty("expiry")]
        public string Expiry { get => _Expiry; set => _Expiry = value; }

        /// <summary>
        /// Gets or sets the <see cref="ForceOpen" />.
        /// </summary>
        [JsonProperty("forceOpen")]
        public string ForceOpen { get => _ForceOpen; set => _ForceOpen = value; }

        /// <summary>
        /// Gets or sets the <see cref="GuaranteedStop" />.
        /// </summary>
        [JsonProperty("guaranteedStop")]
        public string GuaranteedStop { get => _GuaranteedStop; set => _GuaranteedStop = value; }

        /// <summary>
        /// Gets or sets the <see cref="KnockoutLevel" />.
        /// </summary>
        [JsonProperty("knockoutLevel")]
        public string KnockoutLevel { get => _KnockoutLevel; set => _KnockoutLevel = value; }

        /// <summary>
        /// Gets or sets the <see cref="GoodtillDate" />.
        /// </summary>
        [JsonProperty("goodtillDate")]
        public string GoodtillDate { get => _GoodtillDate; set => _GoodtillDate = value; }

        /// <summary>
        /// Gets or sets the <see cref="Level" />.
        /// </summary>
        [JsonProperty("level")]
        public string Level { get => _Level; set => _Level = value; }

        /// <summary>
        /// Gets or sets the <see cref="LimitDistance" />.
        /// </summary>
        [JsonProperty("limitDistance")]
        public string LimitDistance { get => _LimitDistance; set => _LimitDistance = value; }

        /// <summary>
        /// Gets or sets the <see cref="LimitLevel" />.
        /// </summary>
        [JsonProperty("limitLevel")]
        public string LimitLevel { get => _LimitLevel; set => _LimitLevel = value; }

        /// <summary>
        /// Gets or sets the <see cref="OrderType" />.
        /// </summary>
        [JsonProperty("orderType")]
        public string OrderType { get => _OrderType; set => _OrderType = value; }

        /// <summary>
        /// Gets or sets the <see cref="PointsThroughCurrent" />.
        /// </summary>
        [JsonProperty("pointsThroughCurrent")]
        public string PointsThroughCurrent { get => _PointsThroughCurrent; set => _PointsThroughCurrent = value; }

        /// <summary>
        /// Gets or sets the <see cref="PointsThroughCurrentPrice" />.
        /// </summary>
        [JsonProperty("pointsThroughCurrentPrice")]
        public string PointsThroughCurrentPrice { get => _PointsThroughCurrentPrice; set => _PointsThroughCurrentPrice = value; }

        /// <summary>
        /// Gets or sets the <see cref="QuoteId" />.
        /// </summary>
        [JsonProperty("quoteId")]
        public string QuoteId { get => _QuoteId; set => _QuoteId = value; }

        /// <summary>
        /// Gets or sets the <see cref="Size" />.
        /// </summary>
        [JsonProperty("size")]
        public string Size { get => _Size; set => _Size = value; }

        /// <summary>
        /// Gets or sets the <see cref="StopDistance" />.
        /// </summary>
        [JsonProperty("stopDistance")]
        public string StopDistance { get => _StopDistance; set => _StopDistance = value; }

        /// <summary>
        /// Gets or sets the <see cref="StopLevel" />.
        /// </summary>
        [JsonProperty("stopLevel")]
        public string StopLevel { get => _StopLevel; set => _StopLevel = value; }

        /// <summary>
        /// Gets or sets the <see cref="SubmittedTimestamp" />.
        /// </summary>
        [JsonProperty("submittedTimestamp")]
        public string SubmittedTimestamp { get => _SubmittedTimestamp; set => _SubmittedTimestamp = value; }

        /// <summary>
        /// Gets or sets the <see cref="TimeInForce" />.
        /// </summary>
        [JsonProperty("timeInForce")]
        public string TimeInForce { get => _TimeInForce; set => _TimeInForce = value; }

        /// <summary>
        /// Gets or sets the <see cref="TrailingStop" />.
        /// </summary>
        [JsonProperty("trailingStop")]
        public string TrailingStop { get => _TrailingStop; set => _TrailingStop = value; }

        /// <summary>
        /// Gets or sets the <see cref="TrailingStopIncrement" />.
        /// </summary>
        [JsonProperty("trailingStopIncrement")]
        public string TrailingStopIncrement { get => _TrailingStopIncrement; set => _TrailingStopIncrement = value; }
        #endregion

        #region Methods

        /// <summary>
        /// The ToString.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public override string ToString() {
            // This text uses the C# property names rather than the JsonProperty names, so the
            // currency shows as "CurrencyCode: ..." and not "currencyCode".
            var stringBuilder = new StringBuilder();

            // GetProperties returns every public instance property, including the JsonIgnore ones
            // (Endpoint, Account, MethodType), because the JSON attributes are not consulted here.
            // Reflection does not promise declaration order, so nothing should rely on the
            // position of a line.
            foreach (var property in GetType().GetProperties()) {
                // CallBack is skipped by its name as a string. Renaming that property without
                // changing this literal would put the delegate's type name into the output. Any
                // further delegate-typed property would need the same check.
                if (property.Name == "CallBack") continue;

                // The null index argument works only because none of these properties are
                // indexers. An indexer added to the class would make this call throw.
                var value = property.GetValue(this, null);

                // Only null is filtered out. An empty string still produces a line such as "Epic:
                // " with nothing after the colon.
                if (value != null) {
                    stringBuilder.Append(property.Name);
                    stringBuilder.Append(": ");
                    // Append(object) writes the value's own ToString, so strings appear exactly as
                    // set, with no quoting or escaping.
                    stringBuilder.Append(value);
                    stringBuilder.Append(System.Environment.NewLine);
                }
            }
            // Endpoint and MethodType are never null, so the result always holds at least those
            // two lines and always ends with a newline.
            return stringBuilder.ToString();
        }
        #endregion
    }
}
