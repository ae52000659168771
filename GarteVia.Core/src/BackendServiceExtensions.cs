using MediatR;

namespace GarteVia.Core;

/// <summary>
/// Registers the pieces of a backend's application layer on the backend's own builder.
/// </summary>
public static class BackendServiceExtensions
{
	/// <summary>
	/// Adds MediatR to the backend's services, configured by the caller (the handler assemblies
	/// and the pipeline behaviors).
	/// </summary>
	public static IBackend RegisterServices(this IBackend backend, Action<MediatRServiceConfiguration> configuration)
	{
		ArgumentNullException.ThrowIfNull(backend);
		_ = backend.Builder ?? throw new InvalidOperationException(BackendRunErrorMessages.BackendNotFullyInitialized);

		backend.Builder.Services.AddMediatR(configuration);

		return backend;
	}
}
