/*
 * Describes a flexible margin call: the account and deal reference to send, a read-only endpoint
 * and RestSharp HTTP method, and a settable callback typed by FlexibleMarginsService.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    public interface IFlexibleMarginRequest
    {
        string Account { get; set; }
        string DealReference { get; set; }
        string Endpoint { get; }
        Method MethodType { get; }
        FlexibleMarginsService.FlexibleMarginRepsonseDelegate CallBack { get; set; }
    }
}
