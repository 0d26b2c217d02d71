/*
 * Carries a client id for an agreements call and exposes a read-only endpoint.
 */
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public interface IAgreementsRequest
    {
        string Endpoint { get; }
        string ClientId { get; set; }
    }
}
