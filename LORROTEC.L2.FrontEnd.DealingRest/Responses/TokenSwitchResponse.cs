/*
 * Declares no members, so an instance carries no data of its own.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class TokenSwitchResponse
    {
    }
}
