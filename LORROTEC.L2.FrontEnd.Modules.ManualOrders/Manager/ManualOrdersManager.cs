/*
 * Subscribes to two manual-order message streams and turns their FIX messages into typed events.
 * It also sends UMOSREQ requests and accept/reject messages to the instrument and trading servers.
 * Snapshot responses are routed by message type to one of three trampolines. Each trampoline is a
 * locked queue holding one chained TaskInfo step, and each parsed item is appended by continuing
 * that step and requeuing the result. A null parse result continues into the trampoline's Terminal
 * instead. Live updates share a fourth queue; when that queue is empty, its chain starts from
 * WhenAll over the pending and historic snapshot terminals, so updates run after both of those
 * snapshots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Continuations;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Disposable;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Parser;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Fix;
using L2.GeneralFunctionLibrary.Logger;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager
{
    public class ManualOrdersManager : Component
    {
        /// <summary>
        /// One handler per interest group: InstrumentData and Transactional are only used to send,
        /// while ManualOrdersSnapshot and ManualOrders are only listened to through UpdateEvent.
        /// </summary>
        private readonly InterestHandler _instrumentData     = new InterestHandler(InterestGroup.InstrumentData    );
        private readonly InterestHandler _transactional      = new InterestHandler(InterestGroup.Transactional     );
        private readonly InterestHandler _manualOrdersSnapshot = new InterestHandler(InterestGroup.ManualOrdersSnapshot);    
        private readonly InterestHandler _manualOrders       = new InterestHandler(InterestGroup.ManualOrders      );    

        /// <summary>
        /// Created in InitializeComponent and filled by RegisterComponents, so it must exist before
        /// RegisterComponents runs; disposing it removes the update handlers and disposes the four
        /// interest handlers.
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// Raised once per pending order, whether it came from a UMOSRESP snapshot response or a
        /// UNMO update.
        /// </summary>
        public event EventHandler<PendingManualOrderEventArgs> PendingManualOrder;
        
        protected virtual void OnPendingManualOrder(PendingManualOrderEventArgs e)
        {
            // Reading the delegate into a local before the null check means a subscriber removed
            // on another thread in between cannot leave a null delegate to be invoked.
            EventHandler<PendingManualOrderEventArgs> handler = PendingManualOrder;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Raised by the pending-snapshot trampoline's completion step, which the constructor
        /// builds with a null payload.
        /// </summary>
        public event EventHandler PendingManualOrderComplete;

        protected virtual void OnPendingManualOrderComplete()
        {
            EventHandler handler = PendingManualOrderComplete;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler<HistoricManualOrderEventArgs> HistoricManualOrder;
        
        protected virtual void OnHistoricManualOrder(HistoricManualOrderEventArgs e)
        {
            EventHandler<HistoricManualOrderEventArgs> handler = HistoricManualOrder;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler HistoricManualOrderComplete;

        protected virtual void OnHistoricManualOrderComplete()
        {
            EventHandler handler = HistoricManualOrderComplete;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler<RejectionReasonEventArgs> RejectionReason;

        protected virtual void OnRejectionReason(RejectionReasonEventArgs e)
        {
            EventHandler<RejectionReasonEventArgs> handler = RejectionReason;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler RejectionReasonComplete;

        protected virtual void OnRejectionReasonComplete()
        {
            EventHandler handler = RejectionReasonComplete;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The three snapshot trampolines each get a completion step that raises a Complete event;
        /// the update trampoline starts from TaskInfo.Initial and has no completion event.
        /// </summary>
        private TaskInfoTrampoline<PendingManualOrder> _snapshotPendingManualOrderTrampoline;
        private TaskInfoTrampoline<HistoricManualOrder> _snapshotHistoricManualOrderTrampoline;
        private TaskInfoTrampoline<RejectionReason         > _snapshotRejectionReasonTrampoline;
        private TaskInfoTrampoline<ManualOrder        > _updatesManualOrderTrampoline;
        
        public ManualOrdersManager()
        {
            // The order matters: components must exist before RegisterComponents adds to it, and
            // the trampolines must exist before handlers are attached, since every handler locks a
            // trampoline's Queue.
            InitializeComponent();
            InitializeTrampolines();
            RegisterComponents();
            RegisterEventHandlers();
        }

        private void InitializeTrampolines()
        {
            // The step passed to each snapshot trampoline ignores its argument and only raises the
            // matching Complete event.
            _snapshotPendingManualOrderTrampoline = new TaskInfoTrampoline<PendingManualOrder>(
                TaskInfo.FromAction<PendingManualOrder>(null, e => OnPendingManualOrderComplete()));

            _snapshotHistoricManualOrderTrampoline = new TaskInfoTrampoline<HistoricManualOrder>(
                TaskInfo.FromAction<HistoricManualOrder>(null, e => OnHistoricManualOrderComplete()));

            _snapshotRejectionReasonTrampoline = new TaskInfoTrampoline<RejectionReason>(
                TaskInfo.FromAction<RejectionReason>(null, e => OnRejectionReasonComplete()));

            _updatesManualOrderTrampoline = new TaskInfoTrampoline<ManualOrder>(
                TaskInfo.Initial<ManualOrder>());
        }

        public ManualOrdersManager(IContainer container)
        {
            // The outer container now holds this component, while the inner components container,
            // created next, owns this instance's own resources.
            container.Add(this);
            InitializeComponent();
            InitializeTrampolines();
            RegisterComponents();
            RegisterEventHandlers();
        }

        private void RegisterComponents()
        {
            // Unhandling is registered as a disposable action, so disposing the container detaches
            // both UpdateEvent handlers alongside the interest handlers.
            components.Add(new DisposableActionComponent(UnregisterEventHandlers));
            components.Add(new DisposableComponent      (_instrumentData));
            components.Add(new DisposableComponent      (_transactional  ));
            components.Add(new DisposableComponent      (_manualOrdersSnapshot));
            components.Add(new DisposableComponent      (_manualOrders));
        }

        private void RegisterEventHandlers()
        {
            _manualOrdersSnapshot.UpdateEvent += ManualOrdersSnapshotOnUpdateEvent;
            _manualOrders.UpdateEvent += ManualOrdersOnUpdateEvent;
        }

        private void UnregisterEventHandlers()
        {
            _manualOrdersSnapshot.UpdateEvent -= ManualOrdersSnapshotOnUpdateEvent;
            _manualOrders.UpdateEvent -= ManualOrdersOnUpdateEvent;
        }

        private void ManualOrdersSnapshotOnUpdateEvent(IL2Message l2Message)
        {
            var fixMessage = l2Message as FixMessage;
            if (fixMessage == null) return;

            string messageType;
            if (!fixMessage.TryGet(FixTag.MsgType, out messageType)) return;

            // The message type selects both the parser and the trampoline; any type other than the
            // three listed is ignored.
            if (string.Equals(messageType, "UMOSRESP", StringComparison.InvariantCulture))
            {
                try
                {
                    // Parsing happens outside the lock, so a parse failure never leaves the queue
                    // half-updated.
                    var snapshotPendingManualOrder = ManualOrderParser.ParsePendingManualOrder(fixMessage);
                    // The lock serialises the dequeue–continue–enqueue sequence, so two messages
                    // arriving together cannot both take the same queued step and fork the chain.
                    lock (_snapshotPendingManualOrderTrampoline.Queue)
                    {
                        TaskInfoAction<PendingManualOrder> current = pendingManualOrder => OnPendingManualOrder(new PendingManualOrderEventArgs(pendingManualOrder));
                        // The continuation is a factory: a null parse result yields the
                        // trampoline's Terminal, and any other result yields a step that raises
                        // PendingManualOrder with that order.
                        var continuation = new TaskInfoContinuation<PendingManualOrder>(
                            () => snapshotPendingManualOrder == null ? _snapshotPendingManualOrderTrampoline.Terminal : TaskInfo.FromAction<PendingManualOrder>(snapshotPendingManualOrder, current));
                        // An empty queue, as on the first response, starts a new chain from
                        // TaskInfo.Initial; otherwise the single queued step is taken, leaving the
                        // queue empty until the Enqueue below.
                        var dequeued = _snapshotPendingManualOrderTrampoline.Queue.Count > 0 ? _snapshotPendingManualOrderTrampoline.Queue.Dequeue() : TaskInfo.Initial<PendingManualOrder>();
                        var updated = dequeued.ContinueWith(continuation);
                        // Putting the continued step back keeps exactly one item in the queue, and
                        // the next response continues from it.
                        _snapshotPendingManualOrderTrampoline.Queue.Enqueue(updated);
                    }
                }
                catch (ParsePendingManualOrderException ex)
                {
                    Logger.LogError("Failed to parse pending manual order.", ex);
                }
            }

            else if (string.Equals(messageType, "UMOSRESH", StringComparison.InvariantCulture))
            {
                try
                {
                    var snapshotHistoricManualOrder = ManualOrderParser.ParseHistoricManualOrder(fixMessage);
                    lock (_snapshotHistoricManualOrderTrampoline.Queue)
                    {
                        TaskInfoAction<HistoricManualOrder> current = historicManualOrder => OnHistoricManualOrder(new HistoricManualOrderEventArgs(historicManualOrder));
                        // Same pattern as the pending branch: a null historic order continues into
                        // the historic trampoline's Terminal.
                        var continuation = new TaskInfoContinuation<HistoricManualOrder>(
                            () => snapshotHistoricManualOrder == null ? _snapshotHistoricManualOrderTrampoline.Terminal : TaskInfo.FromAction<HistoricManualOrder>(snapshotHistoricManualOrder, current));
                        var dequeued = _snapshotHistoricManualOrderTrampoline.Queue.Count > 0 ? _snapshotHistoricManualOrderTrampoline.Queue.Dequeue() : TaskInfo.Initial<HistoricManualOrder>();
                        var updated = dequeued.ContinueWith(continuation);
                        _snapshotHistoricManualOrderTrampoline.Queue.Enqueue(updated);
                    }
                }
                catch (ParseHistoricManualOrderException ex)
                {
                    Logger.LogError("Failed to parse historic manual order.", ex);
                }
            }

            else if (string.Equals(messageType, "UMOSRESR", StringComparison.InvariantCulture))
            {
                try
                {
                    var snapshotRejectionReason = ManualOrderParser.ParseRejectionReason(fixMessage);
                    lock (_snapshotRejectionReasonTrampoline.Queue)
                    {
                        TaskInfoAction<RejectionReason> current = rejectionReason => OnRejectionReason(new RejectionReasonEventArgs(rejectionReason));
                        // Rejection reasons are chained the same way, but their Terminal is not
                        // part of the WhenAll that gates live updates.
                        var continuation = new TaskInfoContinuation<RejectionReason>(
                            () => snapshotRejectionReason == null ? _snapshotRejectionReasonTrampoline.Terminal : TaskInfo.FromAction<RejectionReason>(snapshotRejectionReason, current));
                        var dequeued = _snapshotRejectionReasonTrampoline.Queue.Count > 0 ? _snapshotRejectionReasonTrampoline.Queue.Dequeue() : TaskInfo.Initial<RejectionReason>();
                        var updated = dequeued.ContinueWith(continuation);
                        _snapshotRejectionReasonTrampoline.Queue.Enqueue(updated);
                    }
                }
                catch (ParseRejectionReasonException ex)
                {
                    Logger.LogError("Failed to parse manual order rejection reason.", ex);
                }
            }
        }
        
        private void ManualOrdersOnUpdateEvent(IL2Message l2Message)
        {
            var fixMessage = l2Message as FixMessage;
            if (fixMessage == null) return;

            string messageType;
            if (!fixMessage.TryGet(FixTag.MsgType, out messageType)) return;

            if (string.Equals(messageType, "UNMO", StringComparison.InvariantCulture))
            {
                try
                {
                    // UNMO updates are parsed as pending orders and raise PendingManualOrder; they
                    // never reach a Terminal, so they raise no Complete event.
                    var updatePendingManualOrder = ManualOrderParser.ParsePendingManualOrder(fixMessage);
                    // Both update types share one queue and one lock, so UNMO and UMOS events run
                    // in arrival order relative to each other.
                    lock (_updatesManualOrderTrampoline.Queue)
                    {
                        TaskInfoAction<PendingManualOrder> current = pendingManualOrder => OnPendingManualOrder(new PendingManualOrderEventArgs(pendingManualOrder));
                        var continuation = new TaskInfoContinuation<PendingManualOrder>(
                            () => TaskInfo.FromAction<PendingManualOrder>(updatePendingManualOrder, current));
                        // The first update continues from WhenAll over the pending and historic
                        // snapshot terminals, so it is ordered after both snapshot chains reach
                        // their Terminal; later updates continue from the previously queued
                        // update.
                        var dequeued = _updatesManualOrderTrampoline.Queue.Count > 0 ? _updatesManualOrderTrampoline.Queue.Dequeue() : TaskInfo.WhenAll<PendingManualOrder>(new ITaskInfo[] { _snapshotPendingManualOrderTrampoline.Terminal, _snapshotHistoricManualOrderTrampoline.Terminal });
                        var updated = dequeued.ContinueWith(continuation);
                        _updatesManualOrderTrampoline.Queue.Enqueue(updated);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("Failed to parse new manual order.", ex);
                }
            }

            else if (string.Equals(messageType, "UMOS", StringComparison.InvariantCulture))
            {
                try
                {
                    // UMOS updates are parsed as historic orders and raise HistoricManualOrder.
                    var updateHistoricManualOrder = ManualOrderParser.ParseHistoricManualOrder(fixMessage);
                    lock (_updatesManualOrderTrampoline.Queue)
                    {
                        TaskInfoAction<HistoricManualOrder> current = historicManualOrder => OnHistoricManualOrder(new HistoricManualOrderEventArgs(historicManualOrder));
                        var continuation = new TaskInfoContinuation<HistoricManualOrder>(
                            () => TaskInfo.FromAction<HistoricManualOrder>(updateHistoricManualOrder, current));
                        var dequeued = _updatesManualOrderTrampoline.Queue.Count > 0 ? _updatesManualOrderTrampoline.Queue.Dequeue() : TaskInfo.WhenAll<HistoricManualOrder>(new ITaskInfo[] { _snapshotPendingManualOrderTrampoline.Terminal, _snapshotHistoricManualOrderTrampoline.Terminal });
                        var updated = dequeued.ContinueWith(continuation);
                        _updatesManualOrderTrampoline.Queue.Enqueue(updated);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("Failed to parse manual order status.", ex);
                }
            }
        }

        public void GetManualOrders()
        {
            var l2Message = new FixMessage();
            // The request is sent through the instrument-data interest to the instrument server.
            l2Message.Set(FixTag.MsgType, "UMOSREQ");
            l2Message.Set(FixTag.SenderCompID, UserManager.L2UserName);
            // ReportedTime carries the local date as an eight-digit year-month-day string,
            // formatted with the invariant culture so the digits do not depend on regional
            // settings.
            l2Message.Set(FixTag.ReportedTime, DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            _instrumentData.SendMessage(l2Message, UserManager.InstrumentServerName, 0);
        }

        public void AcceptManualOrder(string orderId)
        {
            var l2Message = new FixMessage();
            // Accept and reject both use UARMO and differ only in ForwardCheck, which is "Y" here,
            // and in the OrdRejReason sent with a rejection.
            l2Message.Set(FixTag.MsgType, "UARMO");
            l2Message.Set(FixTag.SenderCompID, UserManager.L2UserName);
            l2Message.Set(FixTag.ClOrdID, orderId);
            l2Message.Set(FixTag.ForwardCheck, "Y");
            _transactional.SendMessage(l2Message, UserManager.TradingServerName, 0);
        }

        public void RejectManualOrder(string orderId, string rejectionReason)
        {
            var l2Message = new FixMessage();
            l2Message.Set(FixTag.MsgType, "UARMO");
            l2Message.Set(FixTag.SenderCompID, UserManager.L2UserName);
            l2Message.Set(FixTag.ClOrdID, orderId);
            // "N" marks the order as rejected, and rejectionReason is sent unchanged in
            // OrdRejReason.
            l2Message.Set(FixTag.ForwardCheck, "N");
            l2Message.Set(FixTag.OrdRejReason, rejectionReason);
            _transactional.SendMessage(l2Message, UserManager.TradingServerName, 0);
        }

        protected override void Dispose(Boolean disposing)
        {
            // Only the explicit dispose path releases the inner container; the finalizer path
            // (disposing false) only calls the base.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from both constructors before anything is added to components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
