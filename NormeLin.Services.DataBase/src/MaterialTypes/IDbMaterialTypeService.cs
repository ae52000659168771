/*
 * Material type data service with a lookup indexed by id, batch save, add and update of links, and
 * asynchronous preparation of MaterialType values into entities. Update preparation takes the
 * target id and the currently stored list to build against.
 */
using GarteVia.Core.Messaging;
using NormeLin.MaterialTypes;
using ZalneBex.Default.Entities.Common.MaterialType;

namespace NormeLin.Services.DataBase.MaterialTypes;

public interface IDbMaterialTypeService : IDbIdDomainService<MaterialTypeEntity, MaterialTypeLink>
{
    public Task<IReadOnlyDictionary<int, MaterialTypeEntity>> GetIndexedByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default);

    /// <summary>
    /// SaveMaterialTypes takes one list of links, while Add and Update each take their own batch.
    /// </summary>
    public Task<Result<IReadOnlyList<MaterialTypeLink>>> SaveMaterialTypes(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialTypeLink>>> Add(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default);
    public Task<Result<IReadOnlyList<MaterialTypeLink>>> Update(IEnumerable<MaterialTypeLink> materialTypeList, CancellationToken cancellationToken = default);

    public Task<Result<PreparedEntity<MaterialTypeEntity>>> PrepareMaterialTypeEntityForAdd(MaterialType materialTypeToPrepare, CancellationToken cancellationToken = default);
    public Task<Result<PreparedEntity<MaterialTypeEntity>>> PrepareMaterialTypeEntityForUpdate(MaterialType materialTypeToPrepare, int id, IReadOnlyList<MaterialTypeEntity> existingMaterialTypeList, CancellationToken cancellationToken = default);
}
