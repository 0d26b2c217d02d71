/*
 * Calls ManualOrderParser directly on messages built with the Messages helpers. Pending orders
 * keep their tags as raw strings, and closing fragments parse to null. Historic orders require a
 * decision, and a missing required tag raises the parser's own exception type. The date and time
 * tags are combined into a single timestamp, and an unreadable date falls back to the current
 * time.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Parser;
using L2.GeneralFunctionLibrary.Fix;
using Xunit;
using static LORROTEC.L2.FrontEnd.Tests.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Tests.ManualOrders
{
    public class ParserTests
    {
        [Fact]
        public void PendingOrderKeepsTheRawTagsAndTheClosingFragmentIsNull()
        {
            // Fields keep the tag strings unchanged: Price stays "72.5" and Side stays "1", with
            // no conversion.
            var order = ManualOrderParser.ParsePendingManualOrder(Order("UMOSRESP", "MO1"));
            Assert.Equal(("MO1", "client7", "ACC1", "VOD.L", "72.5", "1000", "1", "0.0357", "PRICE"),
                (order.ClientOrderId, order.User, order.Account, order.Symbol, order.Price, order.Size, order.Direction,
                    order.LastTradedPricePercentage, order.BreachType));
            Assert.Null(ManualOrderParser.ParsePendingManualOrder(Last("UMOSRESP")));

            // Only an upper-case Y marks the closing fragment; with a lower-case y, the message
            // still parses as an order.
            var lowerCase = Order("UMOSRESP", "MO2");
            lowerCase.Set(FixTag.LastFragment, "y");
            Assert.NotNull(ManualOrderParser.ParsePendingManualOrder(lowerCase));
        }

        [Fact]
        public void HistoricOrderNeedsTheDecisionAndDefaultsTheReason()
        {
            // An approved order has no OrdRejReason tag, and RejectionReason comes back as an
            // empty string rather than null.
            var approved = ManualOrderParser.ParseHistoricManualOrder(Order("UMOSRESH", "MO1", approved: "Y"));
            Assert.Equal(("Y", "dealer9", string.Empty), (approved.Approved, approved.ApproverRejector, approved.RejectionReason));
            Assert.Equal("Too large", ManualOrderParser.ParseHistoricManualOrder(Order("UMOSRESH", "MO2", approved: "N", reason: "Too large")).RejectionReason);
            Assert.Null(ManualOrderParser.ParseHistoricManualOrder(Last("UMOSRESH")));
            // Without CustomApproved, the historic parser throws instead of returning null.
            Assert.Throws<ParseHistoricManualOrderException>(() => ManualOrderParser.ParseHistoricManualOrder(Order("UMOSRESH", "MO3")));
        }

        [Fact]
        public void AMissingRequiredTagFails()
        {
            // The identifying tags are present but Symbol is missing, which is enough for the
            // parse to fail.
            var noSymbol = Fix((FixTag.MsgType, "UMOSRESP"), (FixTag.ClOrdID, "MO1"), (FixTag.IGClOrdId, "c"), (FixTag.Account, "A"), (FixTag.IGUser, "Y"));
            Assert.Throws<ParsePendingManualOrderException>(() => ManualOrderParser.ParsePendingManualOrder(noSymbol));
            Assert.Throws<ParseRejectionReasonException>(() => ManualOrderParser.ParseRejectionReason(Fix((FixTag.MsgType, "UMOSRESR"))));
            Assert.Equal("Stale price", ManualOrderParser.ParseRejectionReason(Fix((FixTag.MsgType, "UMOSRESR"), (FixTag.OrdRejReason, "Stale price"))).RejectReason);
        }

        /// <summary>
        /// The date can stand alone, end in a hyphen before a separate time, or carry the time
        /// itself alongside an empty time tag. A time without a fraction gives zero milliseconds.
        /// </summary>
        [Theory]
        [InlineData("20261203", "14:05:06.123", 123)]
        [InlineData("20261203-", "14:05:06.123", 123)]
        [InlineData("20261203-", "14:05:06", 0)]
        [InlineData("20261203140506.123", "", 123)]
        public void DateAndTimeAreReadInTheirFormats(string date, string time, int milliseconds)
        {
            var timestamp = ManualOrderParser.ParsePendingManualOrder(Order("UMOSRESP", "MO1", date, time)).Timestamp;
            Assert.Equal(new DateTime(2026, 12, 3), timestamp.Date);
            Assert.Equal(new TimeSpan(0, 14, 5, 6, milliseconds), timestamp.TimeOfDay);
        }

        [Fact]
        public void AnUnreadableDateBecomesNow()
        {
            // An unreadable date with an empty time gives the current time, accepted within a
            // second either side.
            var before = DateTimeOffset.Now.AddSeconds(-1);
            var timestamp = ManualOrderParser.ParsePendingManualOrder(Order("UMOSRESP", "MO1", "not a date", "")).Timestamp;
            Assert.InRange(timestamp, before, DateTimeOffset.Now.AddSeconds(1));
        }
    }
}
