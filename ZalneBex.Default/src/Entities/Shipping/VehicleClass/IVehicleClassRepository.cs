/*
 * Extends the Core id repository for vehicle classes with a generic query by ids, where the
 * optional expression selector projects each entity to T and tracked defaults to false.
 */
using System.Linq.Expressions;
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Shipping.VehicleClass;

public interface IVehicleClassRepository : IIdRepository<VehicleClassEntity>
{
    Task<IReadOnlyList<T>> GetSelectByIds<T>(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false, Expression<Func<VehicleClassEntity, T>>? selector = null);
}
