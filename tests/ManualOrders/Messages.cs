using System;
using System.Diagnostics;
using System.Threading;
using L2.GeneralFunctionLibrary.Fix;
using Xunit;

namespace LORROTEC.L2.FrontEnd.Tests.ManualOrders
{
    /// <summary>
    /// FIX messages as the L2 order servers send them, and waiting for what arrives on worker
    /// threads.
    /// </summary>
    internal static class Messages
    {
        public static FixMessage Fix(params (FixTag Tag, string Value)[] tags)
        {
            var message = new FixMessage();
            // Tags are set in the order given.
            foreach (var (tag, value) in tags) message.Set(tag, value);
            return message;
        }

        public static FixMessage Order(string msgType, string id, string date = "20261201", string time = "09:30:00.000",
            string approved = null, string reason = null)
        {
            var message = Fix((FixTag.MsgType, msgType), (FixTag.ClOrdID, id), (FixTag.IGClOrdId, "client7"), (FixTag.Account, "ACC1"),
                (FixTag.IGUser, "Y"), (FixTag.Symbol, "VOD.L"), (FixTag.Price, "72.5"), (FixTag.OrderQty, "1000"), (FixTag.Side, "1"),
                (FixTag.LastTradedPrice, "70"), (FixTag.LastTradedPricePercentage, "0.0357"), (FixTag.CustomTolerancePercentage, "0.02"),
                (FixTag.CustomBreachType, "PRICE"), (FixTag.CustomFieldDate, date), (FixTag.CustomFieldTime, time));
            // The decision and its approver are set together; a historic order without them fails
            // to parse (see ParserTests).
            if (approved != null)
            {
                message.Set(FixTag.CustomApproved, approved);
                message.Set(FixTag.CustomApproverRejector, "dealer9");
            }
            if (reason != null) message.Set(FixTag.OrdRejReason, reason);
            return message;
        }

        /// <summary>
        /// A LastFragment of Y with no order tags closes a snapshot part, and the parsers return
        /// null for it.
        /// </summary>
        public static FixMessage Last(string msgType) => Fix((FixTag.MsgType, msgType), (FixTag.LastFragment, "Y"));

        /// <summary>
        /// A missing tag gives null, so a tuple of Get results can be compared directly.
        /// </summary>
        public static string Get(FixMessage message, FixTag tag) => message.TryGet(tag, out var value) ? value : null;

        /// <summary>
        /// Mono's thread pool starts the manager's chained waits slowly: wait, don't sleep.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, Func<string> what, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms. The description is built only when the timeout fails the assert,
            // so it shows the state at that moment.
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what());
                Thread.Sleep(20);
            }
        }
    }
}
