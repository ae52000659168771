/*
 * Reports a work unit's execution state, with a generic subtype that adds an optional result
 * object. Conversions go through the static From factories: To<T> attaches a result, and To copies
 * into the plain base record. Null progress, logs and result are left out when serialized to JSON.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System;

namespace GarteVia.Core.Dto.WorkUnit;

[Description("Work unit execution status")]
public record WorkUnitStatusDto(
    [property: Description("Guid")] Guid Guid,

    [property: Description("Status")] WorkUnitStatusValueDto Status,

    [property: Description("Changed status timestamps")]
    Dictionary<WorkUnitStatusValueDto, DateTime> StatusChanged,

    [property: Description("Progress tracking enabled")] bool ProgressEnabled,

    [property: Description("Percentage of progression (when enabled)"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    int? PercentProgress,

    [property: Description("Logs (when asked)"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    IReadOnlyList<WorkUnitLogEntryDto>? Logs)
{
    /// <summary>
    /// Starts in Pending with an empty dictionary of status timestamps.
    /// </summary>
    public WorkUnitStatusDto() : this(Guid.Empty, WorkUnitStatusValueDto.Pending, new Dictionary<WorkUnitStatusValueDto, DateTime>(), false, null, null)
    {
    }

    public static WorkUnitStatusDto From(WorkUnitStatusDto dto)
        => new(dto.Guid, dto.Status, dto.StatusChanged, dto.ProgressEnabled, dto.PercentProgress, dto.Logs);

    /// <summary>
    /// Result stays null unless one is passed, and a null Result is then left out of the JSON.
    /// </summary>
    public WorkUnitStatusDto<T> To<T>(T? result = null) where T : class
        => WorkUnitStatusDto<T>.From(this, result);

    /// <summary>
    /// From here is the base static factory, so calling To on a WorkUnitStatusDto&lt;T&gt; returns
    /// a plain WorkUnitStatusDto and drops its Result.
    /// </summary>
    public WorkUnitStatusDto To()
        => From(this);
}

[Description("Work unit execution status with result")]
public record WorkUnitStatusDto<TResult>(
    Guid Guid,
    WorkUnitStatusValueDto Status,
    [property: Description("Result"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    TResult? Result,
    Dictionary<WorkUnitStatusValueDto, DateTime> StatusChanged,
    bool ProgressEnabled,
    int? PercentProgress,
    IReadOnlyList<WorkUnitLogEntryDto>? Logs)
    : WorkUnitStatusDto(Guid, Status, StatusChanged, ProgressEnabled, PercentProgress, Logs)
    where TResult : class
{
    public WorkUnitStatusDto() : this(Guid.Empty, WorkUnitStatusValueDto.Pending, null, new Dictionary<WorkUnitStatusValueDto, DateTime>(), false, null, null)
    {
    }

    /// <summary>
    /// Copies references, so the new record shares the source's StatusChanged dictionary and Logs
    /// list.
    /// </summary>
    public static WorkUnitStatusDto<TResult> From(WorkUnitStatusDto dto, TResult? result = null)
        => new(dto.Guid, dto.Status, result, dto.StatusChanged, dto.ProgressEnabled, dto.PercentProgress, dto.Logs);
}
