/*
 * Reads products for the stock-article views. Single and by-id lookups go through the generic
 * SqlRepository helpers, while ListByFilters builds raw SQL that joins each product to its unit
 * and material code. It adds a WHERE clause only when StockArticleFilters.AddToWhereClause
 * produces one, then maps every result column onto ForStockArticle, including the nested unit and
 * material code objects. The SQL column aliases and the mapper's column names have to stay in
 * step.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Product.ProductResults;

namespace ZalneBex.Default.SqlData.Entities.Common.Product;

internal class ProductRepository(IDbContext db) : SqlRepository<ProductEntity>(db),IProductRepository
{
    /// <summary>
    /// Delegates to the base Get with an equality filter on Id, passing tracked straight through.
    /// </summary>
    public async Task<ProductEntity> Get(int id, bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await Get(tracked, filter: d => d.Id == id, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Materialises the base GetByIds query into a list; the cancellation token reaches only
    /// ToListAsync, not GetByIds.
    /// </summary>
    public async Task<IReadOnlyList<ProductEntity>> List(IEnumerable<int> ids, bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await GetByIds(ids, tracked).ToListAsync(cancellationToken: cancellationToken);
    }

    public async Task<IReadOnlyList<ForStockArticle>> ListByFilters(ZalneBex.Default.Entities.Stock.StockArticle.StockArticleFilter? filters, CancellationToken cancellationToken = default)
    {
        // Starts empty so that, when filters is null or the filter adds no condition, the
        // IsNullOrEmpty check below leaves the query without a WHERE clause.
        string whereSql = string.Empty;
        // Filled by AddToWhereClause alongside whereSql and then handed to GetQueryResult, so any
        // placeholders in the generated condition are bound from this list.
        var parameters = new List<DbParameter>();
        if (filters is not null)
        {
            // whereSql is passed by ref so the helper can write the condition text back into it.
            Stock.StockArticle.StockArticleFilters.AddToWhereClause(filters.Value, ref whereSql, parameters);
        }

        // The left joins keep products that have no unit or material code, and their joined
        // columns come back null. The select has no deletion filter, so deleted products are
        // returned unless the filter excludes them.
        var querySql = $"""
                        SELECT 
                        	 p.id
                        	,p.erp_id
                        	,p.code
                        	,p.[name]
                        	,p.material_code_id
                        	,mc.erp_id as material_code_erpid
                        	,mc.code as material_code_code
                        	,mc.[name] as material_code_name
                        	,p.unit_id
                        	,u.erp_id as unit_erpid
                        	,u.code as unit_code
                        	,u.[name] as unit_name
                        	,p.weight_netto
                        	,p.color
                        	,p.article_nr
                        	,p.visibility
                        	,p.product_type
                        	,p.product_category
                        	,p.is_deleted
                        	,p.created_by
                        	,p.created_at
                        	,p.updated_by
                        	,p.updated_at
                        	,p.deleted_by
                        	,p.deleted_at
                        FROM common.product p
                        LEFT JOIN common.unit u
                        	ON p.unit_id = u.id
                        LEFT JOIN common.material_code mc
                        	ON p.material_code_id = mc.id
                        """;

        if (string.IsNullOrEmpty(whereSql) == false)
        {
            // The WHERE text is appended after the joins, so its conditions must refer to the
            // aliases p, u and mc rather than to the table names.
            querySql = $"{querySql} WHERE {whereSql}";
        }        
        
        // Each column name given to MapProperty must match an alias in the SELECT above. Renaming
        // a column there without changing it here leaves the mapping pointing at a column the
        // query no longer returns.
        return (await GetQueryResult<ForStockArticle>(querySql, parameters, cancellationToken,mapper =>
        {
            mapper.MapProperty(x => x.Id, "id");
            mapper.MapProperty(x => x.ErpId, "erp_id");
            mapper.MapProperty(x => x.Code, "code");
            mapper.MapProperty(x => x.Name, "name");
            // The nested object is keyed by material_code_id. Inside, "id" is read from the
            // material_code_id column.
            mapper.MapProperty(x => x.MaterialCode, "material_code_id", prop =>  {prop.MapProperty(x => x.Id, "material_code_id"); prop.MapProperty(x => x.ErpId, "material_code_erpid");prop.MapProperty(x => x.Code, "material_code_code");prop.MapProperty(x => x.Name, "material_code_name"); });
            // Same pattern for the unit: keyed by unit_id, with its Id mapped from the
            // "unit_id" column.
            mapper.MapProperty(x => x.Unit, "unit_id", prop =>  { prop.MapProperty(x => x.Id, "unit_id"); prop.MapProperty(x => x.ErpId, "unit_erpid");prop.MapProperty(x => x.Name, "unit_name");prop.MapProperty(x => x.Code, "unit_code"); });
            mapper.MapProperty(x => x.WeightNetto, "weight_netto");
            mapper.MapProperty(x => x.Color, "color");
            mapper.MapProperty(x => x.ArticleNr, "article_nr");
            mapper.MapProperty(x => x.Visibility, "visibility");
            mapper.MapProperty(x => x.ProductType, "product_type");
            mapper.MapProperty(x => x.ProductCategory, "product_category");
            mapper.MapProperty(x => x.CreatedBy, "created_by");
            mapper.MapProperty(x => x.CreatedAt, "created_at");
            mapper.MapProperty(x => x.UpdatedBy, "updated_by");
            mapper.MapProperty(x => x.UpdatedAt, "updated_at");
            mapper.MapProperty(x => x.DeletedBy, "deleted_by");
            mapper.MapProperty(x => x.DeletedAt, "deleted_at");
            mapper.MapProperty(x => x.IsDeleted, "is_deleted");
        })).AsReadOnly();
    }
}
