/*
 * Defines a generic delegate type that maps a request to a response.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public delegate TResponse DealingRestAsync<TRequest, TResponse>(TRequest request);
}
