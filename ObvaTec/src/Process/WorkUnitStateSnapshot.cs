/*
 * A record capturing a work unit's info, status, status-change times, progress, result and logs.
 */
using ObvaTec.Enums;

namespace ObvaTec.Process;

public sealed record WorkUnitStateSnapshot(WorkUnitInfo Info, WorkUnitStatus Status, Dictionary<WorkUnitStatus, DateTime> StatusChanged, int? Percent,
    IWorkUnitResult Result, IReadOnlyList<WorkUnitLogEntry> Logs);
