/*
 * Material code data service with listing optionally scoped to a company, lookup by company,
 * indexed lookups by code ids or by material ids, a search by code value, and batch add and update
 * of links.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.MaterialCode;

namespace NormeLin.Services.DataBase.MaterialCodes;

public interface IDbMaterialCodeService : IDbIdDomainService<MaterialCodeEntity, MaterialCodeLink>
{
    public Task<Result<IReadOnlyList<MaterialCodeLink>>> GetAll(int? companyId = null, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialCodeEntity>>> GetByCompanyId(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// In this overload tracked comes after the cancellation token, so setting it needs a named
    /// argument or an explicit token.
    /// </summary>
    public Task<IReadOnlyDictionary<int, MaterialCodeEntity>> GetIndexedByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false);

    /// <summary>
    /// Gathers the codes for the given material ids, optionally within one company, as a dictionary
    /// keyed by int.
    /// </summary>
    public Task<IReadOnlyDictionary<int, MaterialCodeEntity>> GetIndexedForMaterials(IEnumerable<int> ids, int? companyId = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// The stored material codes of the given code value, but the one of the excluded id (0 excludes none).
    /// </summary>
    public Task<Result<IReadOnlyList<MaterialCodeLink>>> FindByEnum(NormeLin.Lib.Enums.MaterialCodeValue code, int excludedId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Add and Update each take a batch of links and return the stored links as a read-only list.
    /// </summary>
    public Task<Result<IReadOnlyList<MaterialCodeLink>>> Add(IEnumerable<MaterialCodeLink> materialCodeList, CancellationToken cancellationToken = default);
    public Task<Result<IReadOnlyList<MaterialCodeLink>>> Update(IEnumerable<MaterialCodeLink> materialCodeList, CancellationToken cancellationToken = default);

}
