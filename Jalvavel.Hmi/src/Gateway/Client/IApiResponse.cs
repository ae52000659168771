// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;
using System.Collections.Generic;
using System.Net;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// What came back from one call.
    /// </summary>
    public interface IApiResponse
    {
        HttpStatusCode StatusCode { get; }

        Multimap<string, string> Headers { get; }

        string ErrorText { get; }

        string RawContent { get; }

        object Content { get; }
    }
}
