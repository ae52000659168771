// IWorkUnitPersistence's members that did not come with the commit, written from the interface, the repository and the class's own helpers.
using ObvaTec.Process;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Process
{
    /// <summary>
    /// A new unit is registered with percent progress when the worker reports progression; completion and failure close
    /// it with the result's JSON and the log text, cancellation with the log text alone.
    /// </summary>
    public partial class WorkUnitDatabasePersistence
    {
        public Task<Guid> GetNewWorkUnit(Guid typeGuid, string label, bool progression)
            => _workUnitRepository.GetNewWorkUnit(typeGuid, label, progression ? WorkUnitProgressMode.Percent : WorkUnitProgressMode.NoProgression);

        public Task SetCompleted(Guid guid, IWorkUnitResult? result = null, IReadOnlyList<WorkUnitLogEntry>? logs = null)
            => _workUnitRepository.CloseWorkUnit(guid, GetResultJson(result), GetLogText(logs));

        public Task SetFailed(Guid guid, IWorkUnitResult? result = null, IReadOnlyList<WorkUnitLogEntry>? logs = null)
            => _workUnitRepository.CloseWorkUnit(guid, GetResultJson(result), GetLogText(logs));

        public Task SetCanceled(Guid guid, IReadOnlyList<WorkUnitLogEntry>? logs = null)
            => _workUnitRepository.CloseWorkUnit(guid, null, GetLogText(logs));
    }
}
