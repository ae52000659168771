using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.SupplierCompany;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ISupplierCompanyRepository over the in-memory DataDbContext, through LINQ (035's SupplierCompanyRepository finds
/// the selected key's column through the SQL table mapping): the rows whose selected key is one of the ids.
/// </summary>
public class SupplierCompanyInMemoryRepository(IDbContext dbContext) : SqlRepository<SupplierCompanyEntity>(dbContext), ISupplierCompanyRepository
{
    public Task<IReadOnlyList<SupplierCompanyEntity>> GetByIds<T>(IEnumerable<int> ids, Expression<Func<SupplierCompanyEntity, T>> keyFieldSelector = null,
        CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        var contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), [typeof(int)], Expression.Constant(idList),
            Expression.Convert(keyFieldSelector.Body, typeof(int)));
        return GetAll(tracked, Expression.Lambda<Func<SupplierCompanyEntity, bool>>(contains, keyFieldSelector.Parameters), null, null, cancellationToken);
    }
}
