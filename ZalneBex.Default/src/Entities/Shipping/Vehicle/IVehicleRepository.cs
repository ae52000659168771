/*
 * Extends the Core id repository for vehicles with a read-only list lookup by a company id.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Shipping.Vehicle;

public interface IVehicleRepository : IIdRepository<VehicleEntity>
{
	Task<IReadOnlyList<VehicleEntity>> GetByCompany(int id, CancellationToken cancellationToken = default);
}
