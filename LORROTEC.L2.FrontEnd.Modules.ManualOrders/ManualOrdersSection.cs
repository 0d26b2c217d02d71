using System.ComponentModel;
using System.Windows.Forms;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// The header of one section of the window, showing its Title.
    /// </summary>
    public class ManualOrdersSection : Label
    {
        public ManualOrdersSection(IContainer container)
        {
            container.Add(this);
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
