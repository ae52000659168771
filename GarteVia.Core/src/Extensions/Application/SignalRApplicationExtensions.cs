using NLog;
using GarteVia.Core.Hubs;

namespace GarteVia.Core.Extensions.Application;

public static class SignalRApplicationExtensions
{
	/// <summary>
	/// Maps the notification hubs of the backend, each under /hubs/ and its class name.
	/// </summary>
	public static WebApplication MapSignalREndpoints(this WebApplication app)
	{
		var log = LogManager.GetCurrentClassLogger();
		log.Trace(@"Starting map SignalR hubs...");

		app.MapHub<BackendNotificationHub>("/hubs/" + nameof(BackendNotificationHub));
		app.MapHub<WorkUnitNotificationHub>("/hubs/" + nameof(WorkUnitNotificationHub));
		app.MapHub<WorkUnitsNotificationHub>("/hubs/" + nameof(WorkUnitsNotificationHub));

		return app;
	}
}
