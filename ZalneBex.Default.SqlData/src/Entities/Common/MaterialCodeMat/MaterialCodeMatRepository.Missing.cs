using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeMat;

/// <summary>
/// IMaterialCodeMatRepository's names joined to the repository's own methods (written against another version of the
/// interface): the links of a material or of a material code, and the links of a list of materials (by the id column
/// its SQL reads, the material's).
/// </summary>
public partial class MaterialCodeMatRepository
{
    public Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterialCod(int id, CancellationToken cancellationToken = default)
        => GetByMaterialCodId(id, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterial(int id, CancellationToken cancellationToken = default)
        => GetByMaterialId(id, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeMatEntity>> GetForMaterials(IEnumerable<int> ids, int? companyId = null,
        CancellationToken cancellationToken = default, bool tracked = false)
        => GetAllByIds(ids, companyId, tracked);
}
