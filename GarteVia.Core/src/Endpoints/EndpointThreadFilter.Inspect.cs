namespace GarteVia.Core.Endpoints;

public partial class EndpointThreadFilter
{
	/// <summary>
	/// Traces which thread serves which request of the backend.
	/// </summary>
	private void InspectContext(EndpointFilterInvocationContext context) =>
		logger.LogTrace("{Backend}: thread {ThreadId} serves {Method} {Path}",
			backend.Name,
			Environment.CurrentManagedThreadId,
			context.HttpContext.Request.Method,
			context.HttpContext.Request.Path);
}
