// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// What goes with one call: headers, query parameters and body.
    /// </summary>
    public class RequestOptions
    {
        public Multimap<string, string> HeaderParameters { get; set; } = new Multimap<string, string>();

        public Multimap<string, string> QueryParameters { get; set; } = new Multimap<string, string>();

        public object Data { get; set; }

        public string Operation { get; set; }

        public int OperationIndex { get; set; }
    }
}
