/*
 * Defines an empty entity configuration for PlateOffcutEntity and a repository that reads plate
 * offcuts. Single and batch lookups by id hand off to the base Get and GetByIds helpers, passing
 * on the tracked flag. Finding ids by profile goes through a private helper that sends a named
 * query with six filter parameters, using -1 for each filter left null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;


namespace ZalneBex.Default.SqlData.Entities.Nesting.PlateOffcut
{
    internal sealed class PlateOffcutConfiguration : EntityTypeConfiguration<PlateOffcutEntity>
    {
        public PlateOffcutConfiguration()
        {
        }
    }

    public partial class PlateOffcutRepository : SqlRepository<PlateOffcutEntity>, IPlateOffcutRepository
    {
        public PlateOffcutRepository(IDbContext db) : base(db)
        {
        }

        public async Task<PlateOffcutEntity?> GetExistedOffcut(int id, bool tracked, CancellationToken cancellationToken)
        {
            // The result type is nullable, so callers must handle no matching id.
            var item = await Get(tracked: tracked, filter: it => it.Id == id, cancellationToken: cancellationToken);
            return item;
        }

        public async Task<IReadOnlyList<PlateOffcutEntity>> GetExistedOffcuts(IEnumerable<int> ids, bool tracked)
        {
            // ToListAsync runs the query at once and returns a materialized list, not a deferred
            // query.
            var items = await GetByIds(ids, tracked).ToListAsync();
            return items;
        }

        public async Task<IEnumerable<int>> GetOffcutIdsByProfile(int id, CancellationToken cancellationToken)
        {
            // Only the profile filter is set. For id 7 the helper sends companyId=-1, profileId=7,
            // and -1 for the other four.
            var itemIds = await GetOffcutIds(null, id, null, null, null, null, cancellationToken);
            return itemIds;
        }

        private async Task<IEnumerable<int>> GetOffcutIds(int? companyId, int? profileId, int? materialId, int? treatmentId, double? length, double? width, CancellationToken cancellationToken)
        {
            // The command text is the method's own name, "GetOffcutIds", not a SELECT statement,
            // so a database object with that name must exist.
            var sql = $"{nameof(GetOffcutIds)}";

            var parameterCollection = new List<System.Data.Common.DbParameter>();
            // -1 stands in for each null filter. nameof ties each parameter name to its argument,
            // so renaming an argument changes the name sent to the database.
            parameterCollection.Add((companyId.HasValue ? companyId.Value : -1).GetDbParameter(nameof(companyId)));
            parameterCollection.Add((profileId.HasValue ? profileId.Value : -1).GetDbParameter(nameof(profileId)));
            parameterCollection.Add((materialId.HasValue ? materialId.Value : -1).GetDbParameter(nameof(materialId)));
            parameterCollection.Add((treatmentId.HasValue ? treatmentId.Value : -1).GetDbParameter(nameof(treatmentId)));
            // For the double filters the -1 is sent as -1.0.
            parameterCollection.Add((length.HasValue ? length.Value : -1).GetDbParameter(nameof(length)));
            parameterCollection.Add((width.HasValue ? width.Value : -1).GetDbParameter(nameof(width)));

            var itemIds = await GetQueryResult<int>(sql, parameterCollection, cancellationToken);
            return itemIds;
        }
    }
}
