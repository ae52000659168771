using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.MaterialType;
using MaterialTypeDomain = NormeLin.MaterialTypes.MaterialType;

namespace NormeLin.Services.DataBase.MaterialTypes;

public partial class DbMaterialTypeService
{
    /// <summary>
    /// Written here: the interface's add preparation, on the service's own PrepareAsync (a new type matches nothing).
    /// </summary>
    public async Task<Result<PreparedEntity<MaterialTypeEntity>>> PrepareMaterialTypeEntityForAdd(MaterialTypeDomain materialTypeToPrepare, CancellationToken cancellationToken = default)
        => await PrepareAsync(materialTypeToPrepare, false, 0, null, cancellationToken);

    /// <summary>
    /// Written here: the interface's update preparation, on the service's own PrepareAsync against the loaded types.
    /// </summary>
    public async Task<Result<PreparedEntity<MaterialTypeEntity>>> PrepareMaterialTypeEntityForUpdate(MaterialTypeDomain materialTypeToPrepare, int id, IReadOnlyList<MaterialTypeEntity> existingMaterialTypeList, CancellationToken cancellationToken = default)
        => await PrepareAsync(materialTypeToPrepare, true, id, existingMaterialTypeList, cancellationToken);

    /// <summary>
    /// Written here: the mixed save of the interface. The new types (no id above zero) go the add path, the others
    /// the update path; the first failure is answered, else the saved links, new ones first.
    /// </summary>
    public async Task<Result<IReadOnlyList<MaterialTypeLink>>> SaveMaterialTypes(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default)
    {
        var newTypes = materialTypeList.Where(link => !(link.Id > 0)).ToList();
        var existingTypes = materialTypeList.Where(link => link.Id > 0).ToList();

        var added = newTypes.Count > 0 ? await Add(newTypes, cancellationToken) : Result.Success<IReadOnlyList<MaterialTypeLink>>([]);
        if (added.IsFailure)
            return added;

        var updated = existingTypes.Count > 0 ? await Update(existingTypes, cancellationToken) : Result.Success<IReadOnlyList<MaterialTypeLink>>([]);
        if (updated.IsFailure)
            return updated;

        return Result.Success<IReadOnlyList<MaterialTypeLink>>([.. added.Value, .. updated.Value]);
    }
}
