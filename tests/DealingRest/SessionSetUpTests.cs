/*
 * Checks how InitialiseTokenManager.SetUp turns the session set by Host.SetSession into an
 * environment and a token manager. Each test sets the session's environment name, account, LDAP
 * flag and tokens, then calls SetUp with RestAPI.Instance and MainSessionView.SessionState. It
 * then reads the static Environment and TokenManager that SetUp leaves behind. Because that result
 * is static, each test sets its own session before asserting. The last test depends on a second
 * SetUp call, made without login data, leaving the first call's environment in place.
 */
using System.Linq;
using L2.Business.Rest.Comms;
using L2.Business.Rest.Session;
using LORROTEC.L2.FrontEnd.DealingRest.Environments;
using LORROTEC.L2.FrontEnd.DealingRest.Factory;
using LORROTEC.L2.FrontEnd.DealingRest.TokenManagement;
using Xunit;

namespace LORROTEC.L2.FrontEnd.Tests.DealingRest
{
    public class SessionSetUpTests
    {
        [Fact]
        public void DealerSessionGivesDealerEnvironmentAndSeedsBothTokens()
        {
            // With ldap false, SetUp picks the dealer environment, and this hyphenated name maps
            // to the Uat type. The theory below maps the unhyphenated spelling to Test instead.
            Host.SetSession("Pre-Production", "ACC1", ldap: false, cst: "cst-1", accountToken: "xst-1");
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);

            var environment = Assert.IsType<DealingRestL2DealerEnvironment>(InitialiseTokenManager.Environment);
            Assert.Equal(DealingRestEnvironmentType.Uat, environment.EnvironmentType);
            Assert.Equal("https://web-api.broker.example/", environment.BaseUrl);
            Assert.Equal("dealer1", environment.Username);
            Assert.True(environment.IsLoggedIn);
            var tokenManager = Assert.IsType<L2DealerTokenManager>(InitialiseTokenManager.TokenManager);
            // Clearing the cache and calling SetUp again shows that SetUp itself seeds both tokens
            // from the session. Without the second call, the tokens could simply be left over from
            // the first call.
            tokenManager.ClearSecurityTokens();
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);
            var tokens = InitialiseTokenManager.TokenManager.GetSecurityTokens("ACC1").ToList();
            // The CST comes before the account token, and both are filed under the session's
            // account rather than any other identifier.
            Assert.Equal(new[] { "cst-1", "xst-1" }, tokens.Select(t => t.Parameter.Value));
            Assert.All(tokens, t => Assert.Equal("ACC1", t.Identifier));
        }

        [Fact]
        public void LdapSessionGivesInternalEnvironmentAndKeepsOnlyTheAccountToken()
        {
            Host.SetSession("Demo", "ACC2", ldap: true, cst: "cst-2", accountToken: "xst-2");
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);

            Assert.IsType<DealingRestL2LdapEnvironment>(InitialiseTokenManager.Environment);
            Assert.Equal("https://demo-ep4int.corp.example/", InitialiseTokenManager.Environment.BaseUrl);
            // The LDAP manager hands back only the account token, whatever identifier is asked
            // for, because it keeps no CST (see TokenCacheTests).
            var tokenManager = Assert.IsType<LightweightDirectoryAccessProtocolTokenManager>(InitialiseTokenManager.TokenManager);
            Assert.Equal(new object[] { "xst-2" }, tokenManager.GetSecurityTokens("any", false).Select(t => t.Parameter.Value));
        }

        /// <summary>
        /// The last case differs from the dealer test's name only by its hyphen, yet it gives Test
        /// rather than Uat: the two spellings are not treated alike.
        /// </summary>
        [Theory]
        [InlineData("Test", DealingRestEnvironmentType.Test, "https://net-api.broker.example/")]
        [InlineData("Demo", DealingRestEnvironmentType.Demo, "https://demo-api.broker.example/")]
        [InlineData("Production", DealingRestEnvironmentType.Production, "https://api.broker.example/")]
        [InlineData("Preproduction", DealingRestEnvironmentType.Test, "https://net-api.broker.example/")]
        public void EnvironmentNameChoosesTheAddress(string name, DealingRestEnvironmentType type, string baseUrl)
        {
            Host.SetSession(name, "ACC1", ldap: false);
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);

            Assert.Equal(type, InitialiseTokenManager.Environment.EnvironmentType);
            Assert.Equal(baseUrl, InitialiseTokenManager.Environment.BaseUrl);
        }

        [Fact]
        public void WithoutLoginDataTheEarlierSetUpIsKept()
        {
            Host.SetSession("Demo", "ACC1", ldap: false);
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);
            var environment = InitialiseTokenManager.Environment;

            Host.SetSession("Production", "ACC1", ldap: true);
            // With the secure login data removed, SetUp leaves the earlier Demo dealer environment
            // in place, even though the session now asks for Production over LDAP.
            MainSessionView.Instance.SecureLoginData = null;
            InitialiseTokenManager.SetUp(RestAPI.Instance, MainSessionView.SessionState);

            Assert.Same(environment, InitialiseTokenManager.Environment);
        }
    }
}
