/*
 * OWIN startup that allows cross-origin requests from any origin and serves SignalR hubs at the
 * application root.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Hosting;
using Owin;

namespace Jalvavel.InterfaceService
{
    public class InterfaceServiceWebAppStartup
    {
        public void Configuration(IAppBuilder app)
        {
            app.UseCors(CorsOptions.AllowAll);
            app.MapSignalR("", new HubConfiguration());
        }
    }
}
