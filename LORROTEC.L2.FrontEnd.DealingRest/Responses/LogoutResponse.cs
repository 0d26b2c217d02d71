/*
 * Declares an empty logout response type that carries no fields.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class LogoutResponse
    {
    }
}
