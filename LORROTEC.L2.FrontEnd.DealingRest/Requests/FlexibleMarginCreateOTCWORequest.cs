/*
 * Carries the fields of a request that creates an OTC working order, and states where and how it
 * is sent: a POST to the fixed path /v3/margin/workingorders/otc. The JsonIgnore properties
 * (Endpoint, Account, MethodType, CallBack) stay out of the JSON body. Each JsonProperty field
 * becomes a body key under its camel-case name. Every body value is held as a string, so callers
 * must format numbers and flags before setting them. ToString uses reflection to write one line
 * per public property, skipping the callback and any null value.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Reflection;
using System.Text;
using LORROTEC.L2.FrontEnd.DealingRest.Services;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
  public sealed class FlexibleMarginCreateOTCWORequest : IFlexibleMarginRequest
  {
    /// <summary>
    /// Account stays out of the body because its property is JsonIgnore; nothing here sets it, so
    /// it is null until a caller assigns it.
    /// </summary>
    private string account;
    /// <summary>
    /// Delegate held for whoever sends the request; it is JsonIgnore and ToString skips it by name,
    /// so it appears in neither output.
    /// </summary>
    private FlexibleMarginsService.FlexibleMarginRepsonseDelegate callBack;
    private string currencyCode;
    private string dealReference;
    private string direction;
    private string epic;
    private string expiry;
    private string forceOpen;
    private string guaranteedStop;
    private string goodtillDate;
    private string level;
    private string limitDistance;
    private string limitLevel;
    private string orderType;
    private string pointsThroughCurrent;
    private string pointsThroughCurrentPrice;
    private string size;
    private string stopDistance;
    private string stopLevel;
    private string submittedTimestamp;
    private string timeInForce;
    private string trailingStop;
    private string trailingStopIncrement;

    /// <summary>
    /// Fixed for this type: the getter reads no field, so the same path comes back whatever the
    /// order contents are.
    /// </summary>
    [JsonIgnore]
    public string Endpoint
    {
      get
      {
        return "/v3/margin/workingorders/otc";
      }
    }

    [JsonIgnore]
    public string Account
    {
      get => this.account;
      set => this.account = value;
    }

    [JsonIgnore]
    public Method MethodType
    {
      get
      {
        return Method.POST;
      }
    }

    [JsonIgnore]
    public FlexibleMarginsService.FlexibleMarginRepsonseDelegate CallBack
    {
      get => this.callBack;
      set => this.callBack = value;
    }

    public FlexibleMarginCreateOTCWORequest()
    {
    }

    /// <summary>
    /// Body fields follow; each JsonProperty name is the exact key written, so renaming a C#
    /// property leaves the wire format alone but editing an attribute changes it.
    /// </summary>
    [JsonProperty("currencyCode")]
    public string CurrencyCode
    {
      get => this.currencyCode;
      set => this.currencyCode = value;
    }

    [JsonProperty("dealReference")]
    public string DealReference
    {
      get => this.dealReference;
      set => this.dealReference = value;
    }

    [JsonProperty("direction")]
    public string Direction
    {
      get => this.direction;
      set => this.direction = value;
    }

    [JsonProperty("epic")]
    public string Epic
    {
      get => this.epic;
      set => this.epic = value;
    }

    [JsonProperty("expiry")]
    public string Expiry
    {
      get => this.expiry;
      set => this.expiry = value;
    }

    [JsonProperty("forceOpen")]
    public string ForceOpen
    {
      get => this.forceOpen;
      set => this.forceOpen = value;
    }

    [JsonProperty("guaranteedStop")]
    public string GuaranteedStop
    {
      get => this.guaranteedStop;
      set => this.guaranteedStop = value;
    }

    [JsonProperty("goodtillDate")]
    public string GoodtillDate
    {
      get => this.goodtillDate;
      set => this.goodtillDate = value;
    }

    [JsonProperty("level")]
    public string Level
    {
      get => this.level;
      set => this.level = value;
    }

    [JsonProperty("limitDistance")]
    public string LimitDistance
    {
      get => this.limitDistance;
      set => this.limitDistance = value;
    }

    [JsonProperty("limitLevel")]
    public string LimitLevel
    {
      get => this.limitLevel;
      set => this.limitLevel = value;
    }

    [JsonProperty("orderType")]
    public string OrderType
    {
      get => this.orderType;
      set => this.orderType = value;
    }

    [JsonProperty("pointsThroughCurrent")]
    public string PointsThroughCurrent
    {
      get => this.pointsThroughCurrent;
      set => this.pointsThroughCurrent = value;
    }

    [JsonProperty("pointsThroughCurrentPrice")]
    public string PointsThroughCurrentPrice
    {
      get => this.pointsThroughCurrentPrice;
      set => this.pointsThroughCurrentPrice = value;
    }

    [JsonProperty("size")]
    public string Size
    {
      get => this.size;
      set => this.size = value;
    }

    [JsonProperty("stopDistance")]
    public string StopDistance
    {
      get => this.stopDistance;
      set => this.stopDistance = value;
    }

    [JsonProperty("stopLevel")]
    public string StopLevel
    {
      get => this.stopLevel;
      set => this.stopLevel = value;
    }

    [JsonProperty("submittedTimestamp")]
    public string SubmittedTimestamp
    {
      get => this.submittedTimestamp;
      set => this.submittedTimestamp = value;
    }

    [JsonProperty("timeInForce")]
    public string TimeInForce
    {
      get => this.timeInForce;
      set => this.timeInForce = value;
    }

    [JsonProperty("trailingStop")]
    public string TrailingStop
    {
      get => this.trailingStop;
      set => this.trailingStop = value;
    }

    [JsonProperty("trailingStopIncrement")]
    public string TrailingStopIncrement
    {
      get => this.trailingStopIncrement;
      set => this.trailingStopIncrement = value;
    }

    /// <summary>
    /// Walks the public properties through reflection; their order comes from GetProperties, which
    /// does not promise declaration order.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      foreach (PropertyInfo property in this.GetType().GetProperties())
      {
        // Excluded by name only, so renaming CallBack would make the delegate show up in the text.
        if (!(property.Name == "CallBack"))
        {
          object obj = property.GetValue(this, null);
          // Endpoint and MethodType are never null, so they always appear; a request with only
          // Epic and Size set gives four lines.
          if (obj != null)
          {
            stringBuilder.Append(property.Name);
            stringBuilder.Append(": ");
            // Append(object) calls ToString on the value, so MethodType shows its enum name, POST.
            stringBuilder.Append(obj);
            stringBuilder.Append(Environment.NewLine);
          }
        }
      }
      return stringBuilder.ToString();
    }
  }
}
