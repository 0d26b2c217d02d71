/*
 * Wraps one PendingManualOrder as an EventArgs payload. The value is set at construction and
 * exposed read-only through a property.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager
{
    public class PendingManualOrderEventArgs : EventArgs
    {
        private readonly PendingManualOrder _pendingManualOrder;

        public PendingManualOrderEventArgs(PendingManualOrder pendingManualOrder)
        {
            // The argument is stored unchecked, and because the field is readonly it cannot be
            // replaced after construction.
            _pendingManualOrder = pendingManualOrder;
        }

        public PendingManualOrder PendingManualOrder
        {
            get { return _pendingManualOrder; }
        }
    }
}
