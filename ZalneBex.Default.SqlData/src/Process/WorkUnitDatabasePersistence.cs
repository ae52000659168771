/*
 * Forwards progress reports to a repository passed to the constructor, and holds static helpers
 * that turn a result and log entries into nullable text.
 */
#nullable disable
using ObvaTec.Process;
using ZalneBex.Default.Entities.WorkUnit;
using ZalneBex.Default.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalneBex.Default.SqlData.Process
{
    public partial class WorkUnitDatabasePersistence : IWorkUnitPersistence
    {
        private IWorkUnitRepository _workUnitRepository;
        public WorkUnitDatabasePersistence(IWorkUnitRepository workUnitRepository)
        {
            if (workUnitRepository == null)
                throw new ArgumentNullException(nameof(workUnitRepository));

            _workUnitRepository = workUnitRepository;
        }
        public Task ReportProgress(Guid guid, int value)
        {
            return _workUnitRepository.UpdateProgress(guid, value);
        }

        /// <summary>
        /// A null result or a false HaveResult gives null instead of JSON.
        /// </summary>
        private static string? GetResultJson(IWorkUnitResult? result) => result?.HaveResult == true ? result.GetJsonResult() : null;
        /// <summary>
        /// Null or empty logs give null; otherwise the entries are joined one per line.
        /// </summary>
        private static string? GetLogText(IReadOnlyList<WorkUnitLogEntry>? logs) => logs?.Count > 0 ? string.Join(Environment.NewLine, logs) : null;

    }
}
