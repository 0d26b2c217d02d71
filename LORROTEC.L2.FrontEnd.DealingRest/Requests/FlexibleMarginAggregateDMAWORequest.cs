namespace LORROTEC.L2.FrontEnd.DealingRest.Requests {
    using LORROTEC.L2.FrontEnd.DealingRest.Services;
    using Newtonsoft.Json;
    using RestSharp;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    /// <summary>
    /// Defines the <see cref="FlexibleMarginAggregateDMAWORequest" /> which sends a new Aggregate Order request, whilst
    /// implementing some defined properties and methodsfrom <see cref="IFlexibleMarginRequest" />.
    /// </summary>
    public sealed class FlexibleMarginAggregateDMAWORequest : IFlexibleMarginRequest {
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
        /// Every field below except _DealIds is a string and is sent as text exactly as set. No
        /// number or date formatting happens in this class.
        /// </summary>
        string _DealReference;
        /// <summary>
        /// This is the only list field. It is serialized under "dealIds" with whatever the caller
        /// supplies, duplicates included, since nothing here checks them.
        /// </summary>
        List<string> _DealIds;
        string _CurrencyCode;
        string _Epic;
        string _Direction;
        string _OrderLevel;
        string _OrderSize;
        string _OrderType;
        string _PricePreference;
        string _TimeInForce;
        string _Timestamp;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="Endpoint" />.
        /// </summary>
        [JsonIgnore]
        public string Endpoint => "/v3/margin/positions/dma";

        /// <summary>
        /// Gets or sets the Account the position is being opened under.
        /// Which is the name of the account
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
        /// This is ignored by JSON and not part of the fixed Endpoint, so in this request DealId
        /// reaches only the ToString output. The body carries ids only through DealIds.
        /// </summary>
        [JsonIgnore]
        public string DealId { get => _DealId; set => _DealId = value; }

        /// <summary>
        /// Gets or sets the <see cref="DealReference" />.
        /// </summary>
        [JsonProperty("dealReference")]
        public string DealReference { get => _DealReference; set => _DealReference = value; }

        /// <summary>
        /// Gets or sets the Array <see cref="DealIds" />.
        /// </summary>
        [JsonProperty("dealIds")]
        public List<string> DealIds { get => _DealIds; set => _DealIds = value; }

        /// <summary>
        /// Gets or sets the currency which the position is being placed in.
        /// which consits of alphabetic characters (e.g. GBP (GBP-GBP) or non-alphabetic characters (e.g. 1 (EUR-AUD) is the currencyCode on the account)
        /// </summary>
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get => _CurrencyCode; set => _CurrencyCode = value; }

        /// <summary>
        /// Gets or sets the <see cref="Epic" />.
        /// </summary>
        [JsonProperty("epic")]
        public string Epic { get => _Epic; set => _Epic = value; }

        /// <summary>
        /// Gets or sets the <see cref="Direction" />.
        /// </summary>
        [JsonProperty("direction")]
        public string Direction { get => _Direction; set => _Direction = value; }

        /// <summary>
        /// Gets or sets the <see cref="OrderLevel" />.
        /// </summary>
        [JsonProperty("orderLevel")]
        public string OrderLevel { get => _OrderLevel; set => _OrderLevel = value; }

        /// <summary>
        /// Gets or sets the <see cref="OrderSize" />.
        /// </summary>
        [JsonProperty("orderSize")]
        public string OrderSize { get => _OrderSize; set => _OrderSize = value; }

        /// <summary>
        /// Gets or sets the <see cref="OrderType" />.
        /// </summary>
        [JsonProperty("orderType")]
        public string OrderType { get => _OrderType; set => _OrderType = value; }

        /// <summary>
        /// Gets or sets the <see cref="PricePreference" />.
        /// </summary>
        [JsonProperty("pricePreference")]
        public string PricePreference { get => _PricePreference; set => _PricePreference = value; }

        /// <summary>
        /// Gets or sets the <see cref="TimeInForce" />.
        /// </summary>
        [JsonProperty("timeInForce")]
        public string TimeInForce { get => _TimeInForce; set => _TimeInForce = value; }

        /// <summary>
        /// Gets or sets the <see cref="Timestamp" />.
        /// </summary>
        [JsonProperty("timestamp")]
        public string Timestamp { get => _Timestamp; set => _Timestamp = value; }
        #endregion

        #region Methods

        /// <summary>
        /// The ToString.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public override string ToString() {
            // This gives the same listing as the other flexible-margin requests: C# property
            // names, JsonIgnore members included, null values left out, and CallBack skipped.
            var stringBuilder = new StringBuilder();

            foreach (var property in GetType().GetProperties()) {
                // The literal must match the property name exactly. A rename would bring the
                // delegate into the text.
                if (property.Name == "CallBack") continue;

                var value = property.GetValue(this, null);

                // A null DealIds list is left out, but an empty list still yields a line.
                if (value != null) {
                    stringBuilder.Append(property.Name);
                    stringBuilder.Append(": ");
                    stringBuilder.Append(value);
                    stringBuilder.Append(System.Environment.NewLine);
                }
            }
            return stringBuilder.ToString();
        }
        #endregion
    }

}
