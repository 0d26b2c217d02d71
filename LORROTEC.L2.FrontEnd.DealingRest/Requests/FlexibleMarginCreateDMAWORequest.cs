/*
 * Describes a POST that creates a DMA working order. Everything is sent as string fields in the
 * JSON body: instrument epic, direction, size, price level, order type, time-in-force, and
 * optional stop and limit settings. Unlike the amend requests there is no deal id, so the endpoint
 * is a fixed path. Account and CallBack are carried for the sending code and are excluded from the
 * body.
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
    public sealed class FlexibleMarginCreateDMAWORequest : IFlexibleMarginRequest
    {
        private string _account;
        private FlexibleMarginsService.FlexibleMarginRepsonseDelegate _callBack;

        /// <summary>
        /// A constant path: nothing on the instance changes where the order is sent.
        /// </summary>
        [JsonIgnore]
        public string Endpoint { get { return "/v3/margin/workingorders/dma"; } }

        [JsonIgnore]
        public string Account { get => _account; set => _account = value; }

        /// <summary>
        /// POST here, where both amend requests use PUT.
        /// </summary>
        [JsonIgnore]
        public Method MethodType { get { return Method.POST; } }


        [JsonIgnore]
        public FlexibleMarginsService.FlexibleMarginRepsonseDelegate CallBack { get => _callBack; set => _callBack = value; }

        /// <summary>
        /// All body fields are strings. With Json.NET's default settings, a null field is written
        /// as JSON null rather than left out.
        /// </summary>
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("dealReference")]
        public string DealReference { get; set; }
        [JsonProperty("direction")]
        public string Direction { get; set; }
        [JsonProperty("epic")]
        public string Epic { get; set; }
        [JsonProperty("expiry")]
        public string Expiry { get; set; }
        /// <summary>
        /// ForceOpen and GuaranteedStop act as flags but are typed as string, so the caller chooses
        /// their text form.
        /// </summary>
        [JsonProperty("forceOpen")]
        public string ForceOpen { get; set; }
        [JsonProperty("guaranteedStop")]
        public string GuaranteedStop { get; set; }
        [JsonProperty("goodtillDate")]
        public string GoodtillDate { get; set; }
        [JsonProperty("level")]
        public string Level { get; set; }
        [JsonProperty("limitDistance")]
        public string LimitDistance { get; set; }
        [JsonProperty("limitLevel")]
        public string LimitLevel { get; set; }
        [JsonProperty("orderType")]
        public string OrderType { get; set; }
        [JsonProperty("pointsThroughCurrent")]
        public string PointsThroughCurrent { get; set; }
        [JsonProperty("pointsThroughCurrentPrice")]
        public string PointsThroughCurrentPrice { get; set; }
        [JsonProperty("size")]
        public string Size { get; set; }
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

        /// <summary>
        /// Lists each non-null public property as "Name: value" on its own line and skips CallBack,
        /// so the fixed Endpoint and the POST method always appear.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            // Properties appear in the order reflection returns them, which .NET does not promise
            // to match declaration order.
            foreach (PropertyInfo property in this.GetType().GetProperties())
            {
                string propName = property.Name;
                if (propName == "CallBack") // this isn't a serialiseable property
                    continue;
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
