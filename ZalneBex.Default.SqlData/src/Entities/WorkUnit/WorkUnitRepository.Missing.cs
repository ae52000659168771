// IWorkUnitRepository's names joined to the repository's own queries (written against another version), and the reads by guid, written from the interface over the same tables.
using System.Data.Common;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.WorkUnit;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.WorkUnit
{
    /// <summary>
    /// GetNewWorkUnit, UpdateProgress and CloseWorkUnit are the repository's CreateComponent, SetProgressByComponentGuid
    /// and WriteToLog; the unit is read through the part's entity mapping,
    /// its progress and result from the columns those queries write.
    /// </summary>
    public partial class WorkUnitRepository
    {
        public Task<Guid> GetNewWorkUnit(Guid typeGuid, string label, WorkUnitProgressMode progressMode)
            => CreateComponent(typeGuid, label, progressMode);

        public Task UpdateProgress(Guid guid, int value) => SetProgressByComponentGuid(guid, value);

        public Task CloseWorkUnit(Guid guid, string result, string log) => WriteToLog(guid, log, result);

        public Task<WorkUnitEntity?> GetByGuid(Guid guid, CancellationToken cancellationToken = default)
            => Get(false, x => x.Guid == guid, cancellationToken: cancellationToken);

        /// <summary>The progress that SetProgressByComponentGuid writes; an unknown guid or none stored answers 0.</summary>
        public async Task<int> GetProgress(Guid guid)
        {
            const string sql = @"SELECT [workUnit].[progress] FROM [workUnit] WHERE [workUnit].[xBaseDataGUID] = @Guid";
            return await ExecuteScalar<int>(sql, new List<DbParameter> { guid.GetDbParameter("@Guid") }, default);
        }

        /// <summary>The result that WriteToLog wrote last for the unit (by its log position); null while the unit is not closed.</summary>
        public async Task<string?> GetResult(Guid guid)
        {
            const string sql = @"SELECT TOP 1 [workUnitLog].[result] FROM [workUnitLog] WHERE [workUnitLog].[workUnitGUID] = @Guid ORDER BY [workUnitLog].[pos] DESC";
            return await ExecuteScalar<string>(sql, new List<DbParameter> { guid.GetDbParameter("@Guid") }, default);
        }
    }
}
