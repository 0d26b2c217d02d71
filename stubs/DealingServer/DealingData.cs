// Stand-in for the broker's dealing API (see DealingApi.cs): the state it starts from, loaded from
// its data file, and what it changes as it answers.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace DealingServer
{
    public class User
    {
        public string Username;
        public string Password;
        /// <summary>An internal dealer, who signs in through LDAP and may act on any account.</summary>
        public bool Ldap;
        public string ClientId;
        public List<string> Accounts = new List<string>();
    }

    public class Trade
    {
        public string OrderId;
        public string DealId;
        public string Epic;
        public string Direction;
        public decimal Size;
        public decimal Level;
        /// <summary>dd/MM/yyyy</summary>
        public string TradeDate;
        public bool Reversed;
    }

    public class Account
    {
        public string AccountId;
        public string Currency;
        public List<Trade> Trades = new List<Trade>();
        /// <summary>Ledger rows in the shape of the ledger history answers.</summary>
        public List<JObject> Ledger = new List<JObject>();
    }

    public class Market
    {
        public string Epic;
        public string Name;
        public string Currency;
        public decimal MarginFactor;
        public decimal ContractSize;
        /// <summary>Premium of a guaranteed stop, per unit of size.</summary>
        public decimal LrFeeRate;
        public decimal CommissionRate;
        public decimal MinimumCommission;
        /// <summary>Charged on buys only.</summary>
        public decimal StampDutyRate;
    }

    public class DealingData
    {
        public List<User> Users = new List<User>();
        public List<Account> Accounts = new List<Account>();
        public List<Market> Markets = new List<Market>();
        /// <summary>Value of one unit of each currency in GBP.</summary>
        public Dictionary<string, decimal> Rates = new Dictionary<string, decimal>();
        /// <summary>Unsigned agreements by client id.</summary>
        public Dictionary<string, List<string>> Agreements = new Dictionary<string, List<string>>();
        public Dictionary<string, JObject> Fundamentals = new Dictionary<string, JObject>();
    }

    public class Token
    {
        public string Value;
        public string Header;
        public User User;
        /// <summary>The account an X-SECURITY-TOKEN is for; null for a CST.</summary>
        public string AccountId;
    }
}
