/*
 * Reads stock articles for callers of the stock-article repository, building on the shared
 * SqlRepository base. Lookups by one or several ids go through the base class's Get and GetByIds.
 * The storage-threshold query instead runs hand-written SQL: an optional filter adds WHERE
 * conditions and their parameters, each result column is mapped by name onto a result record, and
 * the rows come back as a read-only list.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

internal class StockArticleRepository(IDbContext db) : SqlRepository<StockArticleEntity>(db), IStockArticleRepository
    {
    public async Task<StockArticleEntity> GetById(int id, bool tracked, CancellationToken cancellationToken)
    {
        // Matches on Id alone and passes the tracked flag and cancellation token straight through
        // to the base Get.
        return await Get(tracked, e => e.Id == id, null, cancellationToken);
    }

    public async Task<IReadOnlyList<StockArticleEntity>> GetByIds(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken)
    {
        // Calls the base overload without a token, whose result ToListAsync loads into a list.
        return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<StockArticleResults.ForStorageThreshold>> ForStorageThreshold(StorageThresholdFilter? filters, CancellationToken cancellationToken)
    {
        // The LEFT JOINs keep an article even without a supplier, a matching Article row or a job
        // bill row. IsStockArticleOfAccountContainer is 1 when a non-disabled StockFabJobBill row
        // points at the article, otherwise 0.
        var query = @"
SELECT
	SA.Id,
	SA.StockArticleNumber,
	SA.Section,
	SA.ArticleNumber,
	SA.PrimaryProcess AS ArticleName,
	A.Id AS ArticleId,
	S.Id  AS SupplierId,
	S.Code AS SupplierCode,
	S.SearchName AS SupplierSearchName,
	SA.AvailableStock,
	SA.DefectiveStock,
	SA.PositiveStockCorrection,
	SA.NegativeStockCorrection,
	SA.InventoryStock,
	CASE
		WHEN SFSAOAC.StockArticleId IS NULL THEN 0
		ELSE 1
	END AS IsStockArticleOfAccountContainer,
	SA.ReservedStock,
	SA.OrderedStock,
	SA.RequestedStock,
	SA.OrderedCustomerStock		
FROM
	StockArticle SA
	LEFT JOIN Supplier S ON S.Id = SA.SupplierId
	LEFT JOIN Article A ON A.ArticleNumber = SA.ArticleNumber
	LEFT JOIN StockFabJobBill SFSAOAC ON SFSAOAC.ProductionFabJobBillStockArticleId = SA.Id AND SFSAOAC.IsDisabled = 0
";
        var whereClause = string.Empty;
        // AddToWhereClause fills this list and the ref whereClause together, so placeholders in
        // the text and parameters stay paired.
        List<System.Data.Common.DbParameter> parameters = new();
        if (filters != null)
        {
            // The filter is a nullable value type, hence Value after the null check.
            StorageThresholdFilters.AddToWhereClause(filters.Value, ref whereClause, parameters);
        }

        // If the filter adds no condition, no WHERE is appended and every stock article is
        // returned.
        if (!string.IsNullOrEmpty(whereClause))
        {
            query = query + "\nWHERE\n" + whereClause;
        }

        // Each mapped name must equal a column alias in the SELECT, so renaming an alias there
        // means changing its MapFor here too.
        return (await GetQueryResult<StockArticleResults.ForStorageThreshold>(query, parameters, cancellationToken,
                static mapper =>
                {
                    mapper.MapFor(r => r.Id, "Id");
                    mapper.MapFor(r => r.StockArticleNumber, "StockArticleNumber");
                    mapper.MapFor(r => r.Section, "Section");
                    mapper.MapFor(r => r.ArticleNumber, "ArticleNumber");
                    mapper.MapFor(r => r.ArticleName, "ArticleName");
                    mapper.MapFor(r => r.ArticleId, "ArticleId");
                    mapper.MapFor(r => r.SupplierId, "SupplierId");
                    mapper.MapFor(r => r.SupplierCode, "SupplierCode");
                    mapper.MapFor(r => r.SupplierSearchName, "SupplierSearchName");
                    mapper.MapFor(r => r.AvailableStock, "AvailableStock");
                    mapper.MapFor(r => r.DefectiveStock, "DefectiveStock");
                    mapper.MapFor(r => r.PositiveStockCorrection, "PositiveStockCorrection");
                    mapper.MapFor(r => r.NegativeStockCorrection, "NegativeStockCorrection");
                    mapper.MapFor(r => r.InventoryStock, "InventoryStock");
                    mapper.MapFor(r => r.IsStockArticleOfAccountContainer, "IsStockArticleOfAccountContainer");
                    mapper.MapFor(r => r.ReservedStock, "ReservedStock");
                    mapper.MapFor(r => r.OrderedStock, "OrderedStock");
                    mapper.MapFor(r => r.RequestedStock, "RequestedStock");
                    mapper.MapFor(r => r.OrderedCustomerStock, "OrderedCustomerStock");
                })).AsReadOnly();
    }
}
