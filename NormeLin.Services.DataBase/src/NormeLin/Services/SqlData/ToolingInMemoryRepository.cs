using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Tooling;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IToolingRepository over the in-memory DataDbContext, through LINQ (as 035's ToolingRepository, which is internal to
/// the SQL Server data layer).
/// </summary>
public class ToolingInMemoryRepository(IDbContext dbContext) : SqlRepository<ToolingEntity>(dbContext), IToolingRepository
{
    public async Task<ToolingEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<ToolingEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }
}
