/*
 * Wraps one rejection-reason string, built by ManualOrderParser.ParseRejectionReason from the
 * OrdRejReason tag.
 */
namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages
{
    public class RejectionReason
    {
        private readonly string _rejectReason;

        public RejectionReason(string rejectReason)
        {
            _rejectReason = rejectReason;
        }

        public string RejectReason => _rejectReason;
    }
}
