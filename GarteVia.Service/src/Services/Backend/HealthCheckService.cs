/*
 * Queries one backend's health endpoint through the shared HTTP service and reports the outcome as
 * a Result instead of throwing. CheckHealth builds a GET request to "/api/health", targeting the
 * BackendApplication whose enum name equals the backend's ShortName, and reads the reply as a
 * BackendHealthReport. A failed response, a missing payload or a payload of another type maps to
 * EndpointError. Any exception maps to UnexpectedError carrying the exception message, including a
 * ShortName that names no enum member.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.Health;
using GarteVia.Core.Services.Http;
using GarteVia.Service.Services.Backend;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Service.Services.Backend;

public class HealthCheckService : IHealthCheckService
{
    /// <summary>
    /// Error codes attached to the Error values built by the two factory methods at the end of the
    /// class.
    /// </summary>
    public enum HealthCheckServiceErrors
    {
        EndpointError,
        UnexpectedError
    }

    private readonly ILogger<HealthCheckService> _logger;
    private readonly IBackend _backend;

    private readonly IHttpService _httpService;

    public HealthCheckService(
        ILogger<HealthCheckService> logger,
        IBackend backend,
        IHttpService httpService)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
    }

    public async Task<Result<BackendHealthReport>> CheckHealth(CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("HealthCheckService::CheckHealth");

        try
        {
            // Enum.Parse is case-sensitive and throws ArgumentException when ShortName matches no
            // member; the catch block turns that into UnexpectedError.
            var request = new HttpRequestDto(HttpMethodType.Get, Enum.Parse<BackendApplication>(_backend.ShortName), "/api/health");

            var response = await _httpService.SendAsync<object, BackendHealthReport>(request, cancellationToken);
            if (response.IsFailure)
            {
                _logger.LogError("Error in health endpoint !=> {0}", response.Error);
                return Result.Failure<BackendHealthReport>(HttpHealthEndpointError());
            }
            // Both the response body and its nested Result must be present before the type check
            // below.
            if (response.Value is null || response.Value.Result is null)
            {
                _logger.LogError("Error in health endpoint => result = null");
                return Result.Failure<BackendHealthReport>(HttpHealthEndpointError());
            }

            // The nested Result must itself be a BackendHealthReport; any other deserialized shape
            // falls through to the format error.
            if (response.Value.Result is BackendHealthReport backendHealthReport)
            {
                return Result.Success(backendHealthReport);
            }
            _logger.LogError("Error in health endpoint => result format");
            return Result.Failure<BackendHealthReport>(HttpHealthEndpointError());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error in health endpoint");
            return Result.Failure<BackendHealthReport>(UnexpectedError(ex));
        }
    }

    public static Error HttpHealthEndpointError() => new(HealthCheckServiceErrors.EndpointError, "Error in health endpoint");
    /// <summary>
    /// The exception message is appended to the fixed text, so callers see the cause without the
    /// stack trace.
    /// </summary>
    public static Error UnexpectedError(Exception ex) => new(HealthCheckServiceErrors.UnexpectedError, "Error in health endpoint => " + ex.Message);
}
