using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the application name associated with the backend.
/// </summary>
public enum BackendApplication
{
    /// <summary>
    /// Unknown is zero, so an unset domain never points at a real backend. Values are implicit, so
    /// appending at the end keeps existing numbers stable.
    /// </summary>
    Unknown,
    /// <summary>
    /// Service is the infrastructure entry rather than a functional domain.
    /// </summary>
    Service,          // Microservice infrastructure ("connection string")

    Authentication,   // Authenticates users.

    Authorization,    // Applies permissions to users.

    Gateway,          // Manage connections between all services.

    Cad,              // Manage CAD projects.

    Data,             // Manage Assemblies and parts. Permissions and pools.

    Stock,            // Manage Materials and Dimensions of parts.

    DbUtils,          // General tools to manage a project DB.

    Process,          // Manage all processes and work units.

    ProjectManager,   // Manage ProM data.

    Reporting,        // Manage reporting.

    Analysis,         // Re-analysis (mass calculation) and similar things.

    Shipping,         // Manage shipping units.

    Center,           // The central backend that runs the others.

    // The applications that GarteVia.Core's HttpService routes, from another version; appended so that the numbers
    // above stay as they are.
    Backend,
    Core,
    Updater,
    Setup,
    Scheduler,
    Logger,
    LogReceiver,
    Html,
    Download,
    ClientDiscovery,
    NodeDiscovery,
}
