/*
 * Estimates an order size together with its charges for a stockbroking request, either
 * synchronously or through Begin/End asynchronous calls.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IEstimateOrderSizeService
    {
        OrderSizeAndChargesEstimateResponse EstimateOrderSize(StockbrokingEstimateOrderSizeL2Request stockbrokingEstimateOrderSizeL2Request);

        IAsyncResult BeginEstimateOrderSize(StockbrokingEstimateOrderSizeL2Request stockbrokingEstimateOrderSizeL2Request, AsyncCallback asyncCallback, object state);

        /// <summary>
        /// Completes a call started by BeginEstimateOrderSize and returns its response.
        /// </summary>
        OrderSizeAndChargesEstimateResponse EndEstimateOrderSize(IAsyncResult asyncResult);
    }
}
