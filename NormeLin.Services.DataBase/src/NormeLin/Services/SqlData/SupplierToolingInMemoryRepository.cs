using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.SupplierTooling;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ISupplierToolingRepository over the in-memory DataDbContext, through LINQ (035's SupplierToolingRepository finds
/// the selected key's column through the SQL table mapping): the rows whose selected key is one of the ids.
/// </summary>
public class SupplierToolingInMemoryRepository(IDbContext dbContext) : SqlRepository<SupplierToolingEntity>(dbContext), ISupplierToolingRepository
{
    public Task<IReadOnlyList<SupplierToolingEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<SupplierToolingEntity, T>> keyFieldSelector = null,
        CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        var contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), [typeof(int)], Expression.Constant(idList),
            Expression.Convert(keyFieldSelector.Body, typeof(int)));
        return GetAll(tracked, Expression.Lambda<Func<SupplierToolingEntity, bool>>(contains, keyFieldSelector.Parameters), null, null, cancellationToken);
    }
}
