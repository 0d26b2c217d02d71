/*
 * Keeps a local view of manual orders fed by a ManualOrdersManager. Pending and historic orders
 * arrive through the manager's events and are stored in dictionaries keyed by client order id.
 * Each addition or removal is re-raised as a PendingManualOrderChanged or
 * HistoricManualOrderChanged event. A historic order whose id matches a stored pending order moves
 * that order out of the pending set. The public methods only forward fetch, accept and reject
 * requests to the manager, and their results come back later through the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Disposable;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;
using L2.GeneralFunctionLibrary.Logger;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    public class ManualOrdersController : Component
    {
        private IContainer components;
        /// <summary>
        /// Created and added to components in InitializeComponent; every handler below depends on
        /// its events.
        /// </summary>
        private ManualOrdersManager manualOrdersManager;

        public event EventHandler<PendingManualOrderChangedEventArgs> PendingManualOrderChanged;

        protected virtual void OnPendingManualOrderChanged(PendingManualOrderChangedEventArgs e)
        {
            // Copies the delegate to a local before the null check, so a subscriber removed in
            // between cannot cause a null invocation.
            EventHandler<PendingManualOrderChangedEventArgs> handler = PendingManualOrderChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<HistoricManualOrderChangedEventArgs> HistoricManualOrderChanged;

        protected virtual void OnHistoricManualOrderChanged(HistoricManualOrderChangedEventArgs e)
        {
            EventHandler<HistoricManualOrderChangedEventArgs> handler = HistoricManualOrderChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Filled only by ManualOrdersManagerOnRejectionReason, and nothing in this class clears
        /// it, so each fetch that reports reasons appends them again.
        /// </summary>
        private readonly List<RejectionReason> _rejectionReasons = new List<RejectionReason>();

        /// <summary>
        /// Keyed by ClientOrderId; an entry stays until a historic order with the same id arrives.
        /// </summary>
        private readonly Dictionary<string, PendingManualOrder> _pendingManualOrders =
            new Dictionary<string, PendingManualOrder>();

        /// <summary>
        /// Keyed by ClientOrderId; entries are only added here, never removed.
        /// </summary>
        private readonly Dictionary<string, HistoricManualOrder> _historicManualOrders =
            new Dictionary<string, HistoricManualOrder>();

        public ManualOrdersController()
        {
            // InitializeComponent must run first, because it creates components and
            // manualOrdersManager, which the next two calls dereference.
            InitializeComponent();

            RegisterComponents();

            RegisterEventHandlers();
        }

        public ManualOrdersController(IContainer container)
        {
            // Lets the outer container dispose this controller together with its other components.
            container.Add(this);

            InitializeComponent();

            RegisterComponents();

            RegisterEventHandlers();
        }

        private void RegisterComponents()
        {
            // Puts UnregisterEventHandlers, wrapped in a DisposableActionComponent, into the same
            // container as the manager, so components.Dispose() in Dispose reaches it too.
            components.Add(new DisposableActionComponent(UnregisterEventHandlers));
        }

        private void RegisterEventHandlers()
        {
            manualOrdersManager.PendingManualOrder += ManualOrdersManagerOnPendingManualOrder;
            manualOrdersManager.PendingManualOrderComplete += ManualOrdersManagerOnPendingManualOrderComplete;
            manualOrdersManager.HistoricManualOrder += ManualOrdersManagerOnHistoricManualOrder;
            manualOrdersManager.HistoricManualOrderComplete += ManualOrdersManagerOnHistoricManualOrderComplete;
            manualOrdersManager.RejectionReason += ManualOrdersManagerOnRejectionReason;
            manualOrdersManager.RejectionReasonComplete += ManualOrdersManagerOnRejectionReasonComplete;
        }

        private void UnregisterEventHandlers()
        {
            manualOrdersManager.PendingManualOrder -= ManualOrdersManagerOnPendingManualOrder;
            manualOrdersManager.PendingManualOrderComplete -= ManualOrdersManagerOnPendingManualOrderComplete;
            manualOrdersManager.HistoricManualOrder -= ManualOrdersManagerOnHistoricManualOrder;
            manualOrdersManager.HistoricManualOrderComplete -= ManualOrdersManagerOnHistoricManualOrderComplete;
            manualOrdersManager.RejectionReason -= ManualOrdersManagerOnRejectionReason;
            manualOrdersManager.RejectionReasonComplete -= ManualOrdersManagerOnRejectionReasonComplete;
        }

        private void ManualOrdersManagerOnPendingManualOrder(object sender, PendingManualOrderEventArgs args)
        {
            try
            {
                // A repeated ClientOrderId goes to the first catch, so the stored order is kept,
                // the new one is dropped and no event is raised.
                if (_pendingManualOrders.ContainsKey(args.PendingManualOrder.ClientOrderId))
                {
                    throw new InvalidOperationException();
                }

                _pendingManualOrders.Add(args.PendingManualOrder.ClientOrderId, args.PendingManualOrder);

                // Raised after storing, so an exception thrown by a subscriber is caught below and
                // logged while the order stays stored.
                OnPendingManualOrderChanged(new PendingManualOrderChangedEventArgs(args.PendingManualOrder,
                        ManualOrderChangedAction.Added));
            }
            catch (InvalidOperationException ex)
            {
                Logger.LogError("Failed to add a pending manual order due to a pre-existing pending manual order with the same client order id.",
                    ex);
            }
            catch (Exception ex)
            {
                // Covers other failures, such as a null order or a null ClientOrderId, which the
                // dictionary lookup rejects.
                Logger.LogError("Failed to process a pending manual order.", ex);
            }
        }

        private void ManualOrdersManagerOnPendingManualOrderComplete(object sender, EventArgs args)
        {
        }

        private void ManualOrdersManagerOnHistoricManualOrder(object sender, HistoricManualOrderEventArgs args)
        {
            try
            {
                // On a duplicate historic id the method stops here, so a matching pending order is
                // also left in place.
                if (_historicManualOrders.ContainsKey(args.HistoricManualOrder.ClientOrderId))
                {
                    throw new InvalidOperationException();
                }

                _historicManualOrders.Add(args.HistoricManualOrder.ClientOrderId, args.HistoricManualOrder);

                OnHistoricManualOrderChanged(new HistoricManualOrderChangedEventArgs(args.HistoricManualOrder,
                        ManualOrderChangedAction.Added));

                // Example: pending holds id A; historic A arrives and is stored, then A is removed
                // from pending and a Removed event carries the old pending object, after the
                // historic Added event.
                if (!_pendingManualOrders.ContainsKey(args.HistoricManualOrder.ClientOrderId)) return;

                PendingManualOrder pendingManualOrder = _pendingManualOrders[args.HistoricManualOrder.ClientOrderId];
                _pendingManualOrders.Remove(pendingManualOrder.ClientOrderId);

                OnPendingManualOrderChanged(new PendingManualOrderChangedEventArgs(
                        pendingManualOrder, ManualOrderChangedAction.Removed));
            }
            catch (InvalidOperationException ex)
            {
                Logger.LogError("Failed to add a historic manual order due to a pre-existing historic manual order with the same client order id.", ex);
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to process a historic manual order.", ex);
            }
        }

        private void ManualOrdersManagerOnHistoricManualOrderComplete(object sender, EventArgs args)
        {
        }

        private void ManualOrdersManagerOnRejectionReason(object sender, RejectionReasonEventArgs args)
        {
            try
            {
                _rejectionReasons.Add(args.Rejection);
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to add manual order rejection reason.", ex);
            }
        }

        private void ManualOrdersManagerOnRejectionReasonComplete(object sender, EventArgs args)
        {
        }

        public void GetManualOrders()
        {
            // Results reach this class only through the manager's events handled above, not as a
            // return value.
            manualOrdersManager.GetManualOrders();
        }

        public void Accept(string pendingOrderId)
        {
            // Forwards the id without checking _pendingManualOrders; the local view changes only
            // when the manager later reports a historic order.
            manualOrdersManager.AcceptManualOrder(pendingOrderId);
        }

        public void Reject(string pendingOrderId, string rejectionReason)
        {
            manualOrdersManager.RejectManualOrder(pendingOrderId, rejectionReason);
        }

        public List<RejectionReason> GetRejectionReasons()
        {
            // Returns the internal list itself, so callers see later additions and any change they
            // make alters this controller's list.
            return _rejectionReasons;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the manager and the unregistering component together.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.manualOrdersManager = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager.ManualOrdersManager(this.components);
        }
    }
}
