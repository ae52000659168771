/*
 * Defines the database contract for products. It adds a status-filtered read, batch add and update
 * methods named "WithRules", helpers that build a PreparedEntity from a Product against the loaded
 * unit entities, and a stock-article projection keyed by int.
 */
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using NormeLin.Products;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Products
{
    public interface IDbProductService : IDbIdDomainService<ProductEntity, ProductLink>
    {
        #region "Read"

        /// <summary>
        /// productStatus is nullable but has no default, so every caller must pass it, even as
        /// null.
        /// </summary>
        Task<Result<IReadOnlyList<ProductLink>>> GetAll(ProductStatus? productStatus, CancellationToken cancellationToken = default);

        #endregion

        #region "Write"

        Task<Result<IReadOnlyList<ProductLink>>> AddWithRules(IEnumerable<ProductLink> productList, CancellationToken cancellationToken = default);

        Task<Result<IReadOnlyList<ProductLink>>> UpdateWithRules(IEnumerable<ProductLink> productList, CancellationToken cancellationToken = default);
        #endregion

        #region "Helper"

        /// <summary>
        /// The caller supplies the existing units, so the helper needs no database access for them.
        /// </summary>
        Result<PreparedEntity<ProductEntity>> PrepareProductEntityForAdd(Product productToPrepare, IReadOnlyList<UnitEntity> existingUnitList);

        /// <summary>
        /// The update form also takes the target id and the already-loaded product entities.
        /// </summary>
        Result<PreparedEntity<ProductEntity>> PrepareProductEntityForUpdate(Product productToPrepare, int id, IReadOnlyList<ProductEntity> existingProductList, IReadOnlyList<UnitEntity> existingUnitList);

        #endregion

        #region "Read/ForStockArticle"

        Task<Result<IReadOnlyDictionary<int, ProductResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default);

        #endregion
    }
}
