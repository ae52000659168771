/*
 * Loads supplier-tooling link rows by a set of ids through the shared SQL repository base.
 */
using System.Linq.Expressions;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using Microsoft.EntityFrameworkCore;

namespace ZalneBex.Default.SqlData.Entities.Common.SupplierTooling;

public class SupplierToolingRepository : SqlRepository<SupplierToolingEntity>, ISupplierToolingRepository
{
    public SupplierToolingRepository(IDbContext db) : base(db)
    {
    }

    #region Queries

    /// <summary>
    /// Runs the base query eagerly with ToListAsync, so the rows load here and the token can cancel
    /// the load.
    /// </summary>
    public async Task<IReadOnlyList<SupplierToolingEntity>> GetByIds<T>(
        IEnumerable<int> ids,
        Expression<Func<SupplierToolingEntity, T>> keyFieldSelector,
        CancellationToken cancellationToken,
        bool tracked) =>
        await GetByKeyFieldIds(ids, tracked, keyFieldSelector).ToListAsync(cancellationToken);

    #endregion
}
