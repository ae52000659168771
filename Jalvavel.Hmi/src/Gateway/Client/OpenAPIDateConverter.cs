// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using Newtonsoft.Json.Converters;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// Reads and writes a date-only value as yyyy-MM-dd.
    /// </summary>
    public class OpenAPIDateConverter : IsoDateTimeConverter
    {
        public OpenAPIDateConverter()
        {
            DateTimeFormat = "yyyy-MM-dd";
        }
    }
}
