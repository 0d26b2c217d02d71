/*
 * Describes a PUT that amends an existing OTC working order. The deal id fills the URL path. The
 * JSON-named string properties make up the body, with level, distances, expiry, order type and
 * time-in-force alongside the stop and trailing-stop fields. Properties marked JsonIgnore carry
 * routing and callback data that Json.NET leaves out of the body.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    /// <summary>
    /// Has the same shape as the position amend request but a different path and the extra order
    /// fields.
    /// </summary>
    public sealed class FlexibleMarginAmendOTCWORequest : IFlexibleMarginRequest
    {
        private string _account;
        private FlexibleMarginsService.FlexibleMarginRepsonseDelegate _callBack;

        /// <summary>
        /// DealId "ABC123" gives "/v3/margin/workingorders/otc/ABC123"; because the string is
        /// rebuilt on every read, changing DealId later also changes the target.
        /// </summary>
        [JsonIgnore]
        public string Endpoint { get { return string.Format("/v3/margin/workingorders/otc/{0}", DealId); } }

        [JsonIgnore]
        public string Account { get => _account; set => _account = value; }

        [JsonIgnore]
        public Method MethodType { get { return Method.PUT; } }


        [JsonIgnore]
        public FlexibleMarginsService.FlexibleMarginRepsonseDelegate CallBack { get => _callBack; set => _callBack = value; }

        // Path Parameters
        [JsonIgnore]
        public string DealId { get; set; }

        // Body Parameters
        [JsonProperty("dealReference")]
        public string DealReference { get; set; }
        [JsonProperty("goodtillDate")]
        public string GoodtillDate { get; set; }
        [JsonProperty("guaranteedStop")]
        public string GuaranteedStop { get; set; }
        [JsonProperty("level")]
        public string Level { get; set; }
        [JsonProperty("limitLevel")]
        public string LimitLevel { get; set; }
        [JsonProperty("limitDistance")]
        public string LimitDistance { get; set; }
        [JsonProperty("stopDistance")]
        public string StopDistance { get; set; }
        [JsonProperty("stopLevel")]
        public string StopLevel { get; set; }
        [JsonProperty("submittedTimestamp")]
        public string SubmittedTimestamp { get; set; }
        [JsonProperty("timeInForce")]
        public string TimeInForce { get; set; }
        [JsonProperty("trailingStop")]
        public string TrailingStop { get; set; }
        [JsonProperty("trailingStopIncrement")]
        public string TrailingStopIncrement { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Writes a "Name: value" line for every public non-null property except CallBack, so the
        /// text shows the computed Endpoint and the PUT method next to the body values.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                string propName = property.Name;
                if (propName == "CallBack") // this isn't a serialiseable property
                {
                    continue;
                }

                // MethodType is an enum, so its boxed value is never null and it is printed every
                // time; Endpoint is likewise never null.
                object value = property.GetValue(this, null);
                if (value != null)
                {
                    builder.Append(propName);
                    builder.Append(": ");
                    builder.Append(value);
                    builder.Append(Environment.NewLine);
                }
            }
            return builder.ToString();
        }
    }
}
