/*
 * Repository for TreatmentToolingEntity that builds on the shared SQL repository base class and
 * adds a lookup of several entities by id, run asynchronously against the database context passed
 * in at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace ZalneBex.Default.SqlData.Entities.Common.TreatmentTooling;

public class TreatmentToolingRepository : SqlRepository<TreatmentToolingEntity>, ITreatmentToolingRepository
{
    public TreatmentToolingRepository(IDbContext db) : base(db)
    {
    }
    
        /// <summary>Get TreatmentTooling by ids</summary>
        /// <param name="ids">TreatmentTooling system ids</param>
        /// <param name="tracked">return tracked entities</param>
        /// <param name="cancellationToken">cancellation</param>
        public async Task<IReadOnlyList<TreatmentToolingEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<TreatmentToolingEntity, T>> keyFieldSelector, CancellationToken cancellationToken, bool tracked)
            => await GetByKeyFieldIds(ids, tracked, keyFieldSelector).ToListAsync(cancellationToken);
}
