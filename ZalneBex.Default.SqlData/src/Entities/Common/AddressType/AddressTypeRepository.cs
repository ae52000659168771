/*
 * Looks up AddressTypeEntity rows by Id through SqlRepository helpers and passes the tracked flag
 * on to them.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.AddressType;

namespace ZalneBex.Default.SqlData.Entities.Common.AddressType;

public class AddressTypeRepository(IDbContext db) : SqlRepository<AddressTypeEntity>(db), IAddressTypeRepository
{
	/// <summary>
	/// Matches on the Id predicate, and the result can be null when nothing matches.
	/// </summary>
	public async Task<AddressTypeEntity?> GetById(int id, CancellationToken cancellationToken, bool tracked)
	{
		var result = await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken);

		return result;
	}

	/// <summary>
	/// The two-argument GetByIds overload is called here, not this method, and ToListAsync then
	/// runs it with cancellation.
	/// </summary>
	public async Task<IReadOnlyList<AddressTypeEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
	{
		var result = await GetByIds(ids, tracked).ToListAsync(cancellationToken);

		return result;
	}
}
