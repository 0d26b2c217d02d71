/*
 * Posts the request to the v2/ledger/history resource and returns the answer as
 * LedgerHistoryResponseV2. LedgerHistory does the call on the caller's thread, and the Begin/End
 * pair runs that same method through a delegate.
 */
using System;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    /// <summary>
    /// One page of an account's ledger history between two dates, in the V2 shape.
    /// </summary>
    public class LedgerHistoryService2 : DealingRestGenericService<LedgerHistoryRequest, LedgerHistoryResponseV2, GlobalErrorsResponse>, ILedgerHistoryService2
    {
        /// <summary>
        /// One delegate instance, bound once in the constructor, starts and finishes every
        /// asynchronous call, so each EndInvoke meets the delegate whose BeginInvoke made its
        /// IAsyncResult.
        /// </summary>
        private readonly DealingRestAsync<LedgerHistoryRequest, LedgerHistoryResponseV2> _ledgerHistoryAsync;

        public LedgerHistoryService2(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _ledgerHistoryAsync = LedgerHistory;
        }

        public IAsyncResult BeginLedgerHistory(LedgerHistoryRequest ledgerHistoryRequest, AsyncCallback asyncCallback, object state)
        {
            // Delegate BeginInvoke runs LedgerHistory on a thread-pool thread and returns at once.
            // The callback, if any, is called when the call ends.
            return _ledgerHistoryAsync.BeginInvoke(ledgerHistoryRequest, asyncCallback, state);
        }

        public LedgerHistoryResponseV2 EndLedgerHistory(IAsyncResult asyncResult)
        {
            // Blocks until the call started by BeginLedgerHistory has finished. Any exception
            // thrown by LedgerHistory is thrown again here.
            return _ledgerHistoryAsync.EndInvoke(asyncResult);
        }

        public LedgerHistoryResponseV2 LedgerHistory(LedgerHistoryRequest ledgerHistoryRequest)
        {
            // The request object serves twice: as the POST body and as the source of the account
            // id passed to GetAccountResponse.
            return GetAccountResponse("v2/ledger/history", Method.POST, ledgerHistoryRequest, ledgerHistoryRequest.AccountId);
        }
    }
}
