/*
 * Reads drawings from the database through the generic SQL repository base and runs a stored query
 * that returns dashboard card rows. Single and multiple lookups hand their work to the base Get
 * and GetByIds and pass the tracked flag on, so the caller decides whether the context tracks the
 * results. The dashboard method builds named parameters for company, date range and drawing ids,
 * then hands the query text, the parameters and a row mapper to GetQueryResult.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using ObvaTec.Core.Providers.TimeSpanFormatProvider;
using ZalneBex.Core;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.Tag;
using ZalneBex.Default.Entities.ProjectManager.PhaseTag;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialSize;
using ZalneBex.Default.Entities.Figures.Cutter.Enhanced;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Common.Unit.Enhanced;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using ZalneBex.Default.Entities.Common.ModuleFunction;
using System.Data.Common;
using ZalneBex.Default.Entities.DrawingManager.Drawing.DrawingResults;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Drawing
{
    public class DrawingRepository : SqlRepository<DrawingEntity>, IDrawingRepository
    {
        public DrawingRepository(IDbContext db) : base(db)
        {

        }


        public async Task<DrawingEntity> GetByIdAsync(int id, bool tracked, CancellationToken cancellationToken = default)
        {
            var result = await base.Get(tracked, d => d.Id == id, cancellationToken: cancellationToken);
            return result;
        }

        public async Task<IReadOnlyList<DrawingEntity>> GetDrawingsById(IEnumerable<int> ids, bool tracked)
        {
            // ToListAsync runs the query before returning, so the caller gets a finished list
            // rather than a deferred query.
            var drawings = await GetByIds(ids, tracked).ToListAsync();
            return drawings;
        }
        public async Task<IReadOnlyList<ForDashBoardCards>> GetDrawingsForDashBoardCards(int companyId, DateTime startDate, DateTime endDate, HashSet<int> listDrawingId, CancellationToken cancellationToken)
        {
            var sqlQuery = Sp_Fabjob_PhaseTag_Drawing_Cutter_CuttingPlan_Res.Query;
            // The HashSet is cast to IEnumerable<int> so that the sequence overload of
            // GetDbParameter builds the drawing id parameter; the set has already removed
            // duplicate ids.
            var parameters = new List<DbParameter> { companyId.GetDbParameter("CompanyId"), startDate.GetDbParameter("StartDate"), endDate.GetDbParameter("EndDate"), ((IEnumerable<int>)listDrawingId).GetDbParameter("DrawingId") };
            var resultList = await base.GetQueryResult<ForDashBoardCards>(sqlQuery, parameters, cancellationToken, ForDashBoardCards.Mapper);
            return resultList;
        }
    }
}
