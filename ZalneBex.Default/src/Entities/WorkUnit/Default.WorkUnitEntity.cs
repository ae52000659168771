using ZalneBex.Core;
using ZalneBex.Default.Enums;
using System;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.WorkUnit;

/// <summary>
/// Plain field-backed properties with no validation, so the date order and the 0–100 progress range
/// are not enforced here.
/// </summary>
[DebuggerDisplay("GUID = {Guid}, TypeGuid = {TypeGuid}, Label = {Label}")]
public sealed class WorkUnitEntity : BaseEntity
{
    private Guid guid;
    private Guid typeGuid;
    private Guid connectionGuid;
    /// <summary>
    /// Starts as an empty string so Label is never null on a new instance.
    /// </summary>
    private string label = string.Empty;
    private DateTime startDate;
    private DateTime endDate;
    private WorkUnitProgressMode progressMode;
    /// <summary>
    /// Null means no progress value is stored, which is distinct from zero percent.
    /// </summary>
    private int? progressPercent;
    /// <summary>
    /// Log and Result stay null until set; callers must handle null rather than an empty string.
    /// </summary>
    private string? log;
    private string? result;

    /// <summary>
    /// Gets or sets the globally unique identifier for this record.
    /// </summary>
    public Guid Guid {
        get => this.guid;
        set => this.guid = value;
    }

    /// <summary>
    /// Gets or sets the GUID of the type this record belongs to.
    /// </summary>
    public Guid TypeGuid {
        get => this.typeGuid;
        set => this.typeGuid = value;
    }

    /// <summary>
    /// No default is set, so a new instance holds Guid.Empty until assigned.
    /// </summary>
    public Guid ConnectionGuid {
        get => this.connectionGuid;
        set => this.connectionGuid = value;
    }

    /// <summary>
    /// Gets or sets the display title of this work unit.
    /// </summary>
    public string Label {
        get => this.label;
        set => this.label = value;
    }

    /// <summary>
    /// Gets or sets the planned start date.
    /// </summary>
    public DateTime StartDate {
        get => this.startDate;
        set => this.startDate = value;
    }

    /// <summary>
    /// Gets or sets the planned end date.
    /// </summary>
    public DateTime EndDate {
        get => this.endDate;
        set => this.endDate = value;
    }

    /// <summary>
    /// Gets or sets the current progress computation mode.
    /// </summary>
    public WorkUnitProgressMode ProgressMode {
        get => this.progressMode;
        set => this.progressMode = value;
    }

    /// <summary>
    /// Gets or sets the persisted progress value (0–100).
    /// </summary>
    public int? ProgressPercent {
        get => this.progressPercent;
        set => this.progressPercent = value;
    }

    /// <summary>
    /// Gets or sets the protocol of the WorkUnit. It may contain some useful information
    /// about the current progress,Status, an excuse if there is a delay and so on.
    /// </summary>
    public string? Log {
        get => this.log;
        set => this.log = value;
    }

    /// <summary>
    /// Gets or sets the result of the WorkUnit. It may contain some useful information.
    /// like what is done, what is failed, what is succeeded and so on.
    /// </summary>
    public string? Result {
        get => this.result;
        set => this.result = value;
    }
}
