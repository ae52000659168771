// Stand-in for Microsoft.AspNet.SignalR.Hubs.IHubConnectionContext<T> (Microsoft.AspNet.SignalR.Core, not served).
namespace Microsoft.AspNet.SignalR.Hubs
{
    public interface IHubConnectionContext<T>
    {
        T All { get; }
    }
}
