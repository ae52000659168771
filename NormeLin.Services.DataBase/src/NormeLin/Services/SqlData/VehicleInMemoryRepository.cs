using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Shipping.Vehicle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IVehicleRepository over the in-memory DataDbContext, through LINQ: the vehicles by id and a company's vehicles.
/// </summary>
public class VehicleInMemoryRepository(IDbContext dbContext) : SqlRepository<VehicleEntity>(dbContext), IVehicleRepository
{
    public async Task<VehicleEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

    public Task<IReadOnlyList<VehicleEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<VehicleEntity>> GetByCompany(int id, CancellationToken cancellationToken = default)
        => GetAll(false, e => e.CompanyId == id, null, null, cancellationToken);
}
