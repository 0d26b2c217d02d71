/*
 * Fetches unsigned agreements either synchronously or through the Begin/End asynchronous pattern.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using System;

namespace LORROTEC.L2.FrontEnd.DealingRest.Services
{
    public interface IAgreementsService
    {
        AgreementsResponse GetUnsignedAgreements(IAgreementsRequest agreementsRequest);

        /// <summary>
        /// Pass the returned IAsyncResult to EndAgreements to obtain the response.
        /// </summary>
        IAsyncResult BeginAgreements(UnsignedAgreementsRequest agreementsRequest, AsyncCallback asyncCallback, object state);
        AgreementsResponse EndAgreements(IAsyncResult asyncResult);
    }
}
