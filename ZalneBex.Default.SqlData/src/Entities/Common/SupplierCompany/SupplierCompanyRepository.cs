/*
 * Loads supplier-company link rows by a set of ids through the shared SQL repository base.
 */
using System.Linq.Expressions;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using Microsoft.EntityFrameworkCore;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierCompany;

public class SupplierCompanyRepository : SqlRepository<SupplierCompanyEntity>, ISupplierCompanyRepository
{
    public SupplierCompanyRepository(IDbContext db)
        : base(db)
    {
    }

    #region Queries

    /// <summary>
    /// The base query runs here through ToListAsync, so the rows are loaded before returning and
    /// the token can cancel the load.
    /// </summary>
    public async Task<IReadOnlyList<SupplierCompanyEntity>> GetByIds<T>(
        IEnumerable<int> ids,
        Expression<Func<SupplierCompanyEntity, T>> keyFieldSelector,
        CancellationToken cancellationToken,
        bool tracked) =>
        await GetByKeyFieldIds(ids, tracked, keyFieldSelector).ToListAsync(cancellationToken);

    #endregion
}
