// Stand-in for the broker's dealing API: answers the resources that the DealingRest services call,
// from the state loaded from its data file and the tokens it issued. Every answer is computed from
// the request and that state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DealingServer
{
    public class DealingApi
    {
        private const string Cst = "CST";
        private const string AccountToken = "X-SECURITY-TOKEN";
        private readonly DealingData _data;
        private readonly Dictionary<string, Token> _tokens = new Dictionary<string, Token>();

        public DealingApi(DealingData data)
        {
            _data = data;
        }

        public ProxyResponse Handle(ProxyRequest request)
        {
            lock (_tokens)
            {
                try
                {
                    return Route(request, string.IsNullOrWhiteSpace(request.Body) ? new JObject() : JObject.Parse(request.Body));
                }
                catch (JsonException)
                {
                    return Error(400, "error.request.invalid-body");
                }
            }
        }

        private ProxyResponse Route(ProxyRequest request, JObject body)
        {
            if (request.Host == "www.markets.example" && request.Path == "/marketanalysis/entry")
                return Fundamentals(request.Query.TryGetValue("epic", out var epic) ? epic : null);
            var parts = request.Path.Trim('/').Split(new[] { '/' }, 2);
            var route = request.Method + " " + (parts.Length > 1 ? parts[1] : string.Empty);
            if (parts[0] == "clientsecurity")
            {
                if (route == "POST session") return Login(body, true);
                if (route == "POST session/renew") return Renew(request, body, true);
            }
            if (parts[0] == "deal")
            {
                switch (route)
                {
                    case "POST session": return Login(body, false);
                    case "POST session/renew": return Renew(request, body, false);
                    case "DELETE session": return Logout(request);
                    case "POST session/tokens": return SwitchTokens(request, body);
                    case "PUT session": return SwitchAccount(request, body);
                    case "POST reverseTrade": return ReverseTrade(request, (string)body["accountID"], body, true);
                    case "POST getOrderDetails": return ReverseTrade(request, request.Query.TryGetValue("accountId", out var id) ? id : null, body, false);
                }
                switch (route)
                {
                    case "POST stockbroking/charges/estimate": return EstimateCharges(request, body);
                    case "POST stockbroking/ordersize/estimate": return EstimateOrderSize(request, body);
                    case "POST ledger/history": return LedgerHistory(request, body, "accountID");
                    case "POST v2/ledger/history": return LedgerHistory(request, body, "accountId");
                    case "POST ledger/history/details":
                    case "POST v2/ledger/history/details": return LedgerHistoryDetails(request, body);
                }
                if (route.StartsWith("GET markets/")) return MarketSummary(request, route.Substring("GET markets/".Length));
                const string agreements = "GET clientagreements/external/signAgreement/unsigned/";
                if (route.StartsWith(agreements)) return Agreements(route.Substring(agreements.Length));
                if (route.Contains(" v3/margin/")) return Margin(request, body, parts[1].Split('/'));
            }
            return Error(404, "error.resource.not-found");
        }

        private static ProxyResponse Json(object body, int status = 200) =>
            new ProxyResponse { Status = status, Body = JsonConvert.SerializeObject(body) };

        private static ProxyResponse Error(int status, string error) =>
            Json(new { globalErrors = new[] { error } }, status);

        private static ProxyResponse Unauthorized() => Error(401, "error.security.account-token-invalid");

        private Token Find(ProxyRequest request, string header, string value = null)
        {
            value = value ?? request.Header(header);
            return value != null && _tokens.TryGetValue(value, out var token) && token.Header == header ? token : null;
        }

        /// <summary>
        /// The account token sent, if it is live and for this account; an LDAP dealer's covers every
        /// account.
        /// </summary>
        private Token FindAccountToken(ProxyRequest request, string accountId)
        {
            var token = Find(request, AccountToken);
            return token != null && (token.AccountId == accountId || token.User.Ldap) ? token : null;
        }

        private Account FindAccount(string accountId) => _data.Accounts.Find(a => a.AccountId == accountId);

        private Market FindMarket(string epic) => _data.Markets.Find(m => m.Epic == epic);

        private string Issue(User user, string header, string accountId, ProxyResponse response)
        {
            var token = new Token { Value = Guid.NewGuid().ToString("N"), Header = header, User = user, AccountId = accountId };
            _tokens[token.Value] = token;
            response.Headers[header] = token.Value;
            return token.Value;
        }

        private User CheckCredentials(JObject body, bool ldap) =>
            _data.Users.Find(u => u.Username == (string)body["username"] && u.Password == (string)body["password"] && u.Ldap == ldap);

        private ProxyResponse Login(JObject body, bool ldap)
        {
            var user = CheckCredentials(body, ldap);
            return user == null ? Error(401, "error.security.invalid-details") : Session(user, user.Accounts[0]);
        }

        /// <summary>
        /// Fresh tokens for the account: a dealer gets a CST and an account token, an LDAP dealer
        /// the account token alone.
        /// </summary>
        private ProxyResponse Session(User user, string accountId)
        {
            var response = user.Ldap
                ? Json(new { l2UserName = user.Username, userRoles = new[] { "DEALER" } })
                : Json(new
                {
                    clientId = user.ClientId,
                    currentAccountId = accountId,
                    currencyIsoCode = FindAccount(accountId)?.Currency,
                    l2UserName = user.Username,
                    authenticationStatus = "AUTHENTICATED",
                    accounts = user.Accounts.Select(a => new { accountId = a, canSwitchTo = true })
                });
            if (!user.Ldap) Issue(user, Cst, null, response);
            Issue(user, AccountToken, accountId, response);
            return response;
        }

        /// <summary>
        /// Checks the credentials again, retires the tokens sent and issues fresh ones for the
        /// account of the retired account token, or the user's first account.
        /// </summary>
        private ProxyResponse Renew(ProxyRequest request, JObject body, bool ldap)
        {
            var user = CheckCredentials(body, ldap);
            if (user == null) return Error(401, "error.security.invalid-details");
            var accountId = Find(request, AccountToken)?.AccountId ?? user.Accounts[0];
            Retire(request);
            return Session(user, accountId);
        }

        private int Retire(ProxyRequest request)
        {
            var retired = 0;
            foreach (var header in new[] { Cst, AccountToken })
            {
                var token = Find(request, header);
                if (token == null) continue;
                _tokens.Remove(token.Value);
                retired++;
            }
            return retired;
        }

        private ProxyResponse Logout(ProxyRequest request) => Retire(request) == 0 ? Unauthorized() : Json(new { });

        private ProxyResponse SwitchTokens(ProxyRequest request, JObject body)
        {
            var cst = Find(request, Cst, (string)body["CST"]);
            if (cst == null) return Unauthorized();
            var accountId = request.Query.TryGetValue("accountId", out var id) ? id : null;
            if (!cst.User.Accounts.Contains(accountId)) return Error(403, "error.security.account-not-permitted");
            var response = Json(new { });
            Issue(cst.User, AccountToken, accountId, response);
            return response;
        }

        private ProxyResponse SwitchAccount(ProxyRequest request, JObject body)
        {
            var cst = Find(request, Cst);
            if (cst == null) return Unauthorized();
            var accountId = (string)body["accountId"];
            if (!cst.User.Accounts.Contains(accountId)) return Error(403, "error.security.account-not-permitted");
            var response = Json(new { currentAccountId = accountId, currencyIsoCode = FindAccount(accountId)?.Currency, dealingEnabled = true });
            Issue(cst.User, AccountToken, accountId, response);
            return response;
        }

        /// <summary>
        /// Validation (record false) and reversal run the same checks; a reversal is then written
        /// to the account's ledger, and the row written is the answer.
        /// </summary>
        private ProxyResponse ReverseTrade(ProxyRequest request, string accountId, JObject body, bool record)
        {
            if (FindAccountToken(request, accountId) == null) return Unauthorized();
            var account = FindAccount(accountId);
            var trade = account?.Trades.Find(t => t.OrderId == (string)body["orderId"]);
            if (trade == null) return Error(404, "error.trade.not-found");
            var tradeDate = ((string)body["tradeDate"])?.Replace('-', '/');
            if (tradeDate != null && tradeDate != trade.TradeDate) return Error(400, "error.trade.date-mismatch");
            if (trade.Reversed) return Error(400, "error.trade.already-reversed");
            if (!record) return Json(trade);
            trade.Reversed = true;
            var market = FindMarket(trade.Epic);
            var row = JObject.FromObject(new
            {
                accountId,
                orderId = trade.OrderId,
                epic = trade.Epic,
                instrumentDesc = market?.Name,
                direction = trade.Direction == "BUY" ? "SELL" : "BUY",
                orderSize = trade.Size.ToString(CultureInfo.InvariantCulture),
                price = trade.Level.ToString(CultureInfo.InvariantCulture),
                currency = market?.Currency,
                tradeValue = (trade.Size * trade.Level).ToString(CultureInfo.InvariantCulture),
                tradeDate = DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                summaryCode = "REVERSAL",
                narrative = "Reversal of order " + trade.OrderId
            });
            account.Ledger.Add(row);
            return Json(row);
        }

        private ProxyResponse Agreements(string clientId)
        {
            if (!_data.Users.Exists(u => u.ClientId == clientId)) return Error(404, "error.client.not-found");
            var names = _data.Agreements.TryGetValue(clientId, out var unsigned) ? unsigned : new List<string>();
            return Json(names.Select(name => new { name }));
        }

        private static decimal? Number(JObject body, params string[] names)
        {
            foreach (var name in names)
            {
                if (decimal.TryParse((string)body[name], NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) return value;
            }
            return null;
        }

        /// <summary>
        /// The deposit of a new deal is size × level × the market's margin factor; an amend (the
        /// deal id ends the path) answers the change against the deal it amends. A guaranteed stop
        /// adds the limited-risk fee, size × the market's rate.
        /// </summary>
        private ProxyResponse Margin(ProxyRequest request, JObject body, string[] path)
        {
            var token = Find(request, AccountToken);
            if (token == null) return Unauthorized();
            var account = FindAccount(token.AccountId);
            var deal = path.Length > 4 ? account?.Trades.Find(t => t.DealId == path[4]) : null;
            if (path.Length > 4 && deal == null) return Error(404, "error.deal.not-found");
            var market = FindMarket(deal?.Epic ?? (string)body["epic"]);
            if (market == null) return Error(404, "error.market.not-found");
            var size = Number(body, "size", "orderSize") ?? deal?.Size;
            var level = Number(body, "level", "orderLevel") ?? deal?.Level;
            if (size == null || level == null) return Error(400, "error.request.size-and-level-required");
            var delta = Math.Round((size.Value * level.Value - (deal == null ? 0 : deal.Size * deal.Level)) * market.MarginFactor, 2);
            var fee = (string)body["guaranteedStop"] == "true" ? Math.Round(size.Value * market.LrFeeRate, 2) : 0m;
            var accountCurrency = account?.Currency ?? market.Currency;
            return Json(new
            {
                depositDeltaTradeCcy = new { currencyCode = market.Currency, amount = delta },
                depositDeltaAccountCcy = new { currencyCode = accountCurrency, amount = Math.Round(delta * _data.Rates[market.Currency] / _data.Rates[accountCurrency], 2) },
                lrFee = new { currencyCode = market.Currency, amount = fee }
            });
        }

        private static string Text(decimal value) => value.ToString(CultureInfo.InvariantCulture);

        private object Money(decimal amount, string currency) => new { currencyCode = currency, amount = Math.Round(amount, 2) };

        private decimal Convert(decimal amount, string from, string to) => amount * _data.Rates[from] / _data.Rates[to];

        /// <summary>
        /// Commission is the market's rate of the consideration, at least its minimum; a buy also
        /// pays stamp duty. Totals are given in the market's currency and in the account's.
        /// </summary>
        private object Charges(Market market, Account account, string direction, decimal size, decimal level)
        {
            var consideration = size * level;
            var commission = Math.Max(market.MinimumCommission, consideration * market.CommissionRate);
            var stampDuty = direction == "BUY" ? Math.Round(consideration * market.StampDutyRate, 2) : 0m;
            var charges = stampDuty > 0
                ? new[] { new { key = "STAMP_DUTY", displayName = "Stamp duty", amount = stampDuty, currencyCode = market.Currency } }
                : null;
            var chargesAndCommission = commission + stampDuty;
            var total = direction == "BUY" ? consideration + chargesAndCommission : consideration - chargesAndCommission;
            return new
            {
                charges,
                commission = new { key = "COMMISSION", displayName = "Commission", amount = Math.Round(commission, 2), currencyCode = market.Currency },
                totalConsiderationTradeCurrency = Money(consideration, market.Currency),
                totalChargesAndCommissionTradeCurrency = Money(chargesAndCommission, market.Currency),
                totalTradeCurrency = Money(total, market.Currency),
                totalConsiderationUsersBaseCurrency = Money(Convert(consideration, market.Currency, account.Currency), account.Currency),
                totalChargesAndCommissionUsersBaseCurrency = Money(Convert(chargesAndCommission, market.Currency, account.Currency), account.Currency),
                totalUsersBaseCurrency = Money(Convert(total, market.Currency, account.Currency), account.Currency)
            };
        }

        /// <summary>
        /// The account token and account of an account call, with the market it names; or the
        /// failure to answer.
        /// </summary>
        private ProxyResponse CheckAccountAndMarket(ProxyRequest request, string accountId, string epic, out Account account, out Market market)
        {
            account = FindAccount(accountId);
            market = FindMarket(epic);
            if (FindAccountToken(request, accountId) == null) return Unauthorized();
            if (account == null) return Error(404, "error.account.not-found");
            return market == null ? Error(404, "error.market.not-found") : null;
        }

        private ProxyResponse EstimateCharges(ProxyRequest request, JObject body)
        {
            var failure = CheckAccountAndMarket(request, (string)body["accountId"], (string)body["epic"], out var account, out var market);
            if (failure != null) return failure;
            var size = Number(body, "size");
            var level = Number(body, "level");
            if (size == null || level == null) return Error(400, "error.request.size-and-level-required");
            return Json(Charges(market, account, (string)body["direction"], size.Value, level.Value));
        }

        /// <summary>
        /// The whole number of units that the consideration, in the market's currency, buys at the
        /// order level, with the charges of that order.
        /// </summary>
        private ProxyResponse EstimateOrderSize(ProxyRequest request, JObject body)
        {
            var failure = CheckAccountAndMarket(request, (string)body["accountId"], (string)body["epic"], out var account, out var market);
            if (failure != null) return failure;
            var amount = Number(body, "considerationAmount");
            var level = Number(body, "orderLevel");
            var currency = (string)body["considerationCurrencyCode"] ?? market.Currency;
            if (amount == null || level == null || level <= 0 || !_data.Rates.ContainsKey(currency)) return Error(400, "error.request.consideration-and-level-required");
            var size = Math.Floor(Convert(amount.Value, currency, market.Currency) / level.Value);
            return Json(new { size = Text(size), charges = Charges(market, account, (string)body["direction"], size, level.Value) });
        }

        private static readonly string[] DateFormats = { "dd/MM/yyyy", "dd-MM-yyyy", "yyyy-MM-dd" };

        private static DateTime? Date(string text) =>
            DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;

        /// <summary>
        /// The account's ledger rows traded from the start date to the end date, both included,
        /// newest first, cut into pages of recordsPerPage; pageNumber counts from 1.
        /// </summary>
        private ProxyResponse LedgerHistory(ProxyRequest request, JObject body, string accountKey)
        {
            var accountId = (string)body["accountID"];
            if (FindAccountToken(request, accountId) == null) return Unauthorized();
            var account = FindAccount(accountId);
            if (account == null) return Error(404, "error.account.not-found");
            var start = Date((string)body["startDate"]);
            var end = Date((string)body["endDate"]);
            var page = (int?)body["pageNumber"] ?? 0;
            var perPage = (int?)body["recordsPerPage"] ?? 0;
            if (start == null || end == null) return Error(400, "error.request.invalid-date");
            if (page < 1 || perPage < 1) return Error(400, "error.request.invalid-page");
            var rows = account.Ledger.Where(r => Date((string)r["tradeDate"]) is DateTime d && d >= start && d <= end)
                .OrderByDescending(r => Date((string)r["tradeDate"])).ToList();
            var payload = new JObject
            {
                [accountKey] = accountId,
                ["startDate"] = (string)body["startDate"],
                ["endDate"] = (string)body["endDate"],
                ["pagination"] = JObject.FromObject(new { page, recordsPerPage = perPage, pageCount = (rows.Count + perPage - 1) / perPage, totalRecordCount = rows.Count }),
                ["txnHistory"] = new JArray(rows.Skip((page - 1) * perPage).Take(perPage))
            };
            return Json(new { success = true, payload });
        }

        /// <summary>
        /// The ledger row of the order on its trade date, as the asset entry, and its consideration
        /// as the cash entry.
        /// </summary>
        private ProxyResponse LedgerHistoryDetails(ProxyRequest request, JObject body)
        {
            var accountId = (string)body["accountID"];
            if (FindAccountToken(request, accountId) == null) return Unauthorized();
            var tradeDate = Date((string)body["tradeDate"]);
            var row = FindAccount(accountId)?.Ledger.Find(r => (string)r["orderId"] == (string)body["orderId"] &&
                (tradeDate == null || Date((string)r["tradeDate"]) == tradeDate));
            if (row == null) return Error(404, "error.order.not-found");
            var cash = new
            {
                accountId,
                epic = (string)row["epic"],
                marketName = (string)row["instrumentDesc"],
                narrative = "Consideration of order " + (string)row["orderId"],
                orderReference = (string)row["orderId"],
                summaryCode = (string)row["summaryCode"],
                tradeCurrency = (string)row["currency"],
                tradeDate = (string)row["tradeDate"],
                tradeValue = (string)row["tradeValue"]
            };
            return Json(new
            {
                success = true,
                payload = new { accountID = accountId, orderId = (string)row["orderId"], tradeDate = (string)row["tradeDate"], txnDetails = new { asset = row, cash = new[] { cash } } }
            });
        }

        private ProxyResponse MarketSummary(ProxyRequest request, string epic)
        {
            if (Find(request, AccountToken) == null) return Unauthorized();
            var market = FindMarket(epic);
            if (market == null) return Error(404, "error.market.not-found");
            return Json(new
            {
                description = new { marketName = market.Name },
                dealing = new { contractSize = Text(market.ContractSize), depositFactor = Text(market.MarginFactor * 100), unit = "SHARES" },
                trading = new { currency = market.Currency },
                charges = new
                {
                    marketInfoCommission = new { chargeUnit = "BASIS_POINTS", commissionChargeRate = (int)(market.CommissionRate * 10000), commissionCurrency = market.Currency },
                    marketInfoExternalCharges = market.StampDutyRate > 0
                        ? new[] { new { chargeDescription = "Stamp duty", chargeRate = (int)(market.StampDutyRate * 10000), chargeUnit = "BASIS_POINTS", currency = market.Currency, direction = "BUY" } }
                        : null
                }
            });
        }

        private ProxyResponse Fundamentals(string epic) =>
            epic != null && _data.Fundamentals.TryGetValue(epic, out var fundamentals)
                ? Json(new { fundamentals })
                : Error(404, "error.market.not-found");
    }
}
