/*
 * Posts an order-size request to stockbroking/ordersize/estimate under the deal base URL, with the
 * tokens for the request's AccountId, and returns the size along with the charges for that size.
 * The call goes through GetAccountResponse, so a 401 carrying the account-token-invalid error
 * renews the tokens and retries once. Any other failure throws RestfulException to the caller,
 * since this service has no Try variant. Begin and End run the same call through a delegate built
 * in the constructor.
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
    /// Estimates the order size that a consideration buys at the order level, with its charges.
    /// </summary>
    public class EstimateOrderSizeService : DealingRestGenericService<StockbrokingEstimateOrderSizeL2Request, OrderSizeAndChargesEstimateResponse, GlobalErrorsResponse>, IEstimateOrderSizeService
    {
        private readonly DealingRestAsync<StockbrokingEstimateOrderSizeL2Request, OrderSizeAndChargesEstimateResponse> _estimateOrderSizeAsync;

        public EstimateOrderSizeService(IDealingRestEnvironment dealingRestEnvironment, IDealingRestWebProxy dealingRestWebProxy,
            IDealingRestUserAgent dealingRestUserAgent, IRestfulTokenManager tokenManager)
            : base(dealingRestEnvironment, dealingRestWebProxy, dealingRestUserAgent, tokenManager)
        {
            _estimateOrderSizeAsync = EstimateOrderSize;
        }

        public IAsyncResult BeginEstimateOrderSize(StockbrokingEstimateOrderSizeL2Request stockbrokingEstimateOrderSizeL2Request, AsyncCallback asyncCallback, object state)
        {
            return _estimateOrderSizeAsync.BeginInvoke(stockbrokingEstimateOrderSizeL2Request, asyncCallback, state);
        }

        public OrderSizeAndChargesEstimateResponse EndEstimateOrderSize(IAsyncResult asyncResult)
        {
            return _estimateOrderSizeAsync.EndInvoke(asyncResult);
        }

        /// <summary>
        /// An empty 2xx body yields a newly constructed response, not null, with both Size and
        /// Charges null.
        /// </summary>
        public OrderSizeAndChargesEstimateResponse EstimateOrderSize(StockbrokingEstimateOrderSizeL2Request stockbrokingEstimateOrderSizeL2Request)
        {
            return GetAccountResponse("stockbroking/ordersize/estimate", Method.POST, stockbrokingEstimateOrderSizeL2Request, stockbrokingEstimateOrderSizeL2Request.AccountId);
        }
    }
}
