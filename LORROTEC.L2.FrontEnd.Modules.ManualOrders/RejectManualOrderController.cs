using System.ComponentModel;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// The reject dialog's component in the views' designers; it joins the owner's container, so
    /// it is disposed with the view.
    /// </summary>
    public class RejectManualOrderController : Component
    {
        public RejectManualOrderController(IContainer container)
        {
            container.Add(this);
        }
    }
}
