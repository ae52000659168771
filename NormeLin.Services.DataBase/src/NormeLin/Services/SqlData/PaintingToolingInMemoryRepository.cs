using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IPaintingToolingRepository over the in-memory DataDbContext, through LINQ (035's PaintingToolingRepository finds
/// the selected key's column through the SQL table mapping): the rows whose selected key is one of the ids.
/// </summary>
public class PaintingToolingInMemoryRepository(IDbContext dbContext) : SqlRepository<PaintingToolingEntity>(dbContext), IPaintingToolingRepository
{
    public Task<IReadOnlyList<PaintingToolingEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<PaintingToolingEntity, T>> keyFieldSelector = null,
        CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        var contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), [typeof(int)], Expression.Constant(idList),
            Expression.Convert(keyFieldSelector.Body, typeof(int)));
        return GetAll(tracked, Expression.Lambda<Func<PaintingToolingEntity, bool>>(contains, keyFieldSelector.Parameters), null, null, cancellationToken);
    }
}
