/*
 * Reads tooling rows through the shared SQL repository: single lookups filter on the id, batch
 * lookups run the base id query and load it into a list, and both read untracked unless tracked is
 * set.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData.Entities.Common.Tooling;

public class ToolingRepository(IDbContext db)
	: SqlRepository<ToolingEntity>(db), IToolingRepository
{
	/// <summary>
	/// Looks the tooling up by its id.
	/// </summary>
	public async Task<ToolingEntity?> GetById(int id,
		CancellationToken cancellationToken = default, bool tracked = false) =>
		await base.Get(tracked, e => e.Id == id, cancellationToken: cancellationToken);
	/// <summary>
	/// Calls the base query of the same name through base and awaits it as a list; the token
	/// reaches only ToListAsync.
	/// </summary>
	public async Task<IReadOnlyList<ToolingEntity>> GetByIds(
		IEnumerable<int> ids,
		CancellationToken cancellationToken = default, bool tracked = false) =>
		await base.GetByIds(ids, tracked).ToListAsync(cancellationToken);
}
