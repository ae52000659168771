/*
 * Adds to the plain IRepository for PaintingToolingEntity a generic batch lookup by ids, and when
 * keyFieldSelector is left null, T can't be inferred and must be named at the call.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.PaintingTooling;

public interface IPaintingToolingRepository : IRepository<PaintingToolingEntity>
{
  Task<IReadOnlyList<PaintingToolingEntity>> GetByIds<T>(
    IEnumerable<int> ids,
    Expression<Func<PaintingToolingEntity, T>> keyFieldSelector = null,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);
}
