// Stand-in for Microsoft.Owin.Security.Infrastructure.AuthenticationTokenReceiveContext (Microsoft.Owin, not served).
namespace Microsoft.Owin.Security.Infrastructure
{
    public class AuthenticationTokenReceiveContext
    {
        private readonly ISecureDataFormat<AuthenticationTicket> secureDataFormat;

        public AuthenticationTokenReceiveContext(IOwinContext context, ISecureDataFormat<AuthenticationTicket> secureDataFormat, string token)
        {
            OwinContext = context;
            this.secureDataFormat = secureDataFormat;
            Token = token;
        }

        public IOwinContext OwinContext { get; }

        public string Token { get; }

        public AuthenticationTicket Ticket { get; private set; }

        public void DeserializeTicket(string protectedData)
        {
            Ticket = secureDataFormat.Unprotect(protectedData);
        }

        public void SetTicket(AuthenticationTicket ticket)
        {
            Ticket = ticket;
        }
    }
}
