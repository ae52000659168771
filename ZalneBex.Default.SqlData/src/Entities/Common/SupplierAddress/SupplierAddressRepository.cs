/*
 * Loads supplier-address link rows by a set of ids through the shared SQL repository base.
 */
using System.Linq.Expressions;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using Microsoft.EntityFrameworkCore;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierAddress;

public class SupplierAddressRepository : SqlRepository<SupplierAddressEntity>, ISupplierAddressRepository
{
    public SupplierAddressRepository(IDbContext db) : base(db)
    {
    }

    #region Queries

    /// <summary>
    /// Runs the base query eagerly with ToListAsync, so the rows load here and the token can cancel
    /// the load.
    /// </summary>
    public async Task<IReadOnlyList<SupplierAddressEntity>> GetByIds<T>(
        IEnumerable<int> ids,
        Expression<Func<SupplierAddressEntity, T>> keyFieldSelector,
        CancellationToken cancellationToken,
        bool tracked) =>
        await GetByKeyFieldIds(ids, tracked, keyFieldSelector).ToListAsync(cancellationToken);

    #endregion
}
