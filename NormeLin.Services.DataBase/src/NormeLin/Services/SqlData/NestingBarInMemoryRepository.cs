using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.SqlData;

/// <summary>
/// INestingBarRepository over the in-memory DataDbContext, through LINQ: a profile's nesting bars, and their compute
/// state set (and saved) at once, as the SQL repository's update does.
/// </summary>
public class NestingBarInMemoryRepository(IDbContext dbContext) : SqlRepository<NestingBarEntity>(dbContext), INestingBarRepository
{
    public async Task<NestingBarEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

    public Task<IReadOnlyList<NestingBarEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IEnumerable<int>> GetIdsForProfile(int id, CancellationToken cancellationToken = default)
        => await dbContext.Set<NestingBarEntity>().Where(e => e.ProfileId == id).Select(e => e.Id).ToListAsync(cancellationToken);

    public async Task SetComputeState(ComputeStateEntity value, IEnumerable<int> barIdList, CancellationToken cancellationToken)
    {
        var idList = barIdList.ToList();
        foreach (var bar in await dbContext.Set<NestingBarEntity>().Where(e => idList.Contains(e.Id)).ToListAsync(cancellationToken))
            bar.ComputeState = value;
        await dbContext.SaveChangesAsync(cancellationToken);
    }
}
