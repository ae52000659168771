// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System.IO;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// A file sent in a call.
    /// </summary>
    public class FileParameter
    {
        public string Name { get; set; } = "no_name_provided";

        public string ContentType { get; set; }

        public Stream Content { get; set; }

        public FileParameter(Stream content)
        {
            Content = content;
        }
    }
}
