/*
 * Declares how services are built: each call yields a DealingRestService subtype, and the second
 * overload takes a further type argument naming a DealingRestEnvironment subtype.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Services;

namespace LORROTEC.L2.FrontEnd.DealingRest.Factory
{
    public interface IRestfulFactory
    {
        TService CreateService<TService>() where TService : DealingRestService;
        TService CreateService<TService, TEnvironment>() where TService : DealingRestService where TEnvironment : DealingRestEnvironment;
    }
}
