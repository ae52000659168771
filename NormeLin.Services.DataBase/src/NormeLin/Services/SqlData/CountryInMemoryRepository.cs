using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Country;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ICountryRepository over the in-memory DataDbContext, through LINQ (035's CountryRepository reads by ids through
/// SQL, which the in-memory store cannot run, and throws on an unknown id where the services expect none).
/// </summary>
public class CountryInMemoryRepository(IDbContext dbContext) : SqlRepository<CountryEntity>(dbContext), ICountryRepository
{
    public async Task<CountryEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<CountryEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }
}
