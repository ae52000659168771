/*
 * Declares asynchronous diagnostic queries for the backend: five return lists of label and
 * DiagnosticStatus pairs for the system, assemblies, database parameters, database server and
 * backend; two return strings; four return flags; and one lists service names. Each wraps its
 * value in a Result and takes an optional cancellation token.
 */
using GarteVia.Core.Messaging;
using ObvaTec.Enums;

namespace GarteVia.Service.Services.Backend;

public interface IDiagnosticService
{
    /// <summary>
    /// The Tuple items have no names, so callers read the label as Item1 and its status as Item2.
    /// </summary>
    Task<Result<List<Tuple<string, DiagnosticStatus>>>> GetSystemDiagnostics(CancellationToken cancellationToken = default);
    Task<Result<List<Tuple<string, DiagnosticStatus>>>> GetAssembliesDiagnostics(CancellationToken cancellationToken = default);
    Task<Result<List<Tuple<string, DiagnosticStatus>>>> GetDatabaseParametersDiagnostics(CancellationToken cancellationToken = default);
    Task<Result<List<Tuple<string, DiagnosticStatus>>>> GetDatabaseServerDiagnostics(CancellationToken cancellationToken = default);
    Task<Result<List<Tuple<string, DiagnosticStatus>>>> GetBackendDiagnostics(CancellationToken cancellationToken = default);
    Task<Result<string>> GetBackendVersion(CancellationToken cancellationToken = default);
    Task<Result<string>> GetBackendEnvironment(CancellationToken cancellationToken = default);
    Task<Result<bool>> HasDebugger(CancellationToken cancellationToken = default);
    Task<Result<bool>> IsDevelopment(CancellationToken cancellationToken = default);
    Task<Result<bool>> IsDatabaseConfigured(CancellationToken cancellationToken = default);
    Task<Result<bool>> IsDatabaseConnected(CancellationToken cancellationToken = default);
    Task<Result<List<string>>> GetBackendServices(CancellationToken cancellationToken = default);
} 
