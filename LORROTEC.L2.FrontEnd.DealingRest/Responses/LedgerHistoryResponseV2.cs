/*
 * Adds no members; it only fixes GenericPayloadResponse's type argument to LedgerHistoryPayloadV2.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class LedgerHistoryResponseV2
        : GenericPayloadResponse<LedgerHistoryPayloadV2>
    {
    }
}
