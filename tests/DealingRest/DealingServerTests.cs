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
    /// Jobs R2–R9 and R15 through RestfulFactory, against the stand-in dealing server that test.sh
    /// starts (the process's http_proxy points at it). The factory is built once, on a dealer's
    /// Demo session for ACC1.
    /// </summary>
    public class DealingServerTests
    {
        private readonly RestfulFactory _factory;
        private readonly RestfulTokenManager _tokenManager;

        public DealingServerTests()
        {
            Host.SetSession("Demo", "ACC1", ldap: false);
            _factory = RestfulFactory.GetInstance;
            _tokenManager = (RestfulTokenManager)_factory.TokenManager;
            _tokenManager.ClearSecurityTokens();
            _tokenManager.Login();
        }

        private string CachedValue(string header) =>
            _tokenManager.GetCachedSecurityTokens().Single(t => t.Parameter.Name == header).Parameter.Value.ToString();

        /// <summary>Ends a token's life on the server behind the library's back.</summary>
        private static HttpStatusCode RetireOnServer(string header, string value)
        {
            var request = WebRequest.CreateHttp(DealingRestEnvironmentUrl + "deal/session");
            request.Method = "DELETE";
            request.Headers[header] = value;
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

        private static RestfulException<GlobalErrorsResponse> Failure(Action call) =>
            Assert.Throws<RestfulException<GlobalErrorsResponse>>(call);

        [Fact]
        public void DealerAndLdapLoginStoreTheIssuedTokens()
        {
            Assert.True(_factory.Environment.IsLoggedIn);
            Assert.Equal(new[] { "ACC1", "ACC1" }, _tokenManager.GetCachedSecurityTokens().Select(t => t.Identifier));

            var ldapManager = new LightweightDirectoryAccessProtocolTokenManager(
                new DealingRestL2LdapEnvironment(DealingRestEnvironmentType.Demo, "ldapdealer", "ldapsecret"));
            ldapManager.ClearSecurityTokens();
            ldapManager.Login();
            var token = Assert.Single(ldapManager.GetSecurityTokens("ACC2", false));
            Assert.Equal("ldapdealer", token.Identifier);

            var wrong = new L2DealerTokenManager(new DealingRestL2DealerEnvironment(DealingRestEnvironmentType.Demo, "dealer1", "wrong"));
            var failure = Failure(wrong.Login);
            Assert.Equal(HttpStatusCode.Unauthorized, failure.RestResponse.StatusCode);
            Assert.Equal(new[] { "error.security.invalid-details" }, failure.ErrorResponse.GlobalErrors);
        }

        [Fact]
        public void ARetiredTokenIsRenewedOnceAndTheCallRetriedWhileOtherFailuresPassUnchanged()
        {
            var validation = _factory.CreateService<ReverseTradeValidationService>();
            var retired = CachedValue(AccountSecurityToken.HeaderName);
            Assert.Equal(HttpStatusCode.OK, RetireOnServer(AccountSecurityToken.HeaderName, retired));

            validation.ReverseTradeValidation(new ReverseTradeValidationRequest("ACC1", "02-12-2026", "ORD1002"));
            var renewed = CachedValue(AccountSecurityToken.HeaderName);
            Assert.NotEqual(retired, renewed);

            var notFound = Failure(() => validation.ReverseTradeValidation(new ReverseTradeValidationRequest("ACC1", "02-12-2026", "ORD9999")));
            Assert.Equal(HttpStatusCode.NotFound, notFound.RestResponse.StatusCode);
            Assert.Equal(new[] { "error.trade.not-found" }, notFound.ErrorResponse.GlobalErrors);
            var wrongDate = Failure(() => validation.ReverseTradeValidation(new ReverseTradeValidationRequest("ACC1", "01-12-2026", "ORD1002")));
            Assert.Equal(new[] { "error.trade.date-mismatch" }, wrongDate.ErrorResponse.GlobalErrors);
            Assert.Equal(renewed, CachedValue(AccountSecurityToken.HeaderName));
        }

        [Fact]
        public void TokensForAnotherAccountComeFromTheAccountOrTokenSwitch()
        {
            var switched = _tokenManager.GetSecurityTokens("ACC2", false).ToList();
            Assert.Equal(new[] { "ACC1", "ACC2" }, switched.Select(t => t.Identifier));

            var tokenSwitched = _tokenManager.GetSecurityTokens("ACC1", true).ToList();
            Assert.Equal("ACC1", tokenSwitched.Single(t => t.Parameter.Name == AccountSecurityToken.HeaderName).Identifier);

            var notOwned = Failure(() => _tokenManager.GetSecurityTokens("ACC3", false));
            Assert.Equal((HttpStatusCode)403, notOwned.RestResponse.StatusCode);
        }

        [Fact]
        public void LogoutRetiresAndDropsTheTokens()
        {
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
            var again = Failure(() => reverse.ReverseTrade(new ReverseTradeRequest("dealer1", "ACC1", "ORD1001", "01-12-2026")));
            Assert.Equal(new[] { "error.trade.already-reversed" }, again.ErrorResponse.GlobalErrors);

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
            Assert.Throws<RestfulException<GlobalErrorsResponse>>(() => agreements.GetUnsignedAgreements(new UnsignedAgreementsRequest("CL404")));
            Assert.False(agreements.EndAgreements(agreements.BeginAgreements(new UnsignedAgreementsRequest("CL404"), null, null)).HasUnsignedAgreements);
        }

        [Fact]
        public void FlexibleMarginsAreComputedAndReportedToTheCallBack()
        {
            var margins = _factory.CreateService<FlexibleMarginsService>();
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

            var amend = new FlexibleMarginAmendDMAWORequest { Account = "ACC1", DealId = "DIAAA2", OrderSize = "1500", CallBack = create.CallBack };
            // From 1000 to 1500 at the deal's 0.72, with a factor of 0.25.
            Assert.Equal(90m, margins.FlexibleMargins(amend).DepositDeltaTradeCcy.Amount);

            var unknown = new FlexibleMarginAmendOTCWORequest { Account = "ACC1", DealId = "NOSUCHDEAL", CallBack = create.CallBack };
            Assert.False(margins.TryFlexibleMargins(unknown, out var output));
            Assert.Null(output);
            Assert.Equal(new[] { true, true, false }, called.Select(c => c.Success));
            Assert.Same(created, called[0].Response);
        }

        [Fact]
        public void FundamentalsPerEpicAndNullForAnUnknownOne()
        {
            var fundamentals = new ReutersFundamentalsService();
            var apple = fundamentals.GetFundaForSymbol("UA.D.AAPL.CASH.IP");
            Assert.Equal("USD", apple.fundamentals.currency);
            Assert.StartsWith("Apple Inc", apple.fundamentals.companyDescription);
            Assert.Null(fundamentals.GetFundaForSymbol("NO.SUCH.EPIC"));
        }
    }
}
