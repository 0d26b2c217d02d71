/*
 * Wraps one HistoricManualOrder as an EventArgs payload. The value is set at construction and
 * exposed read-only through a property.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Manager
{
    public class HistoricManualOrderEventArgs : EventArgs
    {
        private readonly HistoricManualOrder _historicManualOrder;

        public HistoricManualOrderEventArgs(HistoricManualOrder historicManualOrder)
        {
            // The argument is stored as given, without validation, and the readonly field keeps it
            // fixed afterwards.
            _historicManualOrder = historicManualOrder;
        }

        public HistoricManualOrder HistoricManualOrder
        {
            get { return _historicManualOrder; }
        }
    }
}
