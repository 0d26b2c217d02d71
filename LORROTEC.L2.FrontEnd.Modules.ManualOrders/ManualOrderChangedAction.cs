/*
 * Public enum with two values, Added and Removed, naming the kind of change to a manual order.
 */
using System.Collections.Concurrent;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Parser;
using L2.GeneralFunctionLibrary.Fix;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    public enum ManualOrderChangedAction
    {
        Added,
        Removed
    }
}
