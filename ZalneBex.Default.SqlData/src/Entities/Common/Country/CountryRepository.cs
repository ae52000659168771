/*
 * Reads country entities through the inherited SQL repository, either one by id or several by a
 * list of ids, passing the tracked flag through to the base queries.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.Self.Exceptions;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Country;

namespace ZalneBex.Default.SqlData.Entities.Common.Country;

public partial class CountryRepository(IDbContext db) : SqlRepository<CountryEntity>(db), ICountryRepository
{
    /// <summary>
    /// If no row matches, this throws UnknownException with the id as its message instead of
    /// returning null.
    /// </summary>
    public async Task<CountryEntity> Get(int id, bool tracked, CancellationToken cancellationToken)
        => await Get(tracked, o => o.Id == id, cancellationToken: cancellationToken) ?? throw new UnknownException($"{id}");

    /// <summary>
    /// Turns the GetByIds query into a list; unlike the single-id overload, it adds no not-found
    /// check.
    /// </summary>
    public async Task<IReadOnlyList<CountryEntity>> Get(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken)
        => await GetByIds(ids, tracked).ToListAsync(cancellationToken);
}
