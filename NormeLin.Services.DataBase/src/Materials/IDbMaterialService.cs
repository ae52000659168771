/*
 * Material data service whose reads by id, by ids or in bulk accept an optional company id and a
 * choice of linked data to expand. Writes come as single or batch add and update calls that return
 * expanded links, plus a batch save. Results keyed by id and shaped for stock articles are built
 * under an optional filter.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Materials;

public interface IDbMaterialService : IDbIdDomainService<MaterialEntity, MaterialLink>
{
    public Task<Result<IReadOnlyList<MaterialLink>>> GetAll(int? companyId = null, MaterialLink.ExpandLinks? expandLinks = null, CancellationToken cancellationToken = default);

    public Task<Result<MaterialLink>> GetById(int id,
                                              int? companyId = null,
                                              MaterialLink.ExpandLinks? expandLinks = null,
                                              CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialLink>>> GetByIds(IEnumerable<int> ids,
                                                             int? companyId = null,
                                                             MaterialLink.ExpandLinks? expandLinks = null,
                                                             CancellationToken cancellationToken = default);

    /// <summary>
    /// AddWithExpand and UpdateWithExpand each have a single and a batch overload: the single form
    /// returns one link and the batch form returns a read-only list.
    /// </summary>
    public Task<Result<MaterialLink>> AddWithExpand(MaterialLink data, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialLink>>> AddWithExpand(IEnumerable<MaterialLink> dataList, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialLink>>> UpdateWithExpand(IEnumerable<MaterialLink> materials, CancellationToken cancellationToken = default);
    public Task<Result<MaterialLink>> UpdateWithExpand(MaterialLink material, CancellationToken cancellationToken = default);

    public Task<Result<IReadOnlyList<MaterialLink>>> SaveMaterials(IEnumerable<MaterialLink> dataList, CancellationToken cancellationToken = default);
    public Task<Result<IReadOnlyDictionary<int, MaterialResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default);
}
