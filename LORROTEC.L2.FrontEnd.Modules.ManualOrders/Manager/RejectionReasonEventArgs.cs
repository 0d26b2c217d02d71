/*
 * Wraps one RejectionReason as an EventArgs payload, set once in the constructor and read through
 * the Rejection property.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager
{
    public class RejectionReasonEventArgs : EventArgs
    {
        private readonly RejectionReason _rejection;

        public RejectionReasonEventArgs(RejectionReason rejection)
        {
            // The argument is stored as given, without validation.
            _rejection = rejection;
        }

        public RejectionReason Rejection
        {
            get { return _rejection; }
        }
    }
}
