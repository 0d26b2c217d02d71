// Stand-in for the L2 front end's REST session (L2.Business): plain holders of the state that the
// host sets after its own login; whoever plays the host (an example, a test) fills them.
using System.Runtime.InteropServices;
using System.Security;
using RestSharp;

namespace L2.Business.Rest.Comms
{
    using Utils;

    public interface IRestAPI
    {
        bool LoginModeLDAP { get; }
        Login.LoginStates LoginState { get; }
        Parameter SSOToken { get; }
        Parameter ClientToken { get; }
    }

    public class RestAPI : IRestAPI
    {
        public static RestAPI Instance { get; set; } = new RestAPI();

        public bool LoginModeLDAP { get; set; }
        public Login.LoginStates LoginState { get; set; }
        public Parameter SSOToken { get; set; }
        public Parameter ClientToken { get; set; }
    }
}

namespace L2.Business.Rest.Session
{
    using Utils;

    public class Environment
    {
        public string Name { get; set; }
    }

    public class Account
    {
        public string AccountId { get; set; }
    }

    public class SessionStateModel
    {
        public Environment SessionEnvironment { get; set; }
        public Account CurrentAccount { get; set; }
    }

    public class MainSessionView
    {
        public static MainSessionView Instance { get; set; } = new MainSessionView();
        public static SessionStateModel SessionState { get; set; }

        public LoginSecure SecureLoginData { get; set; }
    }
}

namespace L2.Business.Rest.Utils
{
    public class Login
    {
        public enum LoginStates
        {
            LoggedOut,
            LoggedIn
        }

        public string username;
        public string password;

        public Login(string username, string password)
        {
            this.username = username;
            this.password = password;
        }
    }

    public class LoginSecure
    {
        public SecureString Username { get; set; }
        public SecureString Password { get; set; }

        public static SecureString ConvertToSecureString(string value)
        {
            var secure = new SecureString();
            foreach (var c in value) secure.AppendChar(c);
            return secure;
        }

        public static string ConvertToUnSecureString(SecureString value)
        {
            var pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try { return Marshal.PtrToStringUni(pointer); }
            finally { Marshal.ZeroFreeGlobalAllocUnicode(pointer); }
        }
    }
}
