/*
 * Drives ManualOrdersManager and ManualOrdersController through InterestHandler. The constructor
 * swaps InterestHandler.Server for a lambda that records each outgoing FIX message with its target
 * server, and Dispose puts the saved delegate back. Server answers are simulated by publishing FIX
 * messages to the ManualOrdersSnapshot and ManualOrders interest groups. Their effects surface on
 * worker threads, so tests collect events in ConcurrentQueues and poll with WaitUntil. The
 * UMOSRESP, UMOSRESH and UMOSRESR types carry pending orders, historic orders and rejection
 * reasons, and a LastFragment message closes each part of the snapshot.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Fix;
using Xunit;
using static LORROTEC.L2.FrontEnd.Tests.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Tests.ManualOrders
{
    /// <summary>
    /// The manager and the controller through the stand-in InterestHandler: what they send is
    /// captured, and the servers' answers are published to the interest groups.
    /// </summary>
    public class ManagerAndControllerTests : IDisposable
    {
        /// <summary>
        /// Every recorded send in order, with the server name it was addressed to.
        /// </summary>
        private readonly List<(FixMessage Message, string Server)> _sent = new List<(FixMessage, string)>();
        /// <summary>
        /// The Server delegate in place before this test; Dispose restores it.
        /// </summary>
        private readonly Action<IL2Message, string> _server;

        public ManagerAndControllerTests()
        {
            _server = InterestHandler.Server;
            InterestHandler.Server = (message, server) => { lock (_sent) _sent.Add(((FixMessage)message, server)); };
        }

        public void Dispose() => InterestHandler.Server = _server;

        [Fact]
        public void SnapshotEventsComeInArrivalOrderThenComplete()
        {
            using (var manager = new ManualOrdersManager())
            {
                var events = new ConcurrentQueue<string>();
                manager.PendingManualOrder += (s, e) => events.Enqueue("pending " + e.PendingManualOrder.ClientOrderId);
                manager.PendingManualOrderComplete += (s, e) => events.Enqueue("pending complete");
                manager.RejectionReason += (s, e) => events.Enqueue("reason " + e.Rejection.RejectReason);
                manager.RejectionReasonComplete += (s, e) => events.Enqueue("reasons complete");

                // GetManualOrders sends exactly one request. The test checks its type, its sender,
                // its reported date as today in yyyyMMdd (invariant culture), and that it goes to
                // the instrument server.
                manager.GetManualOrders();
                var request = _sent.Single();
                Assert.Equal(("UMOSREQ", UserManager.L2UserName, DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture), UserManager.InstrumentServerName),
                    (Get(request.Message, FixTag.MsgType), Get(request.Message, FixTag.SenderCompID), Get(request.Message, FixTag.ReportedTime), request.Server));

                // Three pending orders, then the fragment closing the pending part. One reason
                // follows, with its own closing fragment.
                foreach (var id in new[] { "MO1", "MO2", "MO3" }) InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Order("UMOSRESP", id));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESP"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Fix((FixTag.MsgType, "UMOSRESR"), (FixTag.OrdRejReason, "Stale price")));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESR"));

                // Six events are expected: three pending orders, pending complete, one reason and
                // reasons complete. The pending and reason streams may interleave, so each is
                // filtered out and checked in order on its own.
                WaitUntil(() => events.Count == 6, () => "the snapshot's events: " + string.Join(", ", events));
                var pending = events.Where(e => e.StartsWith("pending")).ToArray();
                Assert.Equal(new[] { "pending MO1", "pending MO2", "pending MO3", "pending complete" }, pending);
                Assert.Equal(new[] { "reason Stale price", "reasons complete" }, events.Where(e => e.StartsWith("reason")).ToArray());
            }
        }

        [Fact]
        public void LiveUpdatesWaitForThePendingAndHistoricSnapshots()
        {
            using (var manager = new ManualOrdersManager())
            {
                var events = new ConcurrentQueue<string>();
                manager.PendingManualOrder += (s, e) => events.Enqueue("pending " + e.PendingManualOrder.ClientOrderId);
                manager.HistoricManualOrder += (s, e) => events.Enqueue("historic " + e.HistoricManualOrder.ClientOrderId);

                // A live new order and a live approved status update arrive before any snapshot.
                // The manager holds them until both the pending and historic snapshots are
                // complete.
                InterestHandler.Publish(InterestGroup.ManualOrders, Order("UNMO", "MO9"));
                InterestHandler.Publish(InterestGroup.ManualOrders, Order("UMOS", "MO8", approved: "Y"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Order("UMOSRESP", "MO1"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESP"));
                WaitUntil(() => events.Count == 1, () => "the pending snapshot: " + string.Join(", ", events));
                // The pause gives any held update time to leak through. The following assert then
                // shows the updates are still held after the pending snapshot alone.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(new[] { "pending MO1" }, events.ToArray());

                // Closing the historic snapshot, which contains no orders, releases the held
                // updates in arrival order. The new order comes out as pending and the approved
                // update as historic.
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESH"));
                WaitUntil(() => events.Count == 3, () => "the live updates: " + string.Join(", ", events));
                Assert.Equal(new[] { "pending MO1", "pending MO9", "historic MO8" }, events.ToArray());
            }
        }

        [Fact]
        public void AcceptAndRejectSendTheDecision()
        {
            using (var manager = new ManualOrdersManager())
            {
                // Each decision sends one UARMO to the trading server, with ForwardCheck Y or N.
                // Accept sets no OrdRejReason, so Get returns null and the interpolation renders
                // "MO1 Y " with an empty tail.
                manager.AcceptManualOrder("MO1");
                manager.RejectManualOrder("MO2", "Too large");

                Assert.All(_sent, s => Assert.Equal(("UARMO", UserManager.L2UserName, UserManager.TradingServerName),
                    (Get(s.Message, FixTag.MsgType), Get(s.Message, FixTag.SenderCompID), s.Server)));
                Assert.Equal(new[] { "MO1 Y ", "MO2 N Too large" },
                    _sent.Select(s => $"{Get(s.Message, FixTag.ClOrdID)} {Get(s.Message, FixTag.ForwardCheck)} {Get(s.Message, FixTag.OrdRejReason)}"));
            }
        }

        [Fact]
        public void ControllerClosesAPendingOrderByItsHistoricTwinAndIgnoresDuplicates()
        {
            using (var controller = new ManualOrdersController())
            {
                var events = new ConcurrentQueue<string>();
                controller.PendingManualOrderChanged += (s, e) => events.Enqueue($"pending {e.Action} {e.PendingManualOrder.ClientOrderId}");
                controller.HistoricManualOrderChanged += (s, e) => events.Enqueue($"historic {e.Action} {e.HistoricManualOrder.ClientOrderId}");

                // MO1 is published twice but added once, so only two pending Added events appear.
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Order("UMOSRESP", "MO1"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Order("UMOSRESP", "MO1"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Order("UMOSRESP", "MO2"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESP"));
                WaitUntil(() => events.Count == 2, () => "the pending orders: " + string.Join(", ", events));
                // A rejected historic MO1 is added to the historic side first, and then the
                // pending MO1 is removed.
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Order("UMOSRESH", "MO1", approved: "N", reason: "Too large"));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESH"));
                // Rejection reasons raise no change event, so the wait below also polls
                // GetRejectionReasons until both have arrived in order.
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Fix((FixTag.MsgType, "UMOSRESR"), (FixTag.OrdRejReason, "Too large")));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Fix((FixTag.MsgType, "UMOSRESR"), (FixTag.OrdRejReason, "Stale price")));
                InterestHandler.Publish(InterestGroup.ManualOrdersSnapshot, Last("UMOSRESR"));

                WaitUntil(() => events.Count == 4 && controller.GetRejectionReasons().Count == 2, () => "the controller's changes: " + string.Join(", ", events));
                Assert.Equal(new[] { "pending Added MO1", "pending Added MO2", "historic Added MO1", "pending Removed MO1" }, events.ToArray());
                Assert.Equal(new[] { "Too large", "Stale price" }, controller.GetRejectionReasons().Select(r => r.RejectReason));
            }
        }
    }
}
