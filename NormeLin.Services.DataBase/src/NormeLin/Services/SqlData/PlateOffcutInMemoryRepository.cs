using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IPlateOffcutRepository over the in-memory DataDbContext, through LINQ (035's repository reads through a stored
/// procedure): the offcuts by id and those of a profile.
/// </summary>
public class PlateOffcutInMemoryRepository(IDbContext dbContext) : SqlRepository<PlateOffcutEntity>(dbContext), IPlateOffcutRepository
{
    public async Task<PlateOffcutEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

    public Task<IReadOnlyList<PlateOffcutEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IEnumerable<int>> GetPlateOffcuts(int id, CancellationToken cancellationToken = default)
        => await dbContext.Set<PlateOffcutEntity>().Where(e => e.ProfileId == id).Select(e => e.Id).ToListAsync(cancellationToken);
}
