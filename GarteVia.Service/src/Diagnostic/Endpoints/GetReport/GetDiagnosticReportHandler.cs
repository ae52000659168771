/*
 * Builds a diagnostic report by calling five diagnostic-service methods in a fixed order (system,
 * assemblies, database parameters, database server, backend) and flattening each returned list of
 * (message, status) tuples into one response list. The first failing stage ends the request with
 * that stage's error, and entries already gathered are discarded. Cancellation is checked before
 * the first stage and after each one; the service calls take no token, so a stage already running
 * is never interrupted.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Service.Environment.Dto;
using GarteVia.Service.Services.Backend;
using ObvaTec.Enums;

namespace GarteVia.Service.Diagnostic.Endpoints.GetReport;

public class GetDiagnosticReportHandler(
    ILogger<GetDiagnosticReportHandler> logger, 
    IDiagnosticService diagnosticService
    ) : IQueryHandler<GetDiagnosticReportQueryDto, GetDiagnosticReportResponseDto>
{
    /// <summary>
    /// Null checks run at construction, so Handle can use both dependencies without checking them
    /// again.
    /// </summary>
    private readonly ILogger<GetDiagnosticReportHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IDiagnosticService _diagnosticService = diagnosticService ?? throw new ArgumentNullException(nameof(diagnosticService));

    public async Task<Result<GetDiagnosticReportResponseDto>> Handle(GetDiagnosticReportQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling health reports request");

        // Awaiting a task created by Task.FromCanceled throws TaskCanceledException, so
        // cancellation reaches the caller as an exception, not as a failed Result.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<GetDiagnosticReportResponseDto>(cancellationToken);
        }

        // A single DTO collects every stage's entries, so the list order follows the stage order
        // below.
        var dto = new GetDiagnosticReportResponseDto();

        var systemDiagnostics = await _diagnosticService.GetSystemDiagnostics();
        if (systemDiagnostics.IsFailure)
        {
            _logger.LogError("Issue while trying to get system diagnostics : " + systemDiagnostics.Error.Message);
            // The service's error object is passed on unchanged, so the caller sees which stage
            // failed only through that error.
            return await Task.FromResult(Result.Failure<GetDiagnosticReportResponseDto>(systemDiagnostics.Error));
        }
        // The null-forgiving operator only silences the compiler; this relies on a successful
        // result always carrying a non-null sequence.
        foreach (var tuple in systemDiagnostics.Value!)
        {
            // Status is stored as text via ToString of the tuple's second item. For example, two
            // system tuples followed by three assembly tuples give five entries, with the system
            // ones at indexes 0 and 1.
            dto.Diagnostics.Add(new DiagnosticDto { Message = tuple.Item1, Status = tuple.Item2.ToString() });
        }
        // Checked between stages so a cancelled request skips the remaining service calls.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<GetDiagnosticReportResponseDto>(cancellationToken);
        }

        var assembliesDiagnostics = await _diagnosticService.GetAssembliesDiagnostics();
        if (assembliesDiagnostics.IsFailure)
        {
            _logger.LogError("Issue while trying to get global configuration diagnostics : " + assembliesDiagnostics.Error.Message);
            return await Task.FromResult(Result.Failure<GetDiagnosticReportResponseDto>(assembliesDiagnostics.Error));
        }
        foreach (var tuple in assembliesDiagnostics.Value!)
        {
            dto.Diagnostics.Add(new DiagnosticDto { Message = tuple.Item1, Status = tuple.Item2.ToString() });
        }
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<GetDiagnosticReportResponseDto>(cancellationToken);
        }

        // The database-parameters stage runs before the database-server stage, and its entries
        // come first in the list.
        var databaseUserDiagnostics = await _diagnosticService.GetDatabaseParametersDiagnostics();
        if (databaseUserDiagnostics.IsFailure)
        {
            _logger.LogError("Issue while trying to get database user diagnostics : " + databaseUserDiagnostics.Error.Message);
            return await Task.FromResult(Result.Failure<GetDiagnosticReportResponseDto>(databaseUserDiagnostics.Error));
        }
        foreach (var tuple in databaseUserDiagnostics.Value!)
        {
            dto.Diagnostics.Add(new DiagnosticDto { Message = tuple.Item1, Status = tuple.Item2.ToString() });
        }
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<GetDiagnosticReportResponseDto>(cancellationToken);
        }

        var databaseServerDiagnostics = await _diagnosticService.GetDatabaseServerDiagnostics();
        if (databaseServerDiagnostics.IsFailure)
        {
            _logger.LogError("Issue while trying to get database server diagnostics : " + databaseServerDiagnostics.Error.Message);
            return await Task.FromResult(Result.Failure<GetDiagnosticReportResponseDto>(databaseServerDiagnostics.Error));
        }
        foreach (var tuple in databaseServerDiagnostics.Value!)
        {
            dto.Diagnostics.Add(new DiagnosticDto { Message = tuple.Item1, Status = tuple.Item2.ToString() });
        }
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<GetDiagnosticReportResponseDto>(cancellationToken);
        }

        var backendDiagnostics = await _diagnosticService.GetBackendDiagnostics();
        if (backendDiagnostics.IsFailure)
        {
            _logger.LogError("Issue while trying to get backend diagnostics : " + backendDiagnostics.Error.Message);
            return await Task.FromResult(Result.Failure<GetDiagnosticReportResponseDto>(backendDiagnostics.Error));
        }
        foreach (var tuple in backendDiagnostics.Value!)
        {
            dto.Diagnostics.Add(new DiagnosticDto { Message = tuple.Item1, Status = tuple.Item2.ToString() });
        }
        // This final check runs after all data is gathered, so a cancellation during the backend
        // stage still discards a complete report.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<GetDiagnosticReportResponseDto>(cancellationToken);
        }

        // Reached only when all five stages succeeded and no cancellation was seen.
        return await Task.FromResult(Result.Success(dto));
    }
}
