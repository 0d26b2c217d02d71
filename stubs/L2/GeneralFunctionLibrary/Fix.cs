// Stand-in for the L2 front end's FIX messages (L2.GeneralFunctionLibrary): a message is a map
// from tag to text value.
using System.Collections.Generic;

namespace L2.GeneralFunctionLibrary
{
    public interface IL2Message
    {
    }
}

namespace L2.GeneralFunctionLibrary.Fix
{
    public enum FixTag
    {
        Account,
        ClOrdID,
        CustomApproved,
        CustomApproverRejector,
        CustomBreachType,
        CustomFieldDate,
        CustomFieldTime,
        CustomTolerancePercentage,
        ForwardCheck,
        IGClOrdId,
        IGUser,
        LastFragment,
        LastTradedPrice,
        LastTradedPricePercentage,
        MsgType,
        OrderQty,
        OrdRejReason,
        Price,
        ReportedTime,
        SenderCompID,
        Side,
        Symbol
    }

    public class FixMessage : IL2Message
    {
        private readonly Dictionary<FixTag, string> _values = new Dictionary<FixTag, string>();

        public void Set(FixTag tag, string value)
        {
            _values[tag] = value;
        }

        public bool TryGet(FixTag tag, out string value)
        {
            return _values.TryGetValue(tag, out value);
        }

        public override string ToString() => string.Join("|", _values);
    }
}
