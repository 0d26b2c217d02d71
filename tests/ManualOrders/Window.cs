using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders;
using Xunit;
using static LORROTEC.L2.FrontEnd.Tests.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Tests.ManualOrders
{
    /// <summary>
    /// Plays the launcher: runs a plug-in view as the window of its own UI thread, reads its grids
    /// and clicks their button cells through the DataGridView under the grid stand-ins.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        private readonly Thread _thread;

        public Window(Func<Form> create)
        {
            var shown = new ManualResetEventSlim();
            _thread = new Thread(() =>
            {
                View = create();
                View.Shown += (sender, e) => shown.Set();
                Application.Run(View);
            }) { IsBackground = true };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            Assert.True(shown.Wait(TimeSpan.FromSeconds(30)), "the window did not open");
        }

        public Form View { get; private set; }

        public T Ui<T>(Func<T> func) => (T)View.Invoke(func);

        private DataGridView Grid(string name) => Ui(() => (DataGridView)View.Controls.Find(name, true).Single().Controls[0]);

        public string[] Column(string grid, string column) =>
            Ui(() => Grid(grid).Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem)[column].ToString()).ToArray());

        public string Cell(string grid, string id, string column) =>
            Ui(() => Grid(grid).Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem)
                .Where(r => (string)r[0] == id).Select(r => r[column].ToString()).SingleOrDefault());

        public string Shown(string grid, string id, string column) =>
            Ui(() => Grid(grid).Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)[0] == id).Cells.Cast<DataGridViewCell>()
                .Single(c => c.OwningColumn.DataPropertyName == column).FormattedValue.ToString());

        public void WaitForRows(string grid, string column, params string[] ids) =>
            WaitUntil(() => ids.All(Column(grid, column).Contains), () => $"{string.Join(", ", ids)} in {grid}: {string.Join(", ", Column(grid, column))}");

        private static void Raise(Control control, string method, EventArgs args) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });

        /// <summary>
        /// Clicks the button cell with this text in the row of the order, as the mouse would:
        /// Syncfusion's grid takes a cell content click, DevExpress's a mouse release over the cell.
        /// Asynchronous, as the click may open a modal dialog.
        /// </summary>
        public void ClickButton(string grid, string id, string text, bool mouseUp)
        {
            var dataGridView = Grid(grid);
            View.BeginInvoke((MethodInvoker)(() =>
            {
                var row = dataGridView.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)[0] == id).Index;
                var column = dataGridView.Columns.OfType<DataGridViewButtonColumn>().Single(c => c.Text == text).Index;
                if (!mouseUp)
                {
                    Raise(dataGridView, "OnCellContentClick", new DataGridViewCellEventArgs(column, row));
                    return;
                }
                var bounds = dataGridView.GetCellDisplayRectangle(column, row, false);
                Raise(dataGridView, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
            }));
        }

        /// <summary>
        /// Answers the reject dialog: picks the reason (none when null) and clicks OK or Cancel.
        /// Returns the reasons it offered.
        /// </summary>
        public string[] AnswerRejectDialog(string reason, string button)
        {
            RejectManualOrderView dialog = null;
            WaitUntil(() => (dialog = Ui(() => Application.OpenForms.OfType<RejectManualOrderView>().FirstOrDefault())) != null, () => "the reject dialog");
            return (string[])dialog.Invoke((Func<string[]>)(() =>
            {
                var reasons = dialog.Controls.OfType<ListBox>().Single();
                var offered = dialog.RejectionReasons.Select(r => r.RejectReason).ToArray();
                reasons.SelectedIndex = Array.IndexOf(offered, reason);
                var clicked = dialog.Controls.OfType<ManualOrdersGraphicsButton>().Single(b => b.LabelText == button);
                clicked.Focus();
                Raise(clicked, "OnClick", EventArgs.Empty);
                return offered;
            }));
        }

        public void Dispose()
        {
            if (!View.IsDisposed) View.Invoke((MethodInvoker)View.Close);
            _thread.Join(TimeSpan.FromSeconds(10));
        }
    }
}
