using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// Pairs a historic order with the kind of change, the twin of
    /// PendingManualOrderChangedEventArgs. Both values are fixed at construction.
    /// </summary>
    public class HistoricManualOrderChangedEventArgs : EventArgs
    {
        private readonly HistoricManualOrder _historicManualOrder;
        private readonly ManualOrderChangedAction _action;

        public HistoricManualOrderChangedEventArgs(HistoricManualOrder historicManualOrder, ManualOrderChangedAction action)
        {
            _historicManualOrder = historicManualOrder;
            _action = action;
        }

        public HistoricManualOrder HistoricManualOrder
        {
            get { return _historicManualOrder; }
        }

        public ManualOrderChangedAction Action
        {
            get { return _action; }
        }
    }
}
