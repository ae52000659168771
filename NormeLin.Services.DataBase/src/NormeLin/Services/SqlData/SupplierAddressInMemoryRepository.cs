using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.SupplierAddress;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ISupplierAddressRepository over the in-memory DataDbContext, through LINQ (035's SupplierAddressRepository finds
/// the selected key's column through the SQL table mapping): the rows whose selected key is one of the ids.
/// </summary>
public class SupplierAddressInMemoryRepository(IDbContext dbContext) : SqlRepository<SupplierAddressEntity>(dbContext), ISupplierAddressRepository
{
    public Task<IReadOnlyList<SupplierAddressEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<SupplierAddressEntity, T>> keyFieldSelector = null,
        CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        var contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), [typeof(int)], Expression.Constant(idList),
            Expression.Convert(keyFieldSelector.Body, typeof(int)));
        return GetAll(tracked, Expression.Lambda<Func<SupplierAddressEntity, bool>>(contains, keyFieldSelector.Parameters), null, null, cancellationToken);
    }
}
