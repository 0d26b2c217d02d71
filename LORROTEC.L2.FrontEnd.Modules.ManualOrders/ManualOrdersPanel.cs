using System.ComponentModel;
using System.Windows.Forms;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// The panel that holds the window's two sections; it joins the owner's container.
    /// </summary>
    public class ManualOrdersPanel : Panel
    {
        public ManualOrdersPanel(IContainer container)
        {
            container.Add(this);
        }
    }
}
