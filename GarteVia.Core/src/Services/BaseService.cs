using Microsoft.Extensions.Logging.Abstractions;

namespace GarteVia.Core.Services;

/// <summary>
/// Base of the backend services: holds the service provider the service was built with, resolves the
/// other services it calls through it, and logs under the category of the derived class.
/// </summary>
public abstract class BaseService : IService
{
    /// <summary>
    /// The provider the service was resolved from.
    /// </summary>
    protected IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Logger of the derived service; a null logger when no logger factory is registered.
    /// </summary>
    protected ILogger Logger { get; }

    protected BaseService(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        Logger = serviceProvider.GetService<ILoggerFactory>()?.CreateLogger(GetType()) ?? NullLogger.Instance;
    }

    /// <summary>
    /// Resolves a service that this service calls; throws when it is not registered.
    /// </summary>
    protected T GetService<T>() where T : notnull
    {
        return ServiceProvider.GetRequiredService<T>();
    }

    /// <summary>
    /// The parameter service of the application parameters T, as the service provider holds it.
    /// </summary>
    protected Parameters.IApplicationParameterService<T> GetParameters<T>() where T : ObvaTec.Parameters.ApplicationParameters, new()
        => GetService<Parameters.IApplicationParameterService<T>>();
}
