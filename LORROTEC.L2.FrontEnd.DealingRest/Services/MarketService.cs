/*
 * Fetches a market's summary with a GET of markets/ followed by the request's epic, through
 * GetAccountResponse with the request's account id. MarketSummary works on the caller's thread.
 * BeginMarketSummary and EndMarketSummary run it through a single delegate on a thread-pool
 * thread, and EndMarketSummary blocks and rethrows any exception from the call.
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
    /// Market summary of an epic, fetched with the tokens of the request's account.
    /// </summary>
    public class MarketService : DealingRestGenericService<MarketInfoRequest, MarketInfoResponse, GlobalErrorsResponse>, IMarketService
    {
        private readonly DealingRestAsync<MarketInfoRequest, MarketInfoResponse> _marketSummaryAsync;

        public MarketService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            // The same delegate instance must serve both Begin and End, so it is bound here once.
            _marketSummaryAsync = MarketSummary;
        }

        public IAsyncResult BeginMarketSummary(MarketInfoRequest marketInfoRequest, AsyncCallback asyncCallback, object state)
        {
            return _marketSummaryAsync.BeginInvoke(marketInfoRequest, asyncCallback, state);
        }

        public MarketInfoResponse EndMarketSummary(IAsyncResult asyncResult)
        {
            return _marketSummaryAsync.EndInvoke(asyncResult);
        }

        public MarketInfoResponse MarketSummary(MarketInfoRequest marketInfoRequest)
        {
            // The epic is appended unchanged. For example, Epic "KA.D.VOD.CASH.IP" gives
            // markets/KA.D.VOD.CASH.IP. A null Epic gives just markets/, because concatenating
            // null adds nothing.
            return GetAccountResponse("markets/" + marketInfoRequest.Epic, Method.GET, marketInfoRequest, marketInfoRequest.AccountId);
        }
    }
}
