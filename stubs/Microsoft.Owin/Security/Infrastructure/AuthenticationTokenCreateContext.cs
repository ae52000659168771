// Stand-in for Microsoft.Owin.Security.Infrastructure.AuthenticationTokenCreateContext (Microsoft.Owin, not served).
namespace Microsoft.Owin.Security.Infrastructure
{
    public class AuthenticationTokenCreateContext
    {
        private readonly ISecureDataFormat<AuthenticationTicket> secureDataFormat;

        public AuthenticationTokenCreateContext(IOwinContext context, ISecureDataFormat<AuthenticationTicket> secureDataFormat, AuthenticationTicket ticket)
        {
            OwinContext = context;
            this.secureDataFormat = secureDataFormat;
            Ticket = ticket;
        }

        public IOwinContext OwinContext { get; }

        public string Token { get; private set; }

        public AuthenticationTicket Ticket { get; private set; }

        public string SerializeTicket()
        {
            return secureDataFormat.Protect(Ticket);
        }

        public void SetToken(string tokenValue)
        {
            Token = tokenValue;
        }
    }
}
