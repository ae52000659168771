using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData.Entities.Common.Tooling;

public class ToolingRepository(IDbContext db)
	: SqlRepository<ToolingEntity>(db), IToolingRepository
{
	/// <summary>
	/// The new modifier hides the base Get, so calls through a SqlRepository reference still reach
	/// the base method, not this wrapper.
	/// </summary>
	public new async Task<ToolingEntity?> Get(int id, bool tracked,
		CancellationToken cancellationToken = default) =>
		await base.Get(tracked, e => e.Id == id, cancellationToken: cancellationToken);
	/// <summary>
	/// The list is materialised before returning, so the query runs here and callers never
	/// enumerate it twice; untracked by default.
	/// </summary>
	public new async Task<IReadOnlyList<ToolingEntity>> GetByIds(
		IEnumerable<int> ids, bool tracked = false,
		CancellationToken cancellationToken = default) =>
		await base.GetByIds(ids, tracked).ToListAsync(cancellationToken);
}
