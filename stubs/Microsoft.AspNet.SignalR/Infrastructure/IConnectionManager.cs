// Stand-in for Microsoft.AspNet.SignalR.Infrastructure.IConnectionManager (Microsoft.AspNet.SignalR.Core, not served).
namespace Microsoft.AspNet.SignalR.Infrastructure
{
    public interface IConnectionManager
    {
        IHubContext GetHubContext<T>() where T : Hub;
    }
}
