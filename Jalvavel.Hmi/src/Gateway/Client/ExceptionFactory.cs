// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// Turns a response into the exception to throw, or null to accept it.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IApiResponse response);
}
