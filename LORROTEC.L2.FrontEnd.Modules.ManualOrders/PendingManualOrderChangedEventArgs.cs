/*
 * Event data that pairs a PendingManualOrder with a ManualOrderChangedAction value. Both are set
 * together in the constructor and only read afterwards.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    public class PendingManualOrderChangedEventArgs : EventArgs
    {
        private readonly PendingManualOrder _pendingManualOrder;
        /// <summary>
        /// Both fields are readonly, so the order and its action cannot be changed separately after
        /// construction.
        /// </summary>
        private readonly ManualOrderChangedAction _action;

        public PendingManualOrderChangedEventArgs(PendingManualOrder pendingManualOrder, ManualOrderChangedAction action)
        {
            _pendingManualOrder = pendingManualOrder;
            _action = action;
        }

        public PendingManualOrder PendingManualOrder
        {
            get { return _pendingManualOrder; }
        }

        public ManualOrderChangedAction Action
        {
            get { return _action; }
        }
    }
}
