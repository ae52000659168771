/*
 * Builds the PaintingToolingEntity repository on SqlRepository and adds one async batch lookup.
 * The lookup passes the ids, a key field selector and the tracked flag to the base
 * GetByKeyFieldIds, then loads the resulting query into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace ZalneBex.Default.SqlData.Entities.Common.PaintingTooling;

public class PaintingToolingRepository : SqlRepository<PaintingToolingEntity>, IPaintingToolingRepository
{
    public PaintingToolingRepository(IDbContext db) : base(db) {}

    public async Task<IReadOnlyList<PaintingToolingEntity>> GetByIds<T0>(
        IEnumerable<int> ids,
        Expression<Func<PaintingToolingEntity, T0>> keyFieldSelector,
        CancellationToken cancellationToken,
        bool tracked)
    {
        // The base call takes tracked before the selector, unlike this method's order; awaiting
        // ToListAsync runs the query once and honours cancellation.
        return await GetByKeyFieldIds(ids, tracked, keyFieldSelector).ToListAsync(cancellationToken);
    }
}
