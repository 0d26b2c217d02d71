/*
 * Offers the same ledger history details calls and request type as ILedgerHistoryDetailsService,
 * but returns LedgerHistoryDetailsResponseV2 instead.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface ILedgerHistoryDetailsServiceV2
    {
        LedgerHistoryDetailsResponseV2 LedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest);

        IAsyncResult BeginLedgerHistoryDetails(LedgerHistoryDetailsRequest ledgerHistoryDetailsRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Completes a BeginLedgerHistoryDetails call started on this interface.
        /// </summary>
        LedgerHistoryDetailsResponseV2 EndLedgerHistoryDetails(IAsyncResult asyncResult);
    }
}
