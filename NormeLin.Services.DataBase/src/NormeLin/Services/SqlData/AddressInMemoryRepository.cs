using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Address;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IAddressRepository over the in-memory DataDbContext, through LINQ (035's AddressRepository reads ids through SQL, which the in-memory store cannot run). The store
/// holds no supplier addresses, so no address belongs to a supplier.
/// </summary>
public class AddressInMemoryRepository(IDbContext dbContext) : SqlRepository<AddressEntity>(dbContext), IAddressRepository
{
    public async Task<AddressEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<AddressEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<AddressEntity>> GetBySupplierIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => Task.FromResult<IReadOnlyList<AddressEntity>>([]);
}
