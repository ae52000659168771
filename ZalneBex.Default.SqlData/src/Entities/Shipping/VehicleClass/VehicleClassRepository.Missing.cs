using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Shipping.VehicleClass;

namespace ZalneBex.Default.SqlData.Entities.Shipping.VehicleClass;

/// <summary>
/// The members of IVehicleClassRepository that the file (another version) does not hold, read by id as the other
/// repositories of the part do.
/// </summary>
public partial class VehicleClassRepository
{
    public async Task<VehicleClassEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken))!;

    public async Task<IReadOnlyList<VehicleClassEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => await GetByIds(ids, tracked).ToListAsync(cancellationToken);

    /// <summary>
    /// The vehicle classes of the ids, each projected through the selector (without one, the entity itself).
    /// </summary>
    public async Task<IReadOnlyList<T>> GetSelectByIds<T>(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false, Expression<Func<VehicleClassEntity, T>>? selector = null)
    {
        var query = GetByIds(ids, tracked);
        if (selector != null)
            return await query.Select(selector).ToListAsync(cancellationToken);
        return await query.Cast<T>().ToListAsync(cancellationToken);
    }
}
