// Stand-in for the L2 order servers behind InterestHandler, in-process: it holds pending orders,
// decided orders and rejection reasons loaded from its data file, and answers on the handlers of
// the matching interest group from a worker thread, in order, as a network would.
//   UMOSREQ -> the snapshot on ManualOrdersSnapshot: UMOSRESP per pending order, UMOSRESH per
//              decided one, UMOSRESR per reason, each kind closed by LastFragment=Y; then the
//              file's live new orders as UNMO on ManualOrders (they are pending from then on).
//              Orders are dated with the day the request asks for.
//   UARMO   -> decides that pending order: Approved Y for ForwardCheck=Y, else N with its
//              OrdRejReason; ApproverRejector is the SenderCompID; sent as UMOS on ManualOrders.
//              An unknown order id changes nothing.
// Data file: one message a line, "pending|decided|reason|live" then Tag=value pairs joined by "|";
// lines starting with # are comments.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Fix;

namespace L2.Business
{
    public class OrderServer
    {
        /// <summary>The data file: setting L2_ORDER_SERVER_DATA, by default manual-orders.txt beside this assembly.</summary>
        public static string DefaultDataFile =>
            Environment.GetEnvironmentVariable("L2_ORDER_SERVER_DATA") ?? Path.Combine(Path.GetDirectoryName(typeof(OrderServer).Assembly.Location), "manual-orders.txt");

        private readonly List<FixMessage> _pending = new List<FixMessage>();
        private readonly List<FixMessage> _decided = new List<FixMessage>();
        private readonly List<FixMessage> _reasons = new List<FixMessage>();
        private readonly List<FixMessage> _live = new List<FixMessage>();
        private readonly BlockingCollection<Action> _outbox = new BlockingCollection<Action>();

        public OrderServer(string dataFile)
        {
            var lists = new Dictionary<string, List<FixMessage>> { ["pending"] = _pending, ["decided"] = _decided, ["reason"] = _reasons, ["live"] = _live };
            foreach (var line in File.ReadAllLines(dataFile).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                var kind = line.Split(new[] { ' ' }, 2);
                var message = new FixMessage();
                foreach (var pair in kind[1].Split('|'))
                {
                    var tagValue = pair.Split(new[] { '=' }, 2);
                    message.Set((FixTag)Enum.Parse(typeof(FixTag), tagValue[0].Trim()), tagValue[1]);
                }
                lists[kind[0]].Add(message);
            }
            new Thread(() => { foreach (var send in _outbox.GetConsumingEnumerable()) send(); }) { IsBackground = true, Name = "order server" }.Start();
        }

        private static string Get(FixMessage message, FixTag tag) => message.TryGet(tag, out var value) ? value : null;

        private static FixMessage Copy(FixMessage message, string msgType, string date)
        {
            var copy = new FixMessage();
            foreach (FixTag tag in Enum.GetValues(typeof(FixTag)))
            {
                var value = Get(message, tag);
                if (value != null) copy.Set(tag, value);
            }
            copy.Set(FixTag.MsgType, msgType);
            if (date != null) copy.Set(FixTag.CustomFieldDate, date);
            return copy;
        }

        private void Send(InterestGroup interestGroup, FixMessage message) => _outbox.Add(() => InterestHandler.Publish(interestGroup, message));

        private void SendAll(IEnumerable<FixMessage> messages, string msgType, string date)
        {
            foreach (var message in messages) Send(InterestGroup.ManualOrdersSnapshot, Copy(message, msgType, date));
            var last = new FixMessage();
            last.Set(FixTag.MsgType, msgType);
            last.Set(FixTag.LastFragment, "Y");
            Send(InterestGroup.ManualOrdersSnapshot, last);
        }

        public void Receive(IL2Message message, string serverName)
        {
            var fixMessage = (FixMessage)message;
            lock (_pending)
            {
                switch (Get(fixMessage, FixTag.MsgType))
                {
                    case "UMOSREQ":
                        var date = Get(fixMessage, FixTag.ReportedTime);
                        SendAll(_pending, "UMOSRESP", date);
                        SendAll(_decided, "UMOSRESH", date);
                        SendAll(_reasons, "UMOSRESR", null);
                        foreach (var order in _live.Select(o => Copy(o, "UNMO", date)))
                        {
                            _pending.Add(order);
                            Send(InterestGroup.ManualOrders, order);
                        }
                        _live.Clear();
                        break;
                    case "UARMO":
                        var pending = _pending.Find(o => Get(o, FixTag.ClOrdID) == Get(fixMessage, FixTag.ClOrdID));
                        if (pending == null) return;
                        _pending.Remove(pending);
                        var now = DateTime.Now;
                        var decided = Copy(pending, "UMOS", now.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                        decided.Set(FixTag.CustomFieldTime, now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                        var approved = Get(fixMessage, FixTag.ForwardCheck) == "Y";
                        decided.Set(FixTag.CustomApproved, approved ? "Y" : "N");
                        decided.Set(FixTag.CustomApproverRejector, Get(fixMessage, FixTag.SenderCompID));
                        if (!approved) decided.Set(FixTag.OrdRejReason, Get(fixMessage, FixTag.OrdRejReason));
                        _decided.Add(decided);
                        Send(InterestGroup.ManualOrders, decided);
                        break;
                }
            }
        }
    }
}
