// Stand-in for Microsoft.AspNet.SignalR.GlobalHost (Microsoft.AspNet.SignalR.Core, not served).
using Microsoft.AspNet.SignalR.Infrastructure;

namespace Microsoft.AspNet.SignalR
{
    public static class GlobalHost
    {
        public static IConnectionManager ConnectionManager { get; } = new ConnectionManager();
    }
}
