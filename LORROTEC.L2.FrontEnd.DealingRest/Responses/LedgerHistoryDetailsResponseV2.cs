/*
 * Binds the generic envelope to the V2 ledger-history-details payload, adding no members.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class LedgerHistoryDetailsResponseV2 : GenericPayloadResponse<LedgerHistoryDetailsPayloadV2>
    {
    }
}
