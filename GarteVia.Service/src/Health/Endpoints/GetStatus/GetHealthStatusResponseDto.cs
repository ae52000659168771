/*
 * Carries a health-check summary as a record whose properties can be reassigned after
 * construction.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using GarteVia.Core.Health;

namespace GarteVia.Service.Health.Endpoints.GetStatus;

public sealed record GetHealthStatusResponseDto(HealthStatus Status, TimeSpan TotalDuration, Dictionary<string, BackendHealthReportEntry> Entries)
{
	public HealthStatus Status { get; set; } = Status;
	public TimeSpan TotalDuration { get; set; } = TotalDuration;
	public Dictionary<string, BackendHealthReportEntry> Entries { get; set; } = Entries;

	/// <summary>
	/// Defaults to Unhealthy with zero duration and no entries, so an unfilled instance never
	/// reports as healthy.
	/// </summary>
	public GetHealthStatusResponseDto() : this(HealthStatus.Unhealthy, TimeSpan.Zero, [])
	{
	}
}
