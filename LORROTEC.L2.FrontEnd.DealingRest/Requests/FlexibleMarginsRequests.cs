/*
 * Holds two small session request models. One builds a token endpoint for an account and has the
 * CST value as its only JSON body field. The other carries an account id and a default-account
 * flag, and both of those are serialized.
 */
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using Newtonsoft.Json;
using RestSharp;

namespace LORROTEC.L2.FrontEnd.DealingRest.Requests
{
    /// <summary>
    /// AccountId stays out of the body and is used only to build the query string.
    /// </summary>
    public sealed class TokenSwitchRequest
    {

        private string _accountId;
        private string _cst;

        public TokenSwitchRequest(string accountId, string cst)
        {

            _accountId = accountId;
            _cst = cst;

        }

        [JsonIgnore]
        public string AccountId { get => _accountId; set => _accountId = value; }

        [JsonIgnore]
        public string Endpoint
        {
            get
            {
                // Account "ACC1" gives "/session/tokens?accountId=ACC1"; the value is inserted as
                // given, and null leaves "accountId=" empty.
                return string.Format("/session/tokens?accountId={0}", AccountId);
            }
        }

        [JsonProperty("CST")]
        public string CST { get => _cst; set => _cst = value; }
    }

    /// <summary>
    /// Has no endpoint or method of its own; both properties go into the JSON body under camelCase
    /// names.
    /// </summary>
    public sealed class ClientAccountSwitchRequest
    {
        private string _accountId;
        private bool _defaultAccount;

        public ClientAccountSwitchRequest(string accountId, bool defaultAccount)
        {
            _accountId = accountId;
            _defaultAccount = defaultAccount;
        }

        [JsonProperty("accountId")]
        public string AccountId { get => _accountId; set => _accountId = value; }
        [JsonProperty("defaultAccount")]
        public bool DefaultAccount { get => _defaultAccount; set => _defaultAccount = value; }
    }
}
