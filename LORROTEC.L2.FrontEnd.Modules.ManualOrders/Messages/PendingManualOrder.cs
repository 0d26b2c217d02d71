/*
 * A manual order that adds nothing to the base class, so only its type sets it apart from a
 * HistoricManualOrder. ParsePendingManualOrder builds one from each snapshot message other than
 * the closing last-fragment entry.
 */
using System;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages
{
    public class PendingManualOrder : ManualOrder
    {
        /// <summary>
        /// Forwards all thirteen arguments unchanged, and in the same order, to the ManualOrder
        /// constructor.
        /// </summary>
        public PendingManualOrder(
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
        }
    }
}
