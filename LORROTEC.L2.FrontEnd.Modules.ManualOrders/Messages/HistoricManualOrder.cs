/*
 * An immutable manual order that adds three approval fields to the base fields, each kept as the
 * raw string. ManualOrderParser.ParseHistoricManualOrder builds it from a FIX message.
 */
using System;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages
{
    public class HistoricManualOrder : ManualOrder
    {
        private readonly string _approved;
        private readonly string _approverRejector;
        private readonly string _rejectionReason;

        /// <summary>
        /// Passes the first twelve strings and the timestamp to the base constructor in the same
        /// order. The three approval strings are stored as given, with no parsing or null checks.
        /// </summary>
        public HistoricManualOrder(
            string clientOrderId,
            string user,
            string account,
            string isIgUser,
            string symbol,
            string price,
            string size,
            string direction,
            string lastTradedPrice,
            string lastTradedPricePercentage,
            string tolerancePercentage,
            string breachType,
            string approved,
            string approverRejector,
            string rejectionReason,
            DateTimeOffset dateTimeOffset) : base(
                clientOrderId, 
                user, 
                account, 
                isIgUser, 
                symbol, 
                price, 
                size, 
                direction, 
                lastTradedPrice, 
                lastTradedPricePercentage, 
                tolerancePercentage, 
                breachType,
                dateTimeOffset)
        {
            _approved = approved;
            _approverRejector = approverRejector;
            _rejectionReason = rejectionReason;
        }

        public string Approved => _approved;
        public string ApproverRejector => _approverRejector;
        /// <summary>
        /// Empty string, not null, when the message had no OrdRejReason tag, because
        /// ParseHistoricManualOrder substitutes it.
        /// </summary>
        public string RejectionReason => _rejectionReason;
    }
}
