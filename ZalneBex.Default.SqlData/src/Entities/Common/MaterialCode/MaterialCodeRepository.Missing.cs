using ZalneBex.Default.Entities.Common.MaterialCode;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCode;

/// <summary>
/// IMaterialCodeRepository's names joined to the repository's own methods (written against another version of the
/// interface). GetForMaterials is the one query by ids and company the repository holds (chosen).
/// </summary>
public partial class MaterialCodeRepository
{
    public Task<MaterialCodeEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => Get(id, tracked, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetByIds(ids, tracked, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeEntity>> GetByCompany(int id, CancellationToken cancellationToken = default)
        => GetByCompanyId(id, cancellationToken);

    public Task<IReadOnlyList<MaterialCodeEntity>> GetForMaterials(IEnumerable<int> ids, int? companyId, CancellationToken cancellationToken = default)
        => GetByIds(ids, companyId, false, cancellationToken);
}
