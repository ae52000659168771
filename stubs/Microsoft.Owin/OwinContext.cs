// Stand-in for Microsoft.Owin.OwinContext (Microsoft.Owin, not served): the request's context over its OWIN environment.
using System.Collections.Generic;
using System.Security.Claims;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public class OwinContext : IOwinContext
    {
        public OwinContext(IDictionary<string, object> environment)
        {
            Environment = environment;
            Request = new OwinRequest(environment);
            Response = new OwinResponse(environment);
            Authentication = new AuthenticationManager(this);
        }

        public IOwinRequest Request { get; }

        public IOwinResponse Response { get; }

        public IAuthenticationManager Authentication { get; }

        public IDictionary<string, object> Environment { get; }

        public T Get<T>(string key)
        {
            return Environment.TryGetValue(key, out object value) && value is T typed ? typed : default(T);
        }

        public IOwinContext Set<T>(string key, T value)
        {
            Environment[key] = value;
            return this;
        }

        private sealed class AuthenticationManager : IAuthenticationManager
        {
            private readonly OwinContext context;

            internal AuthenticationManager(OwinContext context)
            {
                this.context = context;
            }

            public ClaimsPrincipal User
            {
                get { return context.Get<ClaimsPrincipal>("server.User"); }
                set { context.Set("server.User", value); }
            }
        }
    }
}
