/*
 * Two small enums, one for accept or reject modes and one for normal, highlight and depressed
 * states.
 */
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{  
    internal enum GraphicsButtonMode
    {
        AcceptManualOrder,
        RejectManualOrder
    }

    internal enum GraphicsButtonState 
    {
        Normal,
        Highlight,
        Depressed
    }
}
