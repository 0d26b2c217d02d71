/*
 * Requests a margin valuation for a flexible margin request, either directly or through a Try form
 * that reports success as a bool.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IFlexibleMarginsService
    {
        MarginValuationResponse FlexibleMargins(IFlexibleMarginRequest request);
        bool TryFlexibleMargins(IFlexibleMarginRequest request, out MarginValuationResponse output);
    }
}
