/*
 * Carries no data; only its type marks a logout call.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public sealed class LogoutRequest
    {
        public LogoutRequest()
        {
        }
    }
}
