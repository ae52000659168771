// Stand-in for Microsoft.Owin.Security.Provider.BaseValidatingTicketContext<TOptions> (Microsoft.Owin, not served).
using System.Security.Claims;

namespace Microsoft.Owin.Security.Provider
{
    public abstract class BaseValidatingTicketContext<TOptions> : BaseValidatingContext<TOptions>
    {
        protected BaseValidatingTicketContext(IOwinContext context, TOptions options, AuthenticationTicket ticket)
            : base(context, options)
        {
            Ticket = ticket;
        }

        public AuthenticationTicket Ticket { get; private set; }

        public bool Validated(AuthenticationTicket ticket)
        {
            Ticket = ticket;
            return Validated();
        }

        public bool Validated(ClaimsIdentity identity)
        {
            return Validated(new AuthenticationTicket(identity, Ticket?.Properties ?? new AuthenticationProperties()));
        }
    }
}
