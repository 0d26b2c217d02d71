/*
 * Lists seven flexible margin service kinds; the trailing comments give each member's implicit
 * integer value.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest
{
    public enum FlexibleMarginServiceTypes
    {
        CREATE_DMA_WO,	// 0
        AMEND_DMA_WO,	// 1
        AGGREGATE_DMA_WO, // 2
        CREATE_OTC_WO,	// 3
        AMEND_OTC_WO,	// 4
        AMEND_OTC_OP,	// 5
        CREATE_OTC_OP	// 6
    }
}
