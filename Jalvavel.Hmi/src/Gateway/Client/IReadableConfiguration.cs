// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System.Collections.Generic;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// Settings a client reads: where the gateway is, the headers sent with every call and the time-out.
    /// </summary>
    public interface IReadableConfiguration
    {
        string BasePath { get; }

        IDictionary<string, string> DefaultHeaders { get; }

        int Timeout { get; }
    }
}
