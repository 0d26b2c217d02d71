/*
 * Fetches ledger history details for a request, either synchronously or through the Begin/End
 * asynchronous pattern.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface ILedgerHistoryDetailsService
    {
        LedgerHistoryDetailsResponse LedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest);

        /// <summary>
        /// The callback and state follow the standard AsyncCallback convention; finish the call
        /// with EndLedgerHistoryDetails.
        /// </summary>
        IAsyncResult BeginLedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest, AsyncCallback asyncCallback, object state);

        LedgerHistoryDetailsResponse EndLedgerHistoryDetails(IAsyncResult asyncResult);
    }
}
