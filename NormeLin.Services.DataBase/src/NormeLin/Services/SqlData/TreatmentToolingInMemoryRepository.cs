using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ITreatmentToolingRepository over the in-memory DataDbContext, through LINQ (035's TreatmentToolingRepository finds
/// the selected key's column through the SQL table mapping): the rows whose selected key is one of the ids.
/// </summary>
public class TreatmentToolingInMemoryRepository(IDbContext dbContext) : SqlRepository<TreatmentToolingEntity>(dbContext), ITreatmentToolingRepository
{
    public Task<IReadOnlyList<TreatmentToolingEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<TreatmentToolingEntity, T>> keyFieldSelector = null,
        CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        var contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), [typeof(int)], Expression.Constant(idList),
            Expression.Convert(keyFieldSelector.Body, typeof(int)));
        return GetAll(tracked, Expression.Lambda<Func<TreatmentToolingEntity, bool>>(contains, keyFieldSelector.Parameters), null, null, cancellationToken);
    }
}
