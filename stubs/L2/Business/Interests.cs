// Stand-in for the L2 front end's messaging (L2.Business): an InterestHandler receives the messages
// that reach its interest group, and hands what it sends to the L2 servers, here the stand-in
// order server (OrderServer.cs) unless the host sets another receiver.
using System;
using System.Collections.Generic;
using L2.GeneralFunctionLibrary;

namespace L2.Business
{
    public enum InterestGroup
    {
        InstrumentData,
        Transactional,
        ManualOrdersSnapshot,
        ManualOrders
    }

    public delegate void UpdateEventHandler(IL2Message message);

    public class InterestHandler : IDisposable
    {
        private static readonly List<InterestHandler> Handlers = new List<InterestHandler>();
        private readonly InterestGroup _interestGroup;

        public InterestHandler(InterestGroup interestGroup)
        {
            _interestGroup = interestGroup;
            lock (Handlers) Handlers.Add(this);
        }

        public event UpdateEventHandler UpdateEvent;

        /// <summary>
        /// Receives what every handler sends, with the server it is addressed to: by default the
        /// stand-in order server on its default data file, made on first use.
        /// </summary>
        public static Action<IL2Message, string> Server { get; set; } = (message, server) => DefaultServer.Value.Receive(message, server);

        private static readonly Lazy<OrderServer> DefaultServer = new Lazy<OrderServer>(() => new OrderServer(OrderServer.DefaultDataFile));

        public void SendMessage(IL2Message message, string serverName, int flags)
        {
            Server?.Invoke(message, serverName);
        }

        /// <summary>
        /// Delivers a message to every live handler of the group, as the network does.
        /// </summary>
        public static void Publish(InterestGroup interestGroup, IL2Message message)
        {
            List<InterestHandler> handlers;
            lock (Handlers) handlers = Handlers.FindAll(h => h._interestGroup == interestGroup);
            foreach (var handler in handlers) handler.UpdateEvent?.Invoke(message);
        }

        public void Dispose()
        {
            lock (Handlers) Handlers.Remove(this);
        }
    }

    public static class UserManager
    {
        /// <summary>The dealer's user name: setting L2_USER_NAME, by default "dealer1".</summary>
        public static string L2UserName { get; set; } = Environment.GetEnvironmentVariable("L2_USER_NAME") ?? "dealer1";
        public static string InstrumentServerName { get; set; } = "InstrumentServer";
        public static string TradingServerName { get; set; } = "TradingServer";
    }
}
