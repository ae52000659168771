// Stand-in for Microsoft.AspNet.SignalR.Hub (Microsoft.AspNet.SignalR.Core, not served).
using System;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    public abstract class Hub : IDisposable
    {
        // The hub's callers; this stand-in keeps no connections, so the clients are those of the hub context (none).
        public IHubConnectionContext<dynamic> Clients { get; set; } = GlobalHost.ConnectionManager.GetHubContext<Hub>().Clients;

        public void Dispose()
        {
        }
    }
}
