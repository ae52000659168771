using ZalneBex.Default.Entities.Common.Country;

namespace ZalneBex.Default.SqlData.Entities.Common.Country;

/// <summary>
/// IIdRepository's names joined to the repository's own Get (written against another version of the interface).
/// </summary>
public partial class CountryRepository
{
    public Task<CountryEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<CountryEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(ids, tracked, cancellationToken);
}
