/*
 * Exercises the token caches of the dealer and LDAP token managers directly, without going through
 * SetUp. Headers builds a RestSharp header list as a server answer would carry it, always
 * including a Content-Type header that is not a token. Cached flattens the cache into sorted
 * identifier:name=value strings, so the assertions do not depend on cache order. Each test clears
 * the cache before feeding answers through ProcessSecurityTokens.
 */
using System.Collections.Generic;
using System.Linq;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using RestSharp;
using Xunit;

namespace LORROTEC.L2.FrontEnd.Tests.DealingRest
{
    public class TokenCacheTests
    {
        private static IList<Parameter> Headers(params string[] nameValues)
        {
            var headers = new List<Parameter> { new Parameter("Content-Type", "application/json", ParameterType.HttpHeader) };
            // Arguments pair up as name then value, so ("CST", "c1") adds one CST header after the
            // Content-Type header.
            for (var i = 0; i < nameValues.Length; i += 2)
                headers.Add(new Parameter(nameValues[i], nameValues[i + 1], ParameterType.HttpHeader));
            return headers;
        }

        private static string[] Cached(IRestfulTokenManager tokenManager) =>
            tokenManager.GetCachedSecurityTokens().Select(t => t.Identifier + ":" + t.Parameter.Name + "=" + t.Parameter.Value).OrderBy(s => s).ToArray();

        [Fact]
        public void DealerTokensAreKeptPerHeaderAndTheAccountTokenOnlyForItsAccount()
        {
            var tokenManager = new L2DealerTokenManager(new DealingRestL2DealerEnvironment(DealingRestEnvironmentType.Test, "u", "p"));
            tokenManager.ClearSecurityTokens();
            tokenManager.ProcessSecurityTokens("ACC1", Headers("CST", "c1", "X-SECURITY-TOKEN", "x1"));
            // A second answer carrying only a CST replaces the cached CST value. The earlier
            // X-SECURITY-TOKEN stays cached, so the cache holds one entry per header name.
            tokenManager.ProcessSecurityTokens("ACC1", Headers("CST", "c2"));

            Assert.Equal(new[] { "ACC1:CST=c2", "ACC1:X-SECURITY-TOKEN=x1" }, Cached(tokenManager));
            // Looking up "acc1" still finds the entries stored under "ACC1", so account matching
            // ignores case.
            Assert.Equal(new object[] { "c2", "x1" }, tokenManager.GetSecurityTokens("acc1", true).Select(t => t.Parameter.Value));

            // Another account's token needs a switch, and the token switch needs a CST: with none
            // cached there is nothing to send.
            tokenManager.ClearSecurityTokens();
            Assert.Empty(tokenManager.GetCachedSecurityTokens());
            tokenManager.ProcessSecurityTokens("ACC1", Headers("X-SECURITY-TOKEN", "x1"));
            Assert.Null(tokenManager.GetSecurityTokens("ACC2", true));
        }

        [Fact]
        public void LdapManagerDropsItsTokenWhenAnAnswerLacksIt()
        {
            var tokenManager = new LightweightDirectoryAccessProtocolTokenManager(new DealingRestL2LdapEnvironment(DealingRestEnvironmentType.Test, "u", "p"));
            tokenManager.ClearSecurityTokens();
            // From an answer with both headers, the LDAP manager caches only X-SECURITY-TOKEN; the
            // CST is dropped.
            tokenManager.ProcessSecurityTokens("ldap1", Headers("CST", "c1", "X-SECURITY-TOKEN", "x1"));
            Assert.Equal(new[] { "ldap1:X-SECURITY-TOKEN=x1" }, Cached(tokenManager));

            // An answer without X-SECURITY-TOKEN removes the cached one, so the lookup returns an
            // empty sequence rather than the old value.
            tokenManager.ProcessSecurityTokens("ldap1", Headers("CST", "c2"));
            Assert.Empty(tokenManager.GetSecurityTokens("ldap1", false));
        }
    }
}
