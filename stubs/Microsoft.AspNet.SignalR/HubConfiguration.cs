// Stand-in for Microsoft.AspNet.SignalR.HubConfiguration (Microsoft.AspNet.SignalR.Core, not served): the hub settings
// handed to MapSignalR; this stand-in keeps no connections, so nothing reads them.
namespace Microsoft.AspNet.SignalR
{
    public class HubConfiguration
    {
    }
}
