namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// Has no members: success is told by the status alone, and any body is dropped.
    /// </summary>
    public class ReverseTradeValidationResponse
    {
    }
}
