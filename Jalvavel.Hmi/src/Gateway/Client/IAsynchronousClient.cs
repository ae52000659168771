// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// The asynchronous client GatewayApi keeps beside the synchronous one; nothing here calls it.
    /// </summary>
    public interface IAsynchronousClient
    {
    }
}
