using GarteVia.Core.Messaging;
using ObvaTec.Enums;

namespace GarteVia.Service.Services.Backend;

/// <summary>
/// The interface's names joined to the service's own (the service was written against another version of
/// IDiagnosticService: the same checks, named after what they read and without a cancellation token).
/// </summary>
public partial class DiagnosticService
{
    Task<Result<List<Tuple<string, DiagnosticStatus>>>> IDiagnosticService.GetSystemDiagnostics(CancellationToken cancellationToken) => HostProperties();

    Task<Result<List<Tuple<string, DiagnosticStatus>>>> IDiagnosticService.GetAssembliesDiagnostics(CancellationToken cancellationToken) => ApplicationProperties();

    Task<Result<List<Tuple<string, DiagnosticStatus>>>> IDiagnosticService.GetDatabaseParametersDiagnostics(CancellationToken cancellationToken) => DatabaseProperties();

    Task<Result<List<Tuple<string, DiagnosticStatus>>>> IDiagnosticService.GetDatabaseServerDiagnostics(CancellationToken cancellationToken) => DatabaseAccessSelects();

    Task<Result<List<Tuple<string, DiagnosticStatus>>>> IDiagnosticService.GetBackendDiagnostics(CancellationToken cancellationToken) => BackendProperties();

    Task<Result<string>> IDiagnosticService.GetBackendVersion(CancellationToken cancellationToken) => BackendVersion();

    Task<Result<string>> IDiagnosticService.GetBackendEnvironment(CancellationToken cancellationToken) => EnvironmentName();

    Task<Result<bool>> IDiagnosticService.HasDebugger(CancellationToken cancellationToken) => Debug();

    Task<Result<bool>> IDiagnosticService.IsDevelopment(CancellationToken cancellationToken) => DevelopmentBuild();

    Task<Result<bool>> IDiagnosticService.IsDatabaseConfigured(CancellationToken cancellationToken) => DatabaseConfigured();

    Task<Result<bool>> IDiagnosticService.IsDatabaseConnected(CancellationToken cancellationToken) => DatabaseAccessDapper();

    Task<Result<List<string>>> IDiagnosticService.GetBackendServices(CancellationToken cancellationToken) => BackendNames();
}
