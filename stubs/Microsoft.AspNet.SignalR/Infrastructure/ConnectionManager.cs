// Stand-in for Microsoft.AspNet.SignalR.Infrastructure.ConnectionManager (Microsoft.AspNet.SignalR.Core, not served): this
// stand-in keeps no connections, so a message sent to all clients reaches none.
using System.Dynamic;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR.Infrastructure
{
    public class ConnectionManager : IConnectionManager
    {
        public IHubContext GetHubContext<T>() where T : Hub
        {
            return new HubContext();
        }

        private sealed class HubContext : IHubContext
        {
            public IHubConnectionContext<dynamic> Clients { get; } = new HubConnectionContext();
        }

        private sealed class HubConnectionContext : IHubConnectionContext<object>
        {
            public object All { get; } = new NoClients();
        }

        private sealed class NoClients : DynamicObject
        {
            public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
            {
                result = null;
                return true;
            }
        }
    }
}
