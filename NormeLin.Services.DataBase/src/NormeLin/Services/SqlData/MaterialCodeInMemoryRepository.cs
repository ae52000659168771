using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IMaterialCodeRepository over the in-memory DataDbContext, through LINQ (035's MaterialCodeRepository reads through
/// SQL, which the in-memory store cannot run): a company's codes, and the codes that the given materials are linked to
/// (of one company when it is given).
/// </summary>
public class MaterialCodeInMemoryRepository(IDbContext dbContext) : SqlRepository<MaterialCodeEntity>(dbContext), IMaterialCodeRepository
{
    public async Task<MaterialCodeEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

    public Task<IReadOnlyList<MaterialCodeEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<MaterialCodeEntity>> GetByCompany(int id, CancellationToken cancellationToken = default)
        => GetAll(false, e => e.CompanyId == id, null, null, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeEntity>> GetForMaterials(IEnumerable<int> ids, int? companyId, CancellationToken cancellationToken = default)
    {
        var idList = ids.ToList();
        var codeIds = dbContext.Set<MaterialCodeMatEntity>().Where(l => idList.Contains(l.MaterialId)).Select(l => l.MaterialCodId);
        return GetAll(false, e => codeIds.Contains(e.Id) && (companyId == null || e.CompanyId == companyId), null, null, cancellationToken);
    }
}
