/*
 * Looks up material type entities by a single id or by a set of ids, passing the tracking choice
 * and cancellation token through to the inherited SqlRepository query helpers.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialType;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialType;
public class MaterialTypeRepository : SqlRepository<MaterialTypeEntity>, IMaterialTypeRepository
{
    public MaterialTypeRepository(IDbContext db) : base(db)
    {
    }
    /// <summary>
    /// Tracking is off unless the caller passes tracked as true.
    /// </summary>
    public async Task<MaterialTypeEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken);

    /// <summary>
    /// Delegates to the two-argument GetByIds overload, then runs its query with ToListAsync, so
    /// results are loaded before returning.
    /// </summary>
    public async Task<IReadOnlyList<MaterialTypeEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
        => await GetByIds(ids, tracked).ToListAsync(cancellationToken);
}
