/*
 * Gets market summary information for a market info request, either directly or through a
 * Begin/End asynchronous pair.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IMarketService
    {
        MarketInfoResponse MarketSummary(MarketInfoRequest marketInfoRequest);

        IAsyncResult BeginMarketSummary(MarketInfoRequest marketInfoRequest, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Yields the response for a BeginMarketSummary result.
        /// </summary>
        MarketInfoResponse EndMarketSummary(IAsyncResult asyncResult);
    }
}
