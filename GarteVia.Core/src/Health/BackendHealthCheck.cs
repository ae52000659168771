/*
 * Checks a backend application's health by calling it over HTTP and turns its JSON health report
 * into a local health check result. The health check registration's name picks the backend. The
 * request goes through IHttpService, and the response body is read into BackendHealthReport and
 * its BackendHealthReportEntry items. These convert into a HealthReport whose overall status picks
 * a Healthy, Degraded or Unhealthy result. A failed request, an empty or unexpected body, or any
 * thrown exception gives Unhealthy.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Endpoints.Health.Get;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;

using ObvaTec.Enums;

namespace GarteVia.Core.Health;

public class BackendHealthCheck : IHealthCheck
{
    private readonly ILogger<BackendHealthCheck> _logger;
    private readonly IHttpService                _httpService;

    public BackendHealthCheck(ILogger<BackendHealthCheck> logger, IHttpService httpService)
    {
        _logger      = logger      ?? throw new ArgumentNullException(nameof(logger));
        _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = new())
    {
        // The registration name must exactly match a BackendApplication member name. For example,
        // a check registered as "Orders" targets BackendApplication.Orders, and a name with no
        // matching member makes Enum.Parse throw, which the catch turns into Unhealthy.
        var appName = context.Registration.Name;

        try
        {
            HttpRequestDto request = new(
                HttpMethodType.Get,
                (BackendApplication)Enum.Parse(typeof(BackendApplication), appName),
                nameof(GetHealthStatusQueryDto));

            // The body is read as BackendHealthReport. A transport or status failure surfaces
            // through IsFailure rather than an exception.
            var result = await _httpService.SendAsync<object, BackendHealthReport>(request, cancellationToken);

            if (result.IsFailure)
            {
                _logger.LogError("Health check request failed for '{Application}': {Error}", appName, result.Error);
                return HealthCheckResult.Unhealthy($"Health check request failed for '{appName}'");
            }

            if (result.Value?.Result is null)
            {
                _logger.LogError("No health result for '{Application}'", appName);
                return HealthCheckResult.Unhealthy($"No health result for '{appName}'");
            }

            // Only the overall Status decides the result. Entry details are converted but not
            // copied into the returned HealthCheckResult.
            if (result.Value.Result is BackendHealthReport report)
            {
                var healthReport = report.ToHealthReport();

                // Any status other than Healthy or Degraded, which means Unhealthy, falls to the
                // default arm.
                return healthReport.Status switch
                {
                    HealthStatus.Healthy   => HealthCheckResult.Healthy($"Backend '{appName}' is healthy"),
                    HealthStatus.Degraded  => HealthCheckResult.Degraded($"Backend '{appName}' is degraded"),
                    _                      => HealthCheckResult.Unhealthy($"Backend '{appName}' is unhealthy")
                };
            }

            _logger.LogError("The health result is invalid.");
            return HealthCheckResult.Unhealthy($"Health check for '{appName}' failed");
        }
        catch (Exception ex)
        {
            return HealthCheckResult.Unhealthy($"Backend '{appName}' is unhealthy", ex);
        }
    }
}

/// <summary>
/// Settable shape of a remote HealthReport, so System.Text.Json can fill it from the backend's
/// response.
/// </summary>
public class BackendHealthReport
{
    private TimeSpan _totalDuration = TimeSpan.Zero;
    private Dictionary<string, BackendHealthReportEntry> _entries = new();

    /// <summary>
    /// If the JSON has no status, this keeps the default HealthStatus value, which is Unhealthy.
    /// </summary>
    private HealthStatus _status;

    [JsonConverter(typeof(JsonStringEnumConverter))] public HealthStatus Status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
        }
    }

    public TimeSpan TotalDuration
    {
        get
        {
            return _totalDuration;
        }
        set
        {
            _totalDuration = value;
        }
    }
    public Dictionary<string, BackendHealthReportEntry> Entries
    {
        get
        {
            return _entries;
        }
        set
        {
            _entries = value;
        }
    }

    /// <summary>
    /// Copies each entry under its original key. The keys come from a dictionary, so no key can
    /// repeat.
    /// </summary>
    public HealthReport ToHealthReport()
    {
        Dictionary<string, HealthReportEntry> entries = new();

        foreach (var (key, value) in Entries)
        {
            entries[key] = value.ToHealthReportEntry();
        }

        return new HealthReport(entries, Status, TotalDuration);
    }
}

/// <summary>
/// JSON form of a single HealthReportEntry. Status is read as its enum name, and Description and
/// Exception are left out when writing if they are null.
/// </summary>
public class BackendHealthReportEntry
{
    private string                           _description;
    private readonly Exception               _exception;
    private          HealthStatus            _status;
    private          TimeSpan                _duration        = TimeSpan.Zero;
    private          IEnumerable<string>     _tags            = [];
    private          Dictionary<string, object> _data            = new();

    public Dictionary<string, object> Data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
        }
    }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string Description
    {
        get
        {
            return _description;
        }
        set
        {
            _description = value;
        }
    }
    public TimeSpan Duration
    {
        get
        {
            return _duration;
        }
        set
        {
            _duration = value;
        }
    }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public Exception Exception
    {
        get
        {
            return _exception;
        }
    }

    [JsonConverter(typeof(JsonStringEnumConverter))] public HealthStatus Status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
        }
    }
    public IEnumerable<string> Tags
    {
        get
        {
            return _tags;
        }
        set
        {
            _tags = value;
        }
    }

    /// <summary>
    /// Data is passed through as the read-only dictionary HealthReportEntry expects.
    /// </summary>
    public HealthReportEntry ToHealthReportEntry()
    {
        return new HealthReportEntry(Status, Description, Duration, Exception, this.Data, Tags);
    }
}
