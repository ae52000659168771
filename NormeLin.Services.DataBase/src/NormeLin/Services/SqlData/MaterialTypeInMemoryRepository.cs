using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialType;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IMaterialTypeRepository over the in-memory DataDbContext, through LINQ (035's MaterialTypeRepository reads ids
/// through SQL, which the in-memory store cannot run).
/// </summary>
public class MaterialTypeInMemoryRepository(IDbContext dbContext) : SqlRepository<MaterialTypeEntity>(dbContext), IMaterialTypeRepository
{
    public async Task<MaterialTypeEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<MaterialTypeEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }
}
