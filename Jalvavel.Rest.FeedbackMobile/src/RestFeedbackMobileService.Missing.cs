using System;
using System.Threading;
using System.Web.Http;
using System.Web.Http.SelfHost;
using Swashbuckle.Application;
using TeldaRia;
using Jalvavel.Rest.FeedbackMobile.LicenceManagement;
using Jalvavel.Rest.FeedbackMobile.Session;
using Core = ValvoNia.Base;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// The web API task that the constructor creates and Initialize starts; no piece holds it. Written from the
    /// fields it fills (baseURI, webApiStatus, the database names GetDiagnostic compares), the classes nothing else
    /// constructs (the session store, the licence context), the Swagger settings, and the self-host pattern of the
    /// interface service (023). The session store's sliding timeout is the token period's default (20 minutes, as the
    /// session check reads it); its leases are released when the web API stops.
    /// </summary>
    public partial class RestFeedbackMobileService
    {
        private LicenceContext licenceContext;

        private void RunWebApi(object state)
        {
            try
            {
                dbServer = parameters.DbServer;
                dbName = parameters.DbName;
                licenceContext = new LicenceContext(ModuleName, parameters.ProtectionKeyServer);
                new GlobalAppContext(20);

                baseURI = new Uri(string.Format("http://{0}:{1}/{2}", ip, port, baseUriPrefix));
                var config = GetWebApiConfiguration(baseURI);
                config.EnableSwagger(SwaggerDocConfig);
                using (var server = new HttpSelfHostServer(config))
                {
                    server.OpenAsync().Wait(cancelTknSrc.Token);
                    webApiStatus = new ServiceDiagnostic(ServiceDiagnosticStatus.Running, "Rest API OK");
                    Core.Log.WriteLog(Core.Enums.LogEventType.Information, "Rest API listening on " + baseURI);

                    cancelTknSrc.Token.WaitHandle.WaitOne();
                }
            }
            catch (Exception exception)
            {
                Core.Log.WriteLog(exception);
            }
            finally
            {
                webApiStatus = new ServiceDiagnostic(ServiceDiagnosticStatus.Stopped, "Rest API NOK");
                GlobalAppContext.ReleaseAllLeases();
                licenceContext?.Dispose();
            }
        }

        /// <summary>
        /// The web API served on the base address: the controllers by controller and action name, and the response
        /// header handler (RunWebApi adds the Swagger document).
        /// </summary>
        internal static HttpSelfHostConfiguration GetWebApiConfiguration(Uri baseAddress)
        {
            var config = new ExtendedHttpSelfHostConfiguration(baseAddress);
            config.MessageHandlers.Add(new AlternateMessageHandlers());
            config.Routes.MapHttpRoute("DefaultApi", "{controller}/{action}");
            config.Services.Replace(typeof(System.Web.Http.Dispatcher.IAssembliesResolver), new ServiceAssembliesResolver());
            return config;
        }

        /// <summary>
        /// The controllers are this assembly's. The default resolver hands the controller search every loaded assembly, and
        /// under Mono the search throws on a loaded dependency whose types do not load (TeldaRia's Makaretu mDNS types).
        /// </summary>
        private sealed class ServiceAssembliesResolver : System.Web.Http.Dispatcher.IAssembliesResolver
        {
            public System.Collections.Generic.ICollection<System.Reflection.Assembly> GetAssemblies() =>
                new[] { typeof(RestFeedbackMobileService).Assembly };
        }
    }
}
