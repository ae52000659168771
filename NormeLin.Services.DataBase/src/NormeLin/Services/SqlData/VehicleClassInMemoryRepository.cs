using System.Linq.Expressions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Shipping.VehicleClass;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IVehicleClassRepository over the in-memory DataDbContext, through LINQ (035's VehicleClassRepository reads its ids
/// through SQL, which the in-memory store cannot run).
/// </summary>
public class VehicleClassInMemoryRepository(IDbContext dbContext) : SqlRepository<VehicleClassEntity>(dbContext), IVehicleClassRepository
{
    public async Task<VehicleClassEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<VehicleClassEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    /// <summary>
    /// The vehicle classes of the ids, each projected through the selector (without one, the entity itself).
    /// </summary>
    public async Task<IReadOnlyList<T>> GetSelectByIds<T>(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false, Expression<Func<VehicleClassEntity, T>>? selector = null)
    {
        var entities = await GetByIds(ids, cancellationToken, tracked);
        return selector != null ? entities.Select(selector.Compile()).ToList() : entities.Cast<T>().ToList();
    }
}
