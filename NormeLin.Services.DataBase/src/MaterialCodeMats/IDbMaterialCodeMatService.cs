/*
 * Manages the entities that join materials to material codes, outside the generic id and link
 * contracts. It removes the joins of given materials and adds prepared join entities. It updates
 * each material's joins to a set of material code ids, using a map of already loaded code
 * entities, and returns the resulting joins per material. Reads go by material id or material code
 * id, or as links for several materials within an optional company.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace NormeLin.Services.DataBase.MaterialCodeMats;

public interface IDbMaterialCodeMatService : IDbDomainService
{
    public Task<Result<int>> RemoveFromRepositoryForMaterials(IEnumerable<int> materialIds, CancellationToken cancellationToken = default);
    public Task AddPrepared(IEnumerable<MaterialCodeMatEntity> entities, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyDictionary<MaterialEntity, IReadOnlyList<MaterialCodeMatEntity>>>> UpdateForMaterials(Dictionary<MaterialEntity, HashSet<int>> materialDictionay, IReadOnlyDictionary<int, MaterialCodeEntity> materialCodeEntities, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialCodeMatEntity>>> GetByMaterial(int id, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialCodeMatEntity>>> GetByMaterialCod(int id, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialCodeMatLink>>> GetForMaterials(IEnumerable<int> ids,
                                                                            int? companyId,
                                                                            MaterialCodeMatLink.ExpandLinks? expandLinks = null,
                                                                            CancellationToken cancellationToken = default);

}
