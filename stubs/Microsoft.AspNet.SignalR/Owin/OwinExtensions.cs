// Stand-in for Owin.OwinExtensions (Microsoft.AspNet.SignalR.Core, not served): MapSignalR adds no endpoint here (this
// stand-in keeps no connections); requests go on down the pipeline.
namespace Owin
{
    public static class OwinExtensions
    {
        public static IAppBuilder MapSignalR(this IAppBuilder builder)
        {
            return builder;
        }

        public static IAppBuilder MapSignalR(this IAppBuilder builder, string path, Microsoft.AspNet.SignalR.HubConfiguration configuration)
        {
            return builder;
        }
    }
}
