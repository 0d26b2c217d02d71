// The caller's part of the dealing REST library, as the L2 front end plays it: the host's session
// first, then each job through RestfulFactory. Usage: DealingRestExample [--ldap]
using System;
using System.Linq;
using L2.Business.Rest.Comms;
using L2.Business.Rest.Session;
using L2.Business.Rest.Utils;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Factory;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using Newtonsoft.Json;

namespace DealingRestExample
{
    public static class Program
    {
        /// <summary>
        /// Strings are printed as they are, and anything else is serialised with Json.NET. A null
        /// result is not a string, so it prints as "null", as the fundamentals line does when no
        /// fundamentals come back.
        /// </summary>
        private static void Show(string job, object result) =>
            Console.WriteLine(job + ": " + (result is string ? result : JsonConvert.SerializeObject(result)));

        private static string Tokens(IRestfulTokenManager tokenManager) =>
            string.Join(", ", tokenManager.GetCachedSecurityTokens().Select(t => $"{t.Parameter.Name} for {t.Identifier}"));

        public static void Main(string[] args)
        {
            // Matches the argument exactly and case-sensitively. Any other argument leaves the
            // normal login mode.
            var ldap = args.Contains("--ldap");
            // The same flag picks the login mode here and the credentials in the session view
            // below.
            RestAPI.Instance = new RestAPI { LoginModeLDAP = ldap, LoginState = Login.LoginStates.LoggedOut };
            MainSessionView.Instance = new MainSessionView
            {
                SecureLoginData = new LoginSecure
                {
                    Username = LoginSecure.ConvertToSecureString(ldap ? "ldapdealer" : "dealer1"),
                    Password = LoginSecure.ConvertToSecureString(ldap ? "ldapsecret" : "secret1")
                }
            };
            // ACC1 is made the current account, the account most calls below name.
            MainSessionView.SessionState = new SessionStateModel
            {
                SessionEnvironment = new L2.Business.Rest.Session.Environment { Name = "Demo" },
                CurrentAccount = new Account { AccountId = "ACC1" }
            };

            // The static instances above are all set before the factory is first read.
            var factory = RestfulFactory.GetInstance;
            // The cast throws InvalidCastException if the factory holds some other token manager
            // implementation.
            var tokenManager = (RestfulTokenManager)factory.TokenManager;
            Show("set-up", $"{factory.Environment.GetType().Name} at {factory.Environment.BaseUrl}, {tokenManager.GetType().Name}");
            tokenManager.Login();
            Show("log in", Tokens(tokenManager));
            tokenManager.RenewSecurityTokens();
            Show("renew", Tokens(tokenManager));
            // The cache is printed after each token call, so the effect of each call on it can be
            // seen line by line.
            tokenManager.GetSecurityTokens("ACC2", false);
            Show("tokens for ACC2", Tokens(tokenManager));
            tokenManager.GetSecurityTokens("ACC1", true);
            Show("tokens for ACC1 (no switch)", Tokens(tokenManager));

            var validation = factory.CreateService<ReverseTradeValidationService>();
            // ORD1003 is validated first, then reversed by the next call with the same account,
            // order and date.
            validation.ReverseTradeValidation(new ReverseTradeValidationRequest("ACC1", "03-12-2026", "ORD1003"));
            Show("validate reversal of ORD1003", "valid");
            var reverse = factory.CreateService<ReverseTradeService>();
            reverse.ReverseTrade(new ReverseTradeRequest("dealer1", "ACC1", "ORD1003", "03-12-2026"));
            Show("reverse ORD1003", "done");
            // The End call is made at once with no callback or state, so it waits for the Begin
            // call to finish. This is in effect a synchronous call on another thread.
            reverse.EndReverseTrade(reverse.BeginReverseTrade(new ReverseTradeRequest("dealer1", "ACC1", "ORD1002", "02-12-2026"), null, null));
            Show("reverse ORD1002 (Begin/End)", "done");

            // The two-type-argument overload also names the environment type,
            // AgreementsEnvironment, for this service.
            var agreements = factory.CreateService<AgreementsService, AgreementsEnvironment>();
            Show("unsigned agreements of CL001", agreements.GetUnsignedAgreements(new UnsignedAgreementsRequest("CL001")).HasUnsignedAgreements);

            var margins = factory.CreateService<FlexibleMarginsService>();
            var create = new FlexibleMarginCreateOTCOPRequest
            {
                Account = "ACC1", Epic = "UA.D.AAPL.CASH.IP", Direction = "BUY", Size = "5", Level = "150", GuaranteedStop = "true",
                CallBack = wrapper => Show("callback", wrapper.Success)
            };
            // The create and amend requests go to the same FlexibleMargins name, which overload
            // resolution picks by request type.
            Show("margin of a new OTC position", margins.FlexibleMargins(create));
            var amend = new FlexibleMarginAmendDMAWORequest { Account = "ACC1", DealId = "DIAAA1", OrderSize = "20", Level = "150.5" };
            Show("margin of amending DIAAA1", margins.FlexibleMargins(amend));

            var charges = factory.CreateService<EstimateChargesService>();
            var estimate = charges.EstimateCharges(new StockbrokingChargeEstimateL2Request("KA.D.VOD.CASH.IP", "BUY", "0.72", "GBP", "1000", "ACC1", "L2"));
            Show("charges of buying 1000 KA.D.VOD.CASH.IP at 0.72", estimate.TotalChargesAndCommissionTradeCurrency);
            var orderSize = factory.CreateService<EstimateOrderSizeService>();
            var sized = orderSize.EstimateOrderSize(new StockbrokingEstimateOrderSizeL2Request("UA.D.AAPL.CASH.IP", "BUY", "150", "USD", "1000", "GBP", "ACC1"));
            Show("order size for 1000 GBP of UA.D.AAPL.CASH.IP at 150", $"{sized.Size}, total {JsonConvert.SerializeObject(sized.Charges.TotalUsersBaseCurrency)}");
            // Formatting with the invariant culture keeps "/" as a literal slash. With a local
            // culture it would be that culture's date separator.
            var today = DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // Page 1 of up to 10 rows, from the start date to today.
            var history = factory.CreateService<LedgerHistoryService>().LedgerHistory(new LedgerHistoryRequest("ACC1", "01/12/2026", today, 1, 10));
            Show("ledger history of ACC1", string.Join(", ", history.Payload.TxnHistory.Select(t => $"{t.TradeDate} {t.SummaryCode} {t.OrderID}")));
            // The same range in the V2 shape, asking for page 2 with 2 rows per page.
            var historyV2 = factory.CreateService<LedgerHistoryService2>().LedgerHistory(new LedgerHistoryRequest("ACC1", "01/12/2026", today, 2, 2));
            Show("ledger history v2, page 2 of 2 rows", string.Join(", ", historyV2.Payload.TxnHistory.Select(t => $"{t.TradeDate} {t.SummaryCode} {t.OrderID} {t.TradeValue}")));
            var details = factory.CreateService<LedgerHistoryDetailsService>().LedgerHistoryDetails(new LedgerHistoryDetailsRequest("ACC1", "01/12/2026", "ORD1001"));
            // Single throws InvalidOperationException unless the cash list holds exactly one
            // entry.
            Show("ledger details of ORD1001", details.Payload.TxnDetails.Cash.Single().Narrative);
            // This runs after the ORD1003 reversal above and asks for today's date, under which
            // the label expects that reversal's entry.
            var detailsV2 = factory.CreateService<LedgerHistoryDetailsServiceV2>().LedgerHistoryDetails(new LedgerHistoryDetailsRequest("ACC1", today, "ORD1003"));
            Show("ledger details v2 of ORD1003's reversal", detailsV2.Payload.TxnDetails.Cash.Single().Narrative);
            var market = factory.CreateService<MarketService>().MarketSummary(new MarketInfoRequest("ACC1", "KA.D.VOD.CASH.IP"));
            Show("market summary of KA.D.VOD.CASH.IP", market);

            // This service is created directly rather than through the factory. The
            // null-conditional access passes null to Show when no result comes back.
            var fundamentals = new ReutersFundamentalsService().GetFundaForSymbol("UA.D.AAPL.CASH.IP");
            Show("fundamentals", fundamentals?.fundamentals.companyDescription);

            // Logout comes last, so every service call above still has a live session.
            tokenManager.Logout();
            Show("log out", $"logged in: {factory.Environment.IsLoggedIn}, tokens: [{Tokens(tokenManager)}]");
        }
    }
}
