using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.AddressType;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IAddressTypeRepository over the in-memory DataDbContext, through LINQ (035's AddressTypeRepository reads by ids through
/// SQL, which the in-memory store cannot run).
/// </summary>
public class AddressTypeInMemoryRepository(IDbContext dbContext) : SqlRepository<AddressTypeEntity>(dbContext), IAddressTypeRepository
{
    public async Task<AddressTypeEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<AddressTypeEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }
}
