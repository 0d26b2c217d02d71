/*
 * Runs the DealingRest library end to end. xUnit builds a fresh instance for each Fact, so the
 * constructor runs before every test: it resets the host session, takes the shared RestfulFactory,
 * clears the cached tokens and logs in again. Tests call services made by CreateService and read
 * the token cache through CachedValue. They use RetireOnServer to end tokens on the server without
 * the library knowing, and Failure to catch the exception and inspect its status and global
 * errors. The factory and session are process-wide, so the tests rely on the assembly setting that
 * turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LORROTEC.L2.FrontEnd.DealingRest;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Exceptions;
using LORROTEC.L2.FrontEnd.DealingRest.Factory;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.Responses.MarketDTO;
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using Xunit;

namespace LORROTEC.L2.FrontEnd.Tests.DealingRest
{
    /// <summary>
    /// The library's calls through RestfulFactory, against the stand-in dealing server that test.sh
    /// starts (the process's http_proxy points at it). The factory is built once, on a dealer's
    /// Demo session for ACC1.
    /// </summary>
    public class DealingServerTests
    {
        /// <summary>
        /// The class summary notes that the factory is built only once, so every test works with
        /// the same environment and token manager.
        /// </summary>
        private readonly RestfulFactory _factory;
        /// <summary>
        /// The cast throws InvalidCastException if the factory returns some other kind of token
        /// manager.
        /// </summary>
        private readonly RestfulTokenManager _tokenManager;

        /// <summary>
        /// The order of these steps matters. The session is set before the factory is read, and the
        /// cache is cleared before Login, so no test can reuse a token that an earlier test left
        /// behind or retired.
        /// </summary>
        public DealingServerTests()
        {
            Host.SetSession("Demo", "ACC1", ldap: false);
            _factory = RestfulFactory.GetInstance;
            _tokenManager = (RestfulTokenManager)_factory.TokenManager;
            _tokenManager.ClearSecurityTokens();
            _tokenManager.Login();
        }

        /// <summary>
        /// Single makes this an assertion as well: it throws unless exactly one cached token
        /// carries that header name. The value is returned as text so it can be compared before and
        /// after a renewal.
        /// </summary>
        private string CachedValue(string header) =>
            _tokenManager.GetCachedSecurityTokens().Single(t => t.Parameter.Name == header).Parameter.Value.ToString();

        /// <summary>Ends a token's life on the server behind the library's back.</summary>
        private static HttpStatusCode RetireOnServer(string header, string value)
        {
            // The base URL ends in a slash, so the concatenation gives the deal/session path under
            // it.
            var request = WebRequest.CreateHttp(DealingRestEnvironmentUrl + "deal/session");
            request.Method = "DELETE";
            request.Headers[header] = value;
            // A non-success status raises WebException, and the filter returns that response's
            // status instead, so the caller gets 200 or 401 the same way. A WebException that has
            // no HTTP response, such as a refused connection, is not caught and fails the test.
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse()) return response.StatusCode;
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse response)
            {
                return response.StatusCode;
            }
        }

        private const string DealingRestEnvironmentUrl = "https://demo-api.broker.example/";

        /// <summary>
        /// Assert.Throws matches the exact exception type, not a subclass. It returns the exception
        /// so the caller can read RestResponse and ErrorResponse.
        /// </summary>
        private static RestfulException<GlobalErrorsResponse> Failure(Action call) =>
            Assert.Throws<RestfulException<GlobalErrorsResponse>>(call);

        [Fact]
        public void DealerAndLdapLoginStoreTheIssuedTokens()
        {
            // The constructor's Login leaves two cached tokens, and both are identified as ACC1.
            Assert.True(_factory.Environment.IsLoggedIn);
            Assert.Equal(new[] { "ACC1", "ACC1" }, _tokenManager.GetCachedSecurityTokens().Select(t => t.Identifier));

            // This LDAP manager has its own environment. The token it gives for ACC2 is identified
            // by the LDAP user name, not by the account.
            var ldapManager = new LightweightDirectoryAccessProtocolTokenManager(
                new DealingRestL2LdapEnvironment(DealingRestEnvironmentType.Demo, "ldapdealer", "ldapsecret"));
            ldapManager.ClearSecurityTokens();
            ldapManager.Login();
            var token = Assert.Single(ldapManager.GetSecurityTokens("ACC2", false));
            Assert.Equal("ldapdealer", token.Identifier);

            // With a wrong password, Login throws instead of returning, and the exception carries
            // the 401 and the server's error key.
            var wrong = new L2DealerTokenManager(new DealingRestL2DealerEnvironment(DealingRestEnvironmentType.Demo, "dealer1", "wrong"));
            var failure = Failure(wrong.Login);
            Assert.Equal(HttpStatusCode.Unauthorized, failure.RestResponse.StatusCode);
            Assert.Equal(new[] { "error.security.invalid-details" }, failure.ErrorResponse.GlobalErrors);
        }

        [Fact]
        public void ARetiredTokenIsRenewedOnceAndTheCallRetriedWhileOtherFailuresPassUnchanged()
        {
            var validation = _factory.CreateService<ReverseTradeValidationService>();
            // The account token is retired on the server while the library still caches it, so the
            // next call meets a rejection.
            var retired = CachedValue(AccountSecurityToken.HeaderName);
            Assert.Equal(HttpStatusCode.OK, RetireOnServer(AccountSecurityToken.HeaderName, retired));

            // This call succeeds only if the library renews the token and retries. After that, the
            // cached value differs from the retired one.
            validation.ReverseTradeValidation(new ReverseTradeValidationRequest("ACC1", "02-12-2026", "ORD1002"));
            var renewed = CachedValue(AccountSecurityToken.HeaderName);
            Assert.NotEqual(retired, renewed);

            // A 404 is not a token failure. It reaches the caller unchanged, and the cached token
            // stays the renewed one.
            var notFound = Failure(() => validation.ReverseTradeValidation(new ReverseTradeValidationRequest("ACC1", "02-12-2026", "ORD9999")));
            Assert.Equal(HttpStatusCode.NotFound, notFound.RestResponse.StatusCode);
            Assert.Equal(new[] { "error.trade.not-found" }, notFound.ErrorResponse.GlobalErrors);
            Assert.Equal(renewed, CachedValue(AccountSecurityToken.HeaderName));
        }

        [Fact]
        public void TokensForAnotherAccountComeFromTheAccountOrTokenSwitch()
        {
            // Asking for ACC2 without the token switch gives two tokens, ordered ACC1 then ACC2.
            var switched = _tokenManager.GetSecurityTokens("ACC2", false).ToList();
            Assert.Equal(new[] { "ACC1", "ACC2" }, switched.Select(t => t.Identifier));

            var tokenSwitched = _tokenManager.GetSecurityTokens("ACC1", true).ToList();
            Assert.Equal("ACC1", tokenSwitched.Single(t => t.Parameter.Name == AccountSecurityToken.HeaderName).Identifier);

            // ACC3 is refused with 403 (Forbidden), written here as a number cast to
            // HttpStatusCode.
            var notOwned = Failure(() => _tokenManager.GetSecurityTokens("ACC3", false));
            Assert.Equal((HttpStatusCode)403, notOwned.RestResponse.StatusCode);
        }

        [Fact]
        public void LogoutRetiresAndDropsTheTokens()
        {
            // The token is read before Logout because Logout empties the cache that CachedValue
            // reads. Afterwards the server answers 401 to a DELETE carrying the old token.
            var accountToken = CachedValue(AccountSecurityToken.HeaderName);
            _tokenManager.Logout();

            Assert.False(_factory.Environment.IsLoggedIn);
            Assert.Empty(_tokenManager.GetCachedSecurityTokens());
            Assert.Equal(HttpStatusCode.Unauthorized, RetireOnServer(AccountSecurityToken.HeaderName, accountToken));
        }

        [Fact]
        public void ReverseTradeSyncAndBeginEnd()
        {
            var reverse = _factory.CreateService<ReverseTradeService>();
            Assert.NotNull(reverse.ReverseTrade(new ReverseTradeRequest("dealer1", "ACC1", "ORD1001", "01-12-2026")));
            // The second identical reversal fails with already-reversed, so this test relies on
            // ORD1001 not having been reversed before it runs.
            var again = Failure(() => reverse.ReverseTrade(new ReverseTradeRequest("dealer1", "ACC1", "ORD1001", "01-12-2026")));
            Assert.Equal(new[] { "error.trade.already-reversed" }, again.ErrorResponse.GlobalErrors);

            // This is Begin/End with no callback and no state. Reversing for ACC2 leaves the
            // cached account token identified as ACC2.
            var asyncResult = reverse.BeginReverseTrade(new ReverseTradeRequest("dealer1", "ACC2", "ORD2001", "04-12-2026"), null, null);
            Assert.NotNull(reverse.EndReverseTrade(asyncResult));
            Assert.Equal("ACC2", _tokenManager.GetCachedSecurityTokens().Single(t => t.Parameter.Name == AccountSecurityToken.HeaderName).Identifier);
        }

        [Fact]
        public void UnsignedAgreementsAndAFailureReadAsNone()
        {
            var agreements = _factory.CreateService<AgreementsService, AgreementsEnvironment>();
            Assert.True(agreements.GetUnsignedAgreements(new UnsignedAgreementsRequest("CL001")).HasUnsignedAgreements);
            Assert.False(agreements.GetUnsignedAgreements(new UnsignedAgreementsRequest("CL002")).HasUnsignedAgreements);
            // CL404 throws on the synchronous call but reads as having no unsigned agreements
            // through Begin/End, which absorbs the failure.
            Assert.Throws<RestfulException<GlobalErrorsResponse>>(() => agreements.GetUnsignedAgreements(new UnsignedAgreementsRequest("CL404")));
            Assert.False(agreements.EndAgreements(agreements.BeginAgreements(new UnsignedAgreementsRequest("CL404"), null, null)).HasUnsignedAgreements);
        }

        [Fact]
        public void FlexibleMarginsAreComputedAndReportedToTheCallBack()
        {
            var margins = _factory.CreateService<FlexibleMarginsService>();
            // Each FlexibleMargins call, whether it succeeds or fails, adds one wrapper to this
            // list through CallBack.
            var called = new List<MarginValuationResponseWrapper>();
            var create = new FlexibleMarginCreateOTCOPRequest
            {
                Account = "ACC1", Epic = "UA.D.AAPL.CASH.IP", Direction = "BUY", Size = "5", Level = "150", GuaranteedStop = "true",
                CallBack = called.Add
            };
            var created = margins.FlexibleMargins(create);
            // 5 × 150 × 0.2 in USD, at 0.8 GBP per USD; the guaranteed stop costs 5 × 0.3.
            Assert.Equal(150m, created.DepositDeltaTradeCcy.Amount);
            Assert.Equal(120m, created.DepositDeltaAccountCcy.Amount);
            Assert.Equal(1.5m, created.LrFee.Amount);

            // The extra 500 at 0.72 is 360, and 360 × 0.25 = 90.
            var amend = new FlexibleMarginAmendDMAWORequest { Account = "ACC1", DealId = "DIAAA2", OrderSize = "1500", CallBack = create.CallBack };
            // From 1000 to 1500 at the deal's 0.72, with a factor of 0.25.
            Assert.Equal(90m, margins.FlexibleMargins(amend).DepositDeltaTradeCcy.Amount);

            var unknown = new FlexibleMarginAmendOTCWORequest { Account = "ACC1", DealId = "NOSUCHDEAL", CallBack = create.CallBack };
            // TryFlexibleMargins signals failure by returning false with a null output, but it
            // still calls back, which gives the third, unsuccessful entry.
            Assert.False(margins.TryFlexibleMargins(unknown, out var output));
            Assert.Null(output);
            Assert.Equal(new[] { true, true, false }, called.Select(c => c.Success));
            // Assert.Same shows that the callback's Response is the very object the synchronous
            // call returned, not a copy.
            Assert.Same(created, called[0].Response);
        }

        [Fact]
        public void FundamentalsPerEpicAndNullForAnUnknownOne()
        {
            // This service is built directly, not through the factory. An unknown epic gives null
            // rather than an exception.
            var fundamentals = new ReutersFundamentalsService();
            var apple = fundamentals.GetFundaForSymbol("UA.D.AAPL.CASH.IP");
            Assert.Equal("USD", apple.fundamentals.currency);
            Assert.StartsWith("Apple Inc", apple.fundamentals.companyDescription);
            Assert.Null(fundamentals.GetFundaForSymbol("NO.SUCH.EPIC"));
        }

        [Fact]
        public void ChargesAndOrderSizeAreEstimatedFromTheMarketsRates()
        {
            var charges = _factory.CreateService<EstimateChargesService>();
            var buy = charges.EstimateCharges(new StockbrokingChargeEstimateL2Request("KA.D.VOD.CASH.IP", "BUY", "0.72", "GBP", "1000", "ACC1", "L2"));
            // 720 of consideration: the minimum commission of 3, and 0.5 % stamp duty on a buy.
            Assert.Equal(3m, buy.Commission.Amount);
            Assert.Equal(3.6m, Assert.Single(buy.Charges).Amount);
            // In the trade currency, 720 + 3 + 3.6 = 726.6.
            Assert.Equal(726.6m, buy.TotalTradeCurrency.Amount);
            Assert.False(charges.TryEstimateCharges(new StockbrokingChargeEstimateL2Request("NO.SUCH.EPIC", "BUY", "1", "GBP", "1", "ACC1", "L2"), out var none));
            Assert.Null(none);

            var orderSize = _factory.CreateService<EstimateOrderSizeService>();
            var request = new StockbrokingEstimateOrderSizeL2Request("UA.D.AAPL.CASH.IP", "BUY", "150", "USD", "1000", "GBP", "ACC1");
            var sized = orderSize.EndEstimateOrderSize(orderSize.BeginEstimateOrderSize(request, null, null));
            // 1000 GBP is 1250 USD, which buys 8 at 150; commission is the minimum of 10 USD.
            Assert.Equal("8", sized.Size);
            // 8 × 150 = 1200, plus the commission of 10, is 1210 USD, and 1210 × 0.8 = 968 GBP in
            // the user's base currency.
            Assert.Equal(1210m, sized.Charges.TotalTradeCurrency.Amount);
            Assert.Equal(968m, sized.Charges.TotalUsersBaseCurrency.Amount);
        }

        [Fact]
        public void LedgerHistoryPagesWithinTheDatesAndShowsAReversal()
        {
            // This asks for page 2 at one record per page. The two records in the date range make
            // two pages, and the second holds ORD1001.
            var history = _factory.CreateService<LedgerHistoryService>().LedgerHistory(new LedgerHistoryRequest("ACC1", "01/12/2026", "02/12/2026", 2, 1));
            Assert.True(history.Success);
            Assert.Equal("ORD1001", Assert.Single(history.Payload.TxnHistory).OrderID);
            Assert.Equal(new[] { 2, 1, 2, 2 }, new[] { history.Payload.Pagination.Page, history.Payload.Pagination.RecordsPerPage,
                history.Payload.Pagination.PageCount, history.Payload.Pagination.TotalRecordCount });

            var historyV2 = _factory.CreateService<LedgerHistoryService2>();
            Assert.Equal(720m, Assert.Single(historyV2.LedgerHistory(new LedgerHistoryRequest("ACC1", "01/12/2026", "02/12/2026", 1, 1)).Payload.TxnHistory).TradeValue);

            _factory.CreateService<ReverseTradeService>().ReverseTrade(new ReverseTradeRequest("dealer1", "ACC1", "ORD1003", "03-12-2026"));
            // InvariantCulture keeps the slashes, because in a custom format the / stands for the
            // culture's date separator.
            var today = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // The reversal is listed under today's date, not the trade date passed to
            // ReverseTrade. So the range runs from today to today, with room for 50 rows.
            var reversals = historyV2.EndLedgerHistory(historyV2.BeginLedgerHistory(new LedgerHistoryRequest("ACC1", today, today, 1, 50), null, null));
            var reversal = Assert.Single(reversals.Payload.TxnHistory, t => t.OrderID == "ORD1003");
            Assert.Equal(("REVERSAL", "SELL"), (reversal.SummaryCode, reversal.Direction));
        }

        [Fact]
        public void LedgerHistoryDetailsOfOneOrderInBothShapes()
        {
            // Version 1 gives the trade value as the string 720, while version 2 is checked for
            // the same order's OrderReference.
            var details = _factory.CreateService<LedgerHistoryDetailsService>().LedgerHistoryDetails(new LedgerHistoryDetailsRequest("ACC1", "02/12/2026", "ORD1002"));
            Assert.Equal("KA.D.VOD.CASH.IP", details.Payload.TxnDetails.Asset.Epic);
            Assert.Equal("720", Assert.Single(details.Payload.TxnDetails.Cash).TradeValue);

            var detailsV2 = _factory.CreateService<LedgerHistoryDetailsServiceV2>();
            Assert.Equal("ORD1002", Assert.Single(detailsV2.LedgerHistoryDetails(new LedgerHistoryDetailsRequest("ACC1", "02/12/2026", "ORD1002")).Payload.TxnDetails.Cash).OrderReference);
            var unknown = Failure(() => detailsV2.LedgerHistoryDetails(new LedgerHistoryDetailsRequest("ACC1", "02/12/2026", "ORD9999")));
            Assert.Equal(HttpStatusCode.NotFound, unknown.RestResponse.StatusCode);
        }

        [Fact]
        public void MarketSummaryOfAnEpicAfterARenewal()
        {
            // Retiring the account token first forces MarketSummary through a renewal. The status
            // of the DELETE is not checked here.
            RetireOnServer(AccountSecurityToken.HeaderName, CachedValue(AccountSecurityToken.HeaderName));
            var markets = _factory.CreateService<MarketService>();
            var vodafone = markets.MarketSummary(new MarketInfoRequest("ACC1", "KA.D.VOD.CASH.IP"));
            Assert.Equal("Vodafone Group", vodafone.Description.MarketName);
            Assert.Equal(("25.00", "1"), (vodafone.Dealing.DepositFactor, vodafone.Dealing.ContractSize));
            Assert.Equal(50, Assert.Single(vodafone.Charges.MarketInfoExternalCharges).ChargeRate);

            // Unlike the agreements service, a failure on the async path is rethrown by
            // EndMarketSummary.
            var unknown = Failure(() => markets.EndMarketSummary(markets.BeginMarketSummary(new MarketInfoRequest("ACC1", "NO.SUCH.EPIC"), null, null)));
            Assert.Equal(new[] { "error.market.not-found" }, unknown.ErrorResponse.GlobalErrors);
        }
    }
}
