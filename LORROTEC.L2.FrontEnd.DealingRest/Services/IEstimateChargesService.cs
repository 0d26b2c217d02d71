/*
 * Estimates stockbroking charges for a request in three ways: a plain call, a Try form, and a
 * Begin/End asynchronous pair.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IEstimateChargesService
    {
        ChargesEstimateResponse EstimateCharges(StockbrokingChargeEstimateL2Request stockbrokingChargeEstimateL2Request);

        /// <summary>
        /// Reports success through the bool return value, with the estimate passed back in output.
        /// </summary>
        bool TryEstimateCharges(StockbrokingChargeEstimateL2Request stockbrokingChargeEstimateL2Request, out ChargesEstimateResponse output);

        IAsyncResult BeginEstimateCharges(StockbrokingChargeEstimateL2Request stockbrokingChargeEstimateL2Request, AsyncCallback asyncCallback, object state);

        ChargesEstimateResponse EndEstimateCharges(IAsyncResult asyncResult);
    }
}
