/*
 * Holds one flag that JsonIgnore keeps out of JSON, so code must set it itself; it defaults to
 * false.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
  public class AgreementsResponse
  {
    private bool hasUnsignedAgreements;

    [Newtonsoft.Json.JsonIgnore]
    public bool HasUnsignedAgreements
    {
      get => this.hasUnsignedAgreements;
      set => this.hasUnsignedAgreements = value;
    }
  }
}
