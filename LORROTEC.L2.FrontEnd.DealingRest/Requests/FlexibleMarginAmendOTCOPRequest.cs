/*
 * Describes a PUT that amends an open OTC position's stop, limit and trailing-stop settings. The
 * deal id goes into the URL path, and the JSON-named string properties form the body. The
 * JsonIgnore properties carry routing and callback details that Json.NET leaves out of the body.
 * Every body value is a string, so the caller decides how levels and flags are formatted.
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
    /// Account and CallBack are held in backing fields and passed through; nothing in this class
    /// reads them.
    /// </summary>
    public sealed class FlexibleMarginAmendOTCOPRequest : IFlexibleMarginRequest
    {
        private string _account;
        private FlexibleMarginsService.FlexibleMarginRepsonseDelegate _callBack;

        /// <summary>
        /// Rebuilt from DealId on each read, e.g. DealId "ABC123" gives
        /// "/v3/margin/positions/otc/ABC123"; a null DealId leaves the path ending in a slash.
        /// </summary>
        [JsonIgnore]
        public string Endpoint { get { return string.Format("/v3/margin/positions/otc/{0}", DealId); } }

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
        [JsonProperty("guaranteedStop")]
        public string GuaranteedStop { get; set; }
        [JsonProperty("limitLevel")]
        public string LimitLevel { get; set; }
        [JsonProperty("stopLevel")]
        public string StopLevel { get; set; }
        [JsonProperty("submittedTimestamp")]
        public string SubmittedTimestamp { get; set; }
        [JsonProperty("trailingStop")]
        public string TrailingStop { get; set; }
        [JsonProperty("trailingStopDistance")]
        public string TrailingStopDistance { get; set; }
        [JsonProperty("trailingStopIncrement")]
        public string TrailingStopIncrement { get; set; }

        /// <summary>
        /// Produces one "Name: value" line for each public property with a non-null value, for
        /// logging.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Reflection also returns the JsonIgnore properties, so Endpoint, MethodType and any
            // set Account or DealId are listed next to the body fields.
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                string propName = property.Name;
                if (propName == "CallBack") // this isn't a serialiseable property
                {
                    continue;
                }

                object value = property.GetValue(this, null);
                // Unset properties are skipped rather than printed with an empty value.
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
