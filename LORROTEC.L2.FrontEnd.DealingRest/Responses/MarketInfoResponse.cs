/*
 * Holds ten parts of a market summary. Each part is bound to a top-level key of the JSON answer by
 * its JsonProperty name, so renaming a C# property does not change which key it reads. Under
 * default Newtonsoft settings, keys in the answer that match no property are skipped.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Responses.MarketDTO;
using Newtonsoft.Json;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Market summary of one epic, made of the parts in MarketDTO; a part is null when its key is
    /// absent.
    /// </summary>
    public class MarketInfoResponse
    {
        [JsonProperty("codes")]
        public Codes Codes { get; set; }

        [JsonProperty("collateralBands")]
        public CollateralBands CollateralBands { get; set; }

        [JsonProperty("concentrationBands")]
        public ConcentrationBands ConcentrationBands { get; set; }

        [JsonProperty("dealing")]
        public Dealing Dealing { get; set; }

        [JsonProperty("expiry")]
        public Expiry Expiry { get; set; }

        /// <summary>
        /// The keys charges, description, financialVenues and trading map onto types whose names
        /// carry a MarketInfo prefix; the key, not the type name, decides the binding.
        /// </summary>
        [JsonProperty("charges")]
        public MarketInfoCharges Charges { get; set; }

        [JsonProperty("description")]
        public MarketInfoDescription Description { get; set; }

        [JsonProperty("financialVenues")]
        public MarketInfoFinancialVenues FinancialVenues { get; set; }

        [JsonProperty("trading")]
        public MarketInfoTrading Trading { get; set; }

        [JsonProperty("rollover")]
        public Rollover Rollover { get; set; }
    }
}
