// Stand-in for Microsoft.AspNet.SignalR.IHubContext (Microsoft.AspNet.SignalR.Core, not served).
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    public interface IHubContext
    {
        IHubConnectionContext<dynamic> Clients { get; }
    }
}
