/*
 * Fetches ledger history for a request, either synchronously or through a Begin/End asynchronous
 * pair.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface ILedgerHistoryService
    {
        LedgerHistoryResponse LedgerHistory(LedgerHistoryRequest ledgerHistoryRequest);

        IAsyncResult BeginLedgerHistory(LedgerHistoryRequest ledgerHistoryRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Returns the response for an IAsyncResult obtained from BeginLedgerHistory.
        /// </summary>
        LedgerHistoryResponse EndLedgerHistory(IAsyncResult asyncResult);
    }
}
