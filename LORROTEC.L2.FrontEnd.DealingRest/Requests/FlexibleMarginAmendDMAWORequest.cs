namespace LORROTEC.L2.FrontEnd.DealingRest.Requests {
    using LORROTEC.L2.FrontEnd.DealingRest.Services;
    using Newtonsoft.Json;
    using RestSharp;
    using System.Reflection;
    using System.Text;
    /// <summary>
    /// Defines the <see cref="FlexibleMarginAmendDMAWORequest" /> which amends an existing working order, whilst
    /// implementing some defined properties and methodsfrom <see cref="IFlexibleMarginRequest" />.
    /// </summary>
    public sealed class FlexibleMarginAmendDMAWORequest : IFlexibleMarginRequest {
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
        /// Defines the respect attributes.
        /// </summary>
        string _DealId;
        /// <summary>
        /// DealId, declared above, is JsonIgnore and goes into the Endpoint path instead of the
        /// body. If it is null the path ends in "/dma/" with no id, so it has to be set before the
        /// request is sent.
        /// </summary>
        string _DealReference;
        string _GoodtillDate;
        string _GuaranteedStop;
        string _Level;
        string _LimitLevel;
        string _LimitDistance;
        string _OrderSize;
        string _StopDistance;
        string _StopLevel;
        /// <summary>
        /// SubmittedTimestamp, like the other fields, is an opaque string. This class applies no
        /// format or time zone to it.
        /// </summary>
        string _SubmittedTimestamp;
        string _TimeInForce;
        string _TrailingStop;
        string _TrailingStopIncrement;
        /// <summary>
        /// Every field here maps to a JsonProperty except DealId. Adding a body field therefore
        /// means adding both the backing field and an attributed property.
        /// </summary>
        string _Type;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="Endpoint" />.
        /// </summary>
        [JsonIgnore]
        public string Endpoint => $"/v3/margin/workingorders/dma/{DealId}";

        /// <summary>
        /// Gets or sets the Account the position is being opened under.
        /// Which is the name of the account
        /// </summary>
        [JsonIgnore]
        public string Account { get => _Account; set => _Account = value; }

        /// <summary>
        /// Gets the respect request method type which is a PUT request.
        /// </summary>
        [JsonIgnore]
        public Method MethodType => Method.PUT;

        /// <summary>
        /// Gets or sets the respect <see cref="CallBack"/>, which is a callback function to be invoked once the request has completed.
        /// </summary>
        [JsonIgnore]
        public FlexibleMarginsService.FlexibleMarginRepsonseDelegate CallBack { get => _CallBack; set => _CallBack = value; }

        /// <summary>
        /// Gets or sets the <see cref="DealId" />.
        /// </summary>
        [JsonIgnore]
        public string DealId { get => _DealId; set => _DealId = value; }

        /// <summary>
        /// Gets or sets the <see cref="DealReference" />.
        /// </summary>
        [JsonProperty("dealReference")]
        public string DealReference { get => _DealReference; set => _DealReference = value; }

        /// <summary>
        /// Gets or sets the <see cref="GoodtillDate" />.
        /// </summary>
        [JsonProperty("goodtillDate")]
        public string GoodtillDate { get => _GoodtillDate; set => _GoodtillDate = value; }

        /// <summary>
        /// Gets or sets the <see cref="GuaranteedStop" />.
        /// </summary>
        [JsonProperty("guaranteedStop")]
        public string GuaranteedStop { get => _GuaranteedStop; set => _GuaranteedStop = value; }

        /// <summary>
        /// Gets or sets the <see cref="Level" />.
        /// </summary>
        [JsonProperty("level")]
        public string Level { get => _Level; set => _Level = value; }

        /// <summary>
        /// Gets or sets the <see cref="LimitLevel" />.
        /// </summary>
        [JsonProperty("limitLevel")]
        public string LimitLevel { get => _LimitLevel; set => _LimitLevel = value; }

        /// <summary>
        /// Gets or sets the <see cref="LimitDistance" />.
        /// </summary>
        [JsonProperty("limitDistance")]
        public string LimitDistance { get => _LimitDistance; set => _LimitDistance = value; }

        /// <summary>
        /// Gets or sets the <see cref="OrderSize" />.
        /// </summary>
        [JsonProperty("orderSize")]
        public string OrderSize { get => _OrderSize; set => _OrderSize = value; }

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

        /// <summary>
        /// Gets or sets the <see cref="Type" />.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get => _Type; set => _Type = value; }
        #endregion

        #region Methods

        /// <summary>
        /// The ToString.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public override string ToString() {
            // This lists C# property names and values one per line, leaving out nulls and
            // CallBack. DealId and Endpoint both appear, so the id shows twice. For example,
            // DealId "D1" gives "DealId: D1" and also "Endpoint: /v3/margin/workingorders/dma/D1".
            var stringBuilder = new StringBuilder();

            foreach (var property in GetType().GetProperties()) {
                if (property.Name == "CallBack") continue;

                // No index arguments are passed here. Adding an indexer to this class would make
                // this GetValue call throw.
                var value = property.GetValue(this, null);

                // Empty strings pass this check and print as a name with nothing after the colon.
                if (value != null) {
                    stringBuilder.Append(property.Name);
                    stringBuilder.Append(": ");
                    stringBuilder.Append(value);
                    stringBuilder.Append(System.Environment.NewLine);
                }
            }
            // Endpoint and MethodType are never null, so the result always has at least two lines
            // and ends with a newline.
            return stringBuilder.ToString();
        }
        #endregion
    }
}
