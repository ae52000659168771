/*
 * Reads MaterialCodeMatEntity rows in two ways: raw SQL for id lists, and predicate filters passed
 * to the five-argument GetAll. GetAllByIds builds the query text and its parameter list from the
 * same ids count and companyId checks, so the two must stay in step. The other lookups call GetAll
 * with false and null for the remaining options.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using ObvaTec.Extensions;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeMat
{
    public partial class MaterialCodeMatRepository : SqlRepository<MaterialCodeMatEntity>, IMaterialCodeMatRepository
    {
        public MaterialCodeMatRepository(IDbContext db) : base(db)
        {
        }

        public Task<IReadOnlyList<MaterialCodeMatEntity>> GetAll(
            CancellationToken cancellationToken = default)
        {
            return GetAll(false, null, null, null, cancellationToken);
        }

        /// <summary>
        /// A null companyId drops the company filter from both the SQL and the parameters; tracked
        /// is passed straight to ExecuteSql.
        /// </summary>
        public async Task<IReadOnlyList<MaterialCodeMatEntity>> GetAllByIds(IEnumerable<int> ids, int? companyId, bool tracked)
        {
            var query = "";
            // One id is matched with equality on @id. Any other count, including an empty list, is
            // passed as a single @idx table parameter.
            if (ids.Count() == 1)
            {
                // Example: ids {7} with companyId 3 gives "where 1 = 1 and companyId = @companyId
                // and <idName> = @id". The "1 = 1" lets the optional clause start with "and".
                query = $@"select * from {MaterialCodeMatConfiguration.tableName} nolock
                    where 1 = 1 {(companyId.HasValue ? " and companyId = @companyId" : "")}
                    and {MaterialCodeMatConfiguration.idName} = @id";
            }
            else
            {
                query = $@"select * from {MaterialCodeMatConfiguration.tableName} nolock
                    where 1 = 1 {(companyId.HasValue ? " and companyId = @companyId" : "")}
                    and {MaterialCodeMatConfiguration.idName} in (select * from @idx)";
            }

            var parameters = new List<DbParameter>();
            // This test must match the one that picks the query text, or the SQL would name a
            // parameter that is not supplied.
            if (ids.Count() == 1)
                parameters.Add(ids.First().GetDbParameter("@id"));
            else
                parameters.Add(ids.GetDbParameterAsIdx("@idx"));

            // Added only when the query text contains @companyId.
            if (companyId.HasValue)
                parameters.Add(companyId.Value.GetDbParameter("@companyId"));

            // No cancellation token reaches this call.
            return await ExecuteSql(query, parameters, tracked).ToListAsync();
        } 

        public async Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterialId(int id, CancellationToken cancellationToken = default)
        {
            return await GetAll(false, w => w.MaterialId == id, null, null, cancellationToken);
        }

        /// <summary>
        /// Same as GetByMaterialId, but the filter is on MaterialCodId.
        /// </summary>
        public async Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterialCodId(int id, CancellationToken cancellationToken = default)
        {
            return await GetAll(false, w => w.MaterialCodId == id, null, null, cancellationToken);
        }
    }
}
