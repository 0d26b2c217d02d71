/*
 * Turns FIX snapshot messages into pending orders, historic orders or rejection reasons. Each
 * public method first returns null for the entry flagged as the last fragment, so callers must
 * skip nulls. It then reads its tags in a fixed order and throws a message-less exception at the
 * first required tag that is missing. Every value except the timestamp is passed on as the raw tag
 * string. The date and time tags are joined and read by ParseDateTimeOffset, which never throws
 * and falls back to the current time.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;
using L2.GeneralFunctionLibrary.Fix;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Parser
{
    internal static class ManualOrderParser
    {
        /// <summary>
        /// True only when LastFragment is present and equals exactly "Y" with an ordinal,
        /// case-sensitive comparison. A missing tag, "y" or "N" all give false, so the message is
        /// parsed normally.
        /// </summary>
        private static bool IsLastSnapshotEntry(FixMessage fixMessage)
        {
            if (fixMessage.TryGet(FixTag.LastFragment, out string lastFragment))
                return (string.Equals(lastFragment, "Y", StringComparison.InvariantCulture));

            return false;
        }

        /// <summary>
        /// Joins date and time with no separator, then tries four exact layouts in order before a
        /// general culture-dependent parse. For example, an eight-digit date followed by "HH:mm:ss"
        /// gives "yyyyMMddHH:mm:ss". That matches none of the four exact layouts (the fourth needs
        /// ".fff"), so it reaches TryParse.
        /// </summary>
        private static DateTimeOffset ParseDateTimeOffset(string date, string time)
        {
            var datetime = date + time;

            // Concatenating two nulls yields an empty string, so both values missing or empty land
            // here.
            if (String.IsNullOrEmpty(datetime))
                return DateTimeOffset.Now.ToLocalTime();

            // The null provider means the current culture. None of the exact layouts carries an
            // offset, so a match takes the local offset and ToLocalTime leaves it as is.
            if (DateTimeOffset.TryParseExact(datetime, "yyyyMMddHHmmss.fff", null, System.Globalization.DateTimeStyles.None, out var dateTimeOffset))
                return dateTimeOffset.ToLocalTime();
            if (DateTimeOffset.TryParseExact(datetime, "yyyyMMdd-HH:mm:ss.fff", null, System.Globalization.DateTimeStyles.None, out dateTimeOffset))
                return dateTimeOffset.ToLocalTime();
            if (DateTimeOffset.TryParseExact(datetime, "yyyyMMdd-HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out dateTimeOffset))
                return dateTimeOffset.ToLocalTime();
            if (DateTimeOffset.TryParseExact(datetime, "yyyyMMddHH:mm:ss.fff", null, System.Globalization.DateTimeStyles.None, out dateTimeOffset))
                return dateTimeOffset.ToLocalTime();

            // Text the general parse reads with an explicit offset is converted by the final
            // ToLocalTime. Unreadable text becomes the current time rather than an error, so a
            // malformed timestamp cannot be told apart from a fresh one.
            if (!DateTimeOffset.TryParse(datetime, out dateTimeOffset))
                return DateTimeOffset.Now.ToLocalTime();
            
            return dateTimeOffset.ToLocalTime();
        }

        /// <summary>
        /// Returns null for the closing snapshot entry. Otherwise it needs all fourteen tags below,
        /// including date and time, and throws ParsePendingManualOrderException at the first absent
        /// one, without saying which.
        /// </summary>
        public static PendingManualOrder ParsePendingManualOrder(FixMessage fixMessage)
        {
            // We sometimes get a last entry which has no relevant information and can be ignored
            if (IsLastSnapshotEntry(fixMessage))
                return null;

            if (!fixMessage.TryGet(FixTag.ClOrdID, out var clientOrderId)) throw new ParsePendingManualOrderException();
            // The IGClOrdId tag's value is what becomes the order's User.
            if (!fixMessage.TryGet(FixTag.IGClOrdId, out var userId)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.Account, out var account)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.IGUser, out var isIgUser)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.Symbol, out var symbol)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.Price, out var price)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.OrderQty, out var size)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.Side, out var direction)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.LastTradedPrice, out var lastTradedPrice)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.LastTradedPricePercentage, out var lastTradedPricePercentage)) throw new ParsePendingManualOrderException(); 
            if (!fixMessage.TryGet(FixTag.CustomTolerancePercentage, out var tolerancePercentage)) throw new ParsePendingManualOrderException(); 
            if (!fixMessage.TryGet(FixTag.CustomBreachType, out var breachType)) throw new ParsePendingManualOrderException(); 

            // Both tags must exist even though ParseDateTimeOffset copes with empty values.
            // Present but unreadable values still yield the current time.
            if (!fixMessage.TryGet(FixTag.CustomFieldDate, out var pendingDate)) throw new ParsePendingManualOrderException();
            if (!fixMessage.TryGet(FixTag.CustomFieldTime, out var pendingTime)) throw new ParsePendingManualOrderException();
            var pendingDateTimeOffset = ParseDateTimeOffset(pendingDate, pendingTime);

            // Argument order must match the PendingManualOrder constructor, since every parameter
            // except the last is a string and a swap would still compile.
            return new PendingManualOrder(clientOrderId, userId, account, isIgUser, symbol, price, size, direction, lastTradedPrice, lastTradedPricePercentage, tolerancePercentage, breachType, pendingDateTimeOffset);
        }

        /// <summary>
        /// Same checks as ParsePendingManualOrder plus CustomApproved and CustomApproverRejector,
        /// with failures reported as ParseHistoricManualOrderException.
        /// </summary>
        public static HistoricManualOrder ParseHistoricManualOrder(FixMessage fixMessage)
        {
            // We sometimes get a last entry which has no relevant information and can be ignored
            if (IsLastSnapshotEntry(fixMessage))
                return null;

            if (!fixMessage.TryGet(FixTag.ClOrdID, out var clientOrderId)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.IGClOrdId, out var userId)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.Account, out var account)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.IGUser, out var isIgUser)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.Symbol, out var symbol)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.Price, out var price)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.OrderQty, out var size)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.Side, out var direction)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.LastTradedPrice, out var lastTradedPrice)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.LastTradedPricePercentage, out var lastTradedPricePercentage)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.CustomTolerancePercentage, out var tolerancePercentage)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.CustomBreachType, out var breachType)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.CustomApproved, out var approved)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.CustomApproverRejector, out var approverRejector)) throw new ParseHistoricManualOrderException();
            // OrdRejReason is the only optional tag here: its absence gives an empty string
            // instead of failing the parse.
            if (!fixMessage.TryGet(FixTag.OrdRejReason, out var rejectionReason)) rejectionReason = string.Empty;
            
            if (!fixMessage.TryGet(FixTag.CustomFieldDate, out var date)) throw new ParseHistoricManualOrderException();
            if (!fixMessage.TryGet(FixTag.CustomFieldTime, out var time)) throw new ParseHistoricManualOrderException();
            var dateTimeOffset = ParseDateTimeOffset(date, time);

            // Argument order must match the HistoricManualOrder constructor, because all strings
            // share one type.
            return new HistoricManualOrder(clientOrderId, userId, account, isIgUser, symbol, price, size, direction, lastTradedPrice, lastTradedPricePercentage, tolerancePercentage, breachType, approved, approverRejector, rejectionReason, dateTimeOffset);
        }

        /// <summary>
        /// Returns null for the closing snapshot entry. Otherwise it wraps the OrdRejReason value.
        /// </summary>
        public static RejectionReason ParseRejectionReason(FixMessage fixMessage)
        {
            // We sometimes get a last entry which has no relevant information and can be ignored
            if (IsLastSnapshotEntry(fixMessage))
                return null;

            // Unlike in ParseHistoricManualOrder, OrdRejReason is required here, and its absence
            // throws.
            if (!fixMessage.TryGet(FixTag.OrdRejReason, out var rejectionReason)) throw new ParseRejectionReasonException();

            return new RejectionReason(rejectionReason);
        }
    }

    /// <summary>
    /// Carries no message or inner exception, so only the type tells which parse failed, not which
    /// tag was missing.
    /// </summary>
    internal class ParsePendingManualOrderException : Exception
    {
        public ParsePendingManualOrderException() { }
    }

    internal class ParseRejectionReasonException : Exception
    {
        public ParseRejectionReasonException() { }
    }
}
