/*
 * Builds the reject dialog in code. A list box is bound to a BindingList of reasons, and two
 * picture buttons carry the DialogResult values OK and Cancel. These buttons are also the form's
 * AcceptButton and CancelButton, so Enter and Escape press them. The list selection is cleared
 * each time the dialog is shown, and Rejection reads whatever is selected when the caller asks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// Modal dialog in which the dealer picks the reason for rejecting an order. The caller fills
    /// RejectionReasons before showing it; Rejection is the chosen reason, or null. Only OK closes
    /// it with DialogResult.OK.
    /// </summary>
    public class RejectManualOrderView : Form
    {
        /// <summary>
        /// Because it is a BindingList, reasons the caller adds raise ListChanged and appear in the
        /// bound list box with no rebinding.
        /// </summary>
        private readonly BindingList<RejectionReason> _rejectionReasons = new BindingList<RejectionReason>();
        private readonly ListBox _rejectionReasonsListBox = new ListBox();
        private readonly ManualOrdersGraphicsButton _okButton = new ManualOrdersGraphicsButton();
        private readonly ManualOrdersGraphicsButton _cancelButton = new ManualOrdersGraphicsButton();

        public RejectManualOrderView()
        {
            Text = "Reject Manual Order";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            ForeColor = Color.White;
            ClientSize = new Size(320, 240);

            // DisplayMember is set before DataSource, so the first binding already shows each
            // reason's RejectReason member.
            _rejectionReasonsListBox.DisplayMember = "RejectReason";
            _rejectionReasonsListBox.DataSource = _rejectionReasons;
            // The list box spans x 10 to 310 and y 10 to 190. The buttons sit below it at y 200,
            // inside the 320 by 240 client area.
            _rejectionReasonsListBox.SetBounds(10, 10, 300, 180);
            _rejectionReasonsListBox.BackColor = Color.Black;
            _rejectionReasonsListBox.ForeColor = Color.White;

            // OK goes at left 170 and so spans 170 to 230. Cancel goes at 250 and spans 250 to
            // 310, ending at the list box's right edge.
            InitializeButton(_okButton, "OK", ManualOrdersResources.GreenButtonNormal, ManualOrdersResources.GreenButtonHighlight,
                ManualOrdersResources.GreenButtonDepressed, 170, DialogResult.OK);
            InitializeButton(_cancelButton, "Cancel", ManualOrdersResources.RedButtonNormal, ManualOrdersResources.RedButtonHighlight,
                ManualOrdersResources.RedButtonDepressed, 250, DialogResult.Cancel);

            Controls.Add(_rejectionReasonsListBox);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
        }

        private void InitializeButton(ManualOrdersGraphicsButton button, string text, Image normal, Image highlight, Image depressed,
            int left, DialogResult dialogResult)
        {
            button.LabelText = text;
            button.LabelColor = Color.White;
            button.NormalImage = normal;
            button.HighlightImage = highlight;
            button.DepressedImage = depressed;
            button.DialogResult = dialogResult;
            button.SetBounds(left, 200, 60, 28);
        }

        /// <summary>
        /// No reason is chosen until the dealer picks one.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Binding a non-empty list selects its first item, so without this reset Rejection
            // would already hold a reason. OK is not blocked when nothing is selected, so the
            // dialog can close with DialogResult.OK and a null Rejection.
            _rejectionReasonsListBox.SelectedIndex = -1;
        }

        public BindingList<RejectionReason> RejectionReasons => _rejectionReasons;

        /// <summary>
        /// SelectedItem is null while the index is -1, and "as" also gives null for any item that
        /// is not a RejectionReason.
        /// </summary>
        public RejectionReason Rejection => _rejectionReasonsListBox.SelectedItem as RejectionReason;
    }
}
