/*
 * Runs as a Windows service that, on start, opens a file log, starts an OWIN web app at an HTTP
 * address built from the given IP and port, advertises a DNS-SD service profile, and then
 * initializes the CNC service. On stop it shuts things down in roughly the reverse order: the CNC
 * service first, then the HTTP server, then the advertisement. The constructor only stores
 * settings and wraps the CNC service; nothing runs until OnStart.
 */
using Makaretu.Dns;
using Microsoft.Owin.Hosting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Configuration.Install;
using System.ServiceProcess;

namespace GarteVia.Cn.API
{
    class BackendService : ServiceBase
    {
        private IDisposable server;
        private string url;

        private ServiceProfile advertizerServiceProfile;
        private ServiceDiscovery serviceDiscovery;

        private bool traceEnabled;

        private CncService cncService;

        public BackendService(string ip, ushort portNumber, ServiceProfile advertizerService, bool traceEnabled)
        {
            // The CncService is passed through CncServiceHelper.InitInstance here, but its
            // Initialize call waits until OnStart, after the server and advertisement are up.
            cncService = CncServiceHelper.InitInstance(new CncService(ip, portNumber));
            this.traceEnabled = traceEnabled;
            this.url = string.Format("http://{0}:{1}", ip, portNumber);
            this.advertizerServiceProfile = advertizerService;
        }

        protected override void OnStart(string[] args)
        {
            // Logging is set up before anything else so that later startup steps can write to the
            // session.
            SetupLogging();
            server = WebApp.Start<Startup>(url);

            serviceDiscovery = new ServiceDiscovery();
            serviceDiscovery.Advertise(advertizerServiceProfile);

            cncService.Initialize();
        }

        protected override void OnStop()
        {
            cncService.Dispose();
            cncService = null;
            Log.WriteLog(LogEventType.Information, ResourceStrings.GetString(26714));
            if (null != server)
            {
                Log.WriteLog(LogEventType.Information, $"{nameof(CncService)} - HTTP server is being shut down...");
                server.Dispose();
            }
            if (null != serviceDiscovery)
            {
                Log.WriteLog(LogEventType.Information, $"{nameof(ServiceDiscovery)} - Unadvertise service...");
                // The profile is withdrawn before the discovery object is disposed.
                serviceDiscovery.Unadvertise();
                serviceDiscovery.Dispose();
            }

            Log.WriteLog(LogEventType.Information, $"{nameof(CncService)} - Shut down process completed.");

            base.OnStop();
        }

        private void InitializeComponent()
        {
            ServiceName = Tokens.ServiceName;
        }

        private void SetupLogging()
        {
            string logFilePath;
            string serviceName = Tokens.ServiceName;

            // The trace flag can only switch LogArgs on; if LogArgs is already true, it stays
            // true.
            Variables.LogArgs |= traceEnabled;
            logFilePath = GetLogFilePath(serviceName);
            Log.StartSession(ValvoNia.Base.Enums.LogTarget.File, logFilePath, serviceName);

            // The log file path is written only when LogArgs is on.
            if (Variables.LogArgs)
            {
                Log.WriteLog(LogEventType.Information, string.Format("Config: {0}; logfile: {1}", Variables.LogArgs, logFilePath));
            }
            else
            {
                Log.WriteLog(LogEventType.Information, string.Format("Config: {0}", Variables.LogArgs));
            }
        }

        static string GetLogFilePath(string serviceName)
        {
            // For example, service name "Svc" gives ApplicationData\.sputnik\Svc.log under the
            // profile of the account running the service.
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".sputnik", string.Format("{0}.log", serviceName));
        }
    }
}
