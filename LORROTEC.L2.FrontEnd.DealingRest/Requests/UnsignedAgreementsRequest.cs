/*
 * Builds the unsigned-agreements endpoint path from a client id; both properties carry JsonIgnore,
 * so neither goes into a serialized body.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Requests {
    using LORROTEC.L2.FrontEnd.DealingRest.Services;
    using Newtonsoft.Json;
    using RestSharp;

    public class UnsignedAgreementsRequest : IAgreementsRequest {

        public UnsignedAgreementsRequest(string clientId) {
            ClientId = clientId;
        }
        [JsonIgnore]
        public string ClientId { get; set; }
        /// <summary>
        /// A null ClientId interpolates as empty text, leaving the path ending in a slash.
        /// </summary>
        [JsonIgnore]
        public string Endpoint => $"/clientagreements/external/signAgreement/unsigned/{ClientId}";
    }
}
