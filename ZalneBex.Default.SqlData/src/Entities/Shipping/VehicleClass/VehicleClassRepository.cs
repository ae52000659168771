/*
 * Gives data access for VehicleClassEntity records over an IDbContext. It reuses the generic
 * SqlRepository base and exposes the IVehicleClassRepository contract.
 */
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using ObvaTec;

namespace ZalneBex.Default.SqlData.Entities.Shipping.VehicleClass;

public partial class VehicleClassRepository(IDbContext db) : SqlRepository<VehicleClassEntity>(db), IVehicleClassRepository
{
    public  Task<IReadOnlyList<VehicleClassEntity>> GetAll(CancellationToken cancellationToken = default)
    {
        // Passes an ordering by Id to another GetAll overload, so callers get the rows in
        // ascending Id order and not in the order the store returns them.
        return GetAll(orderBy: o => o.OrderBy(p => p.Id), cancellationToken: cancellationToken);
    }
}
