/*
 * Runs ManualOrdersView and ManualOrdersViewDex end to end through the Window helper, covering
 * opening, live updates, accept, reject and close. The constructor routes every outgoing message
 * into _sent and on to an OrderServer loaded from its default data file. That server answers the
 * views' requests and supplies live orders, and Dispose restores the previous Server delegate.
 * Grids are found by control name and read by column. Buttons are clicked by cell content click in
 * the first view and by mouse release in the second.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Fix;
using L2.GeneralFunctionLibrary.Launcher;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders;
using Xunit;
using static LORROTEC.L2.FrontEnd.Tests.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Tests.ManualOrders
{
    /// <summary>
    /// Opening, live updates, accept, reject and close through the real views, controller and
    /// manager, with the stand-in order server on its default data file (fresh for each test) and
    /// the window shown under Xvfb.
    /// </summary>
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// Control names the Window helper finds the grids by; the DevExpress view uses the generic
        /// names below.
        /// </summary>
        private const string Pending = "pendingOrdersGridGroupingControl";
        private const string Completed = "completedOrdersGridGroupingControl";
        private const string PendingDex = "gridControl2";
        private const string CompletedDex = "gridControl1";
        private readonly Action<IL2Message, string> _server;
        /// <summary>
        /// Locked on both sides, because the window runs on its own thread while Decisions reads
        /// from the test thread.
        /// </summary>
        private readonly List<FixMessage> _sent = new List<FixMessage>();

        public WindowTests()
        {
            _server = InterestHandler.Server;
            var orderServer = new OrderServer(OrderServer.DefaultDataFile);
            InterestHandler.Server = (message, server) =>
            {
                lock (_sent) _sent.Add((FixMessage)message);
                // Forwarding to the order server is what produces the snapshots and live orders
                // that the views display.
                orderServer.Receive(message, server);
            };
        }

        public void Dispose() => InterestHandler.Server = _server;

        private string[] Decisions()
        {
            // Client order ids of the accept and reject messages, in sending order.
            lock (_sent) return _sent.Where(m => Get(m, FixTag.MsgType) == "UARMO").Select(m => Get(m, FixTag.ClOrdID)).ToArray();
        }

        [Fact]
        public void OpeningFillsThePendingGridOldestFirstAndTheCompletedNewestFirst()
        {
            using (var window = new Window(() => new ManualOrdersView()))
            {
                window.WaitForRows(Pending, "PendingOrderId", "MO1001", "MO1002", "MO1003");
                window.WaitForRows(Completed, "CompletedOrderId", "MO0998", "MO0999");

                // The pending grid lists oldest first by timestamp, so MO1002 leads rather than
                // MO1001. Take(3) leaves out the live MO1004, which may already have arrived.
                Assert.Equal(new[] { "MO1002", "MO1001", "MO1003" }, window.Column(Pending, "PendingOrderId").Take(3));
                Assert.Equal(new[] { "MO0999", "MO0998" }, window.Column(Completed, "CompletedOrderId"));
                Assert.Equal(("Sell", "SIZE", "0.006"), (window.Cell(Pending, "MO1002", "Direction"), window.Cell(Pending, "MO1002", "BreachType"),
                    window.Cell(Pending, "MO1002", "LastTradedPricePercentage")));
                // Only the time of day comes from the data file, with today's date. The cell is
                // reparsed so the check does not depend on the grid's display format.
                Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " 08:15:03",
                    DateTimeOffset.Parse(window.Cell(Pending, "MO1002", "Timestamp")).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
            }
        }

        [Fact]
        public void ALiveOrderJoinsThePendingGridAndTheWindowFlashes()
        {
            using (var window = new Window(() => new ManualOrdersView()))
            {
                window.WaitForRows(Pending, "PendingOrderId", "MO1004");
                // The live order ends up last in the pending grid.
                Assert.Equal("MO1004", window.Column(Pending, "PendingOrderId").Last());
                // Flashing shows as the title changing away from "Manual Orders".
                WaitUntil(() => window.Ui(() => window.View.Text) != "Manual Orders", () => "the window to flash");
            }
        }

        [Fact]
        public void AcceptMovesTheOrderToTheCompletedGrid()
        {
            using (var window = new Window(() => new ManualOrdersView()))
            {
                window.WaitForRows(Pending, "PendingOrderId", "MO1002");
                window.ClickButton(Pending, "MO1002", "Accept", mouseUp: false);

                window.WaitForRows(Completed, "CompletedOrderId", "MO1002");
                Assert.Equal(("Y", UserManager.L2UserName), (window.Cell(Completed, "MO1002", "Approved"), window.Cell(Completed, "MO1002", "ApproverRejector")));
                // Leaving the pending grid is polled separately, since it need not happen at the
                // same moment the completed row appears.
                WaitUntil(() => !window.Column(Pending, "PendingOrderId").Contains("MO1002"), () => "MO1002 to leave the pending grid");
            }
        }

        [Fact]
        public void RejectNeedsAReasonChosenInTheDialog()
        {
            using (var window = new Window(() => new ManualOrdersView()))
            {
                window.WaitForRows(Pending, "PendingOrderId", "MO1001", "MO1003");
                window.WaitForRows(Completed, "CompletedOrderId", "MO0999");
                window.ClickButton(Pending, "MO1001", "Reject", mouseUp: false);
                // Cancel sends nothing even with a reason selected; the dialog offers these three
                // reasons in this order.
                Assert.Equal(new[] { "Price moved", "Size too large", "Client not permitted" }, window.AnswerRejectDialog("Price moved", "Cancel"));
                window.ClickButton(Pending, "MO1001", "Reject", mouseUp: false);
                // OK with no reason chosen also sends nothing, and MO1001 stays pending, as the
                // last asserts confirm.
                window.AnswerRejectDialog(null, "OK");
                window.ClickButton(Pending, "MO1003", "Reject", mouseUp: false);
                window.AnswerRejectDialog("Size too large", "OK");

                window.WaitForRows(Completed, "CompletedOrderId", "MO1003");
                Assert.Equal(("N", "Size too large"), (window.Cell(Completed, "MO1003", "Approved"), window.Cell(Completed, "MO1003", "RejectionReason")));
                // Only MO1003's decision reached the server.
                Assert.Equal(new[] { "MO1003" }, Decisions());
                Assert.Contains("MO1001", window.Column(Pending, "PendingOrderId"));
            }
        }

        [Fact]
        public void TheDevExpressViewLoadsAcceptsAndRejects()
        {
            using (var window = new Window(() => new ManualOrdersViewDex()))
            {
                window.WaitForRows(PendingDex, "PendingOrderId", "MO1001", "MO1002", "MO1003", "MO1004");
                Assert.Equal(new[] { "MO1002", "MO1001", "MO1003", "MO1004" }, window.Column(PendingDex, "PendingOrderId"));
                Assert.Equal(new[] { "MO0999", "MO0998" }, window.Column(CompletedDex, "CompletedOrderId"));
                // Shown reads the formatted text of the cell. The percentage is rendered with two
                // decimals and a % sign, and the timestamp is compared as a day/month/year string
                // in the current culture.
                Assert.Equal(("2.13%", DateTime.Today.ToString("dd/MM/yyyy") + " 07:55:10"),
                    (window.Shown(CompletedDex, "MO0999", "LastTradedPricePercentage"), window.Shown(CompletedDex, "MO0999", "Timestamp")));

                // In the DevExpress view, the click is a mouse release over the centre of the
                // cell.
                window.ClickButton(PendingDex, "MO1002", "Accept", mouseUp: true);
                window.WaitForRows(CompletedDex, "CompletedOrderId", "MO1002");
                window.ClickButton(PendingDex, "MO1003", "Reject", mouseUp: true);
                window.AnswerRejectDialog("Price moved", "OK");
                window.WaitForRows(CompletedDex, "CompletedOrderId", "MO1003");

                Assert.Equal(("Y", "N", "Price moved"), (window.Cell(CompletedDex, "MO1002", "Approved"), window.Cell(CompletedDex, "MO1003", "Approved"),
                    window.Cell(CompletedDex, "MO1003", "RejectionReason")));
                // Polls until exactly the two undecided orders remain, in their original order.
                WaitUntil(() => window.Column(PendingDex, "PendingOrderId").SequenceEqual(new[] { "MO1001", "MO1004" }), () => "the decided orders to leave");
            }
        }

        [Fact]
        public void ClosingTheWindowTellsTheLauncher()
        {
            // Both views go through the same close check.
            foreach (var create in new Func<System.Windows.Forms.Form>[] { () => new ManualOrdersView(), () => new ManualOrdersViewDex() })
            {
                var closed = new List<string>();
                using (var window = new Window(create))
                {
                    var plugin = (IL2DotNetLauncherPlugin)window.View;
                    plugin.PluginClosed += (sender, e) => closed.Add(((IL2DotNetLauncherPlugin)sender).DataID);
                    // Closing on the UI thread fires PluginClosed with the plug-in's DataID before
                    // Window's Dispose joins the thread.
                    window.View.Invoke((System.Windows.Forms.MethodInvoker)window.View.Close);
                }
                // Checked after the window thread has been joined, so one PluginClosed event per
                // view is expected.
                Assert.Equal(new[] { "ManualOrders" }, closed);
            }
        }
    }
}
