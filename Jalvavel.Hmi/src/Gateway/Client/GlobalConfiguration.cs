// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// The settings every new client starts from.
    /// </summary>
    public partial class GlobalConfiguration : Configuration
    {
        private static IReadableConfiguration _globalConfiguration = new GlobalConfiguration();

        public static IReadableConfiguration Instance
        {
            get { return _globalConfiguration; }
            set { _globalConfiguration = value; }
        }
    }
}
