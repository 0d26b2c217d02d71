/*
 * Matches ILedgerHistoryService in its calls and request type, and differs only in returning
 * LedgerHistoryResponseV2.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface ILedgerHistoryService2
    {
        LedgerHistoryResponseV2 LedgerHistory(LedgerHistoryRequest ledgerHistoryRequest);

        IAsyncResult BeginLedgerHistory(LedgerHistoryRequest ledgerHistoryRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Finishes a BeginLedgerHistory call started on this interface.
        /// </summary>
        LedgerHistoryResponseV2 EndLedgerHistory(IAsyncResult asyncResult);
    }
}
