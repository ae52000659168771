/*
 * Hosts an OWIN web app as a Windows service and advertises it over DNS service discovery. OnStart
 * sets up file logging, starts the web host at the given URL with Startup, then advertises the
 * supplied profile. OnStop undoes this: it disposes the host, then unadvertises and disposes
 * discovery, logging each step. The fields hold what OnStart creates and OnStop releases.
 */
namespace GarteVia.API
{
	using Makaretu.Dns;
	using Microsoft.Owin.Hosting;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using System;
	using System.IO;
	using System.ServiceProcess;
	internal class BackendService : ServiceBase
	{
		private IDisposable server;

		private string url;

		private ServiceProfile advertizerServiceProfile;

		private ServiceDiscovery serviceDiscovery;

		private bool traceEnabled;

		public BackendService(string url, ServiceProfile advertizerService, bool traceEnabled)
		{
			this.url = url;
			advertizerServiceProfile = advertizerService;
			this.traceEnabled = traceEnabled;
		}

		protected override void OnStart(string[] args)
		{
			SetupLogging();
			server = WebApp.Start<Startup>(url);
			serviceDiscovery = new ServiceDiscovery();
			serviceDiscovery.Advertise(advertizerServiceProfile);
		}

		protected override void OnStop()
		{
			Log.WriteLog(LogEventType.Information, ResourceStrings.LookupString(26228), "", "");
			// Both null checks cover a stop after a partial start, for example when WebApp.Start
			// threw and discovery was never created.
			if (server != null)
			{
				Log.WriteLog(LogEventType.Information, ResourceStrings.LookupString(25659), "", "");
				server.Dispose();
			}
			if ((object)serviceDiscovery != null)
			{
				Log.WriteLog(LogEventType.Information, ResourceStrings.LookupString(25632), "", "");
				// Unadvertise runs before Dispose, while the discovery object is still live.
				serviceDiscovery.Unadvertise();
				serviceDiscovery.Dispose();
			}
			Log.WriteLog(LogEventType.Information, ResourceStrings.LookupString(25722), "", "");
			base.OnStop();
		}

		private void InitializeComponent()
		{
			ServiceName = ResourceStrings.LookupString(25792);
		}

		private void SetupLogging()
		{
			string logFilePath = default(string);
			string serviceName = ResourceStrings.LookupString(25831);
			// The OR means traceEnabled can only switch argument logging on; it never clears a
			// value already set.
			Variables.LogArgs |= traceEnabled;
			logFilePath = GetLogFilePath(serviceName);
			Log.StartSession(LogTarget.File, logFilePath, serviceName);
			// Only the enabled message also reports the log file path.
			if (Variables.LogArgs)
			{
				Log.WriteLog(LogEventType.Information, string.Format(ResourceStrings.LookupString(25878), Variables.LogArgs, logFilePath), "", "");
				return;
			}
			Log.WriteLog(LogEventType.Information, string.Format(ResourceStrings.LookupString(25917), Variables.LogArgs), "", "");
		}

		private static string GetLogFilePath(string serviceName)
		{
			// The path is the ApplicationData folder, then a fixed subfolder, then a file name
			// formatted from serviceName.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ResourceStrings.LookupString(25899), string.Format(ResourceStrings.LookupString(25941), serviceName));
		}
	}
}
