/*
 * Posts a charge-estimate request to stockbroking/charges/estimate under the deal base URL, with
 * the tokens the token manager gives for the request's AccountId, and returns the parsed estimate.
 * EstimateCharges lets a failure through as RestfulException after the base class's single
 * renew-and-retry. TryEstimateCharges wraps it, logs any exception and reports false.
 * BeginEstimateCharges and EndEstimateCharges run the same call through a delegate set in the
 * constructor.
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
    /// Estimates the charges and commission of a stockbroking order of the given size and level.
    /// </summary>
    public class EstimateChargesService : DealingRestGenericService<StockbrokingChargeEstimateL2Request, ChargesEstimateResponse, GlobalErrorsResponse>, IEstimateChargesService
    {
        private readonly DealingRestAsync<StockbrokingChargeEstimateL2Request, ChargesEstimateResponse> _estimateChargesAsync;

        public EstimateChargesService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _estimateChargesAsync = EstimateCharges;
        }

        public IAsyncResult BeginEstimateCharges(StockbrokingChargeEstimateL2Request stockbrokingChargeEstimateL2Request, AsyncCallback asyncCallback, object state)
        {
            return _estimateChargesAsync.BeginInvoke(stockbrokingChargeEstimateL2Request, asyncCallback, state);
        }

        public ChargesEstimateResponse EndEstimateCharges(IAsyncResult asyncResult)
        {
            return _estimateChargesAsync.EndInvoke(asyncResult);
        }

        public ChargesEstimateResponse EstimateCharges(StockbrokingChargeEstimateL2Request stockbrokingChargeEstimateL2Request)
        {
            return GetAccountResponse("stockbroking/charges/estimate", Method.POST, stockbrokingChargeEstimateL2Request, stockbrokingChargeEstimateL2Request.AccountId);
        }

        /// <summary>
        /// Catches every exception, not only RestfulException. A null request fails when AccountId
        /// is read, and that too gives false with a null output, so callers must test the result
        /// before using output.
        /// </summary>
        public bool TryEstimateCharges(StockbrokingChargeEstimateL2Request stockbrokingChargeEstimateL2Request, out ChargesEstimateResponse output)
        {
            try
            {
                // A 2xx answer with an empty body still counts as success here and gives a newly
                // constructed estimate rather than null.
                output = EstimateCharges(stockbrokingChargeEstimateL2Request);
                return true;
            }
            catch (Exception ex)
            {
                global::L2.GeneralFunctionLibrary.Logger.Logger.LogError("Estimate charges service exception", ex);
                output = null;
                return false;
            }
        }
    }
}
