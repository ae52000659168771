using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IMaterialCodeMatRepository over the in-memory DataDbContext, through LINQ (035's MaterialCodeMatRepository reads
/// through SQL): the code links of a material or of a code, and those of several materials (to codes of one company
/// when it is given).
/// </summary>
public class MaterialCodeMatInMemoryRepository(IDbContext dbContext) : SqlRepository<MaterialCodeMatEntity>(dbContext), IMaterialCodeMatRepository
{
    public Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterialCod(int id, CancellationToken cancellationToken = default)
        => GetAll(false, e => e.MaterialCodId == id, null, null, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterial(int id, CancellationToken cancellationToken = default)
        => GetAll(false, e => e.MaterialId == id, null, null, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeMatEntity>> GetForMaterials(IEnumerable<int> ids, int? companyId = null,
        CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.MaterialId) && (companyId == null || e.MaterialCode!.CompanyId == companyId), null, null, cancellationToken);
    }
}
