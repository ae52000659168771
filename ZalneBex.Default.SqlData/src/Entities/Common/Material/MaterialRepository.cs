/*
 * Serves material entities from SQL. Lookups by one id or many ids go through the base
 * SqlRepository helpers, and the caller chooses whether results are change-tracked.
 * GetForStockArticle runs raw SQL on a view to list distinct material ids and names. Optional
 * stock article filters can narrow that list through a parameterized WHERE clause.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.SqlData.Entities.Common.Material;

public class MaterialRepository(IDbContext db) : SqlRepository<MaterialEntity>(db), IMaterialRepository
{
    #region Get

    public async Task<MaterialEntity> GetById(int id, CancellationToken cancellationToken, bool tracked)
    {
        return await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken);
    }

    public async Task<IReadOnlyList<MaterialEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
    {
        return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<MaterialResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters, CancellationToken cancellationToken)
    {

        var query = @"SELECT DISTINCT [MaterialId], [MaterialName] FROM ""ViewMaterialStock""";
        var whereClause = string.Empty;
        var parameters = new List<DbParameter>();
        if (filters is not null)
        {
            // The helper receives whereClause by ref and fills the parameter list, and that same
            // list is passed to the query below.
            ZalneBex.Default.SqlData.Entities.Stock.StockArticle.StockArticleFilters.AddToWhereClause(filters.Value, ref whereClause, parameters);
        }

        // WHERE is appended only if the filters produced condition text, so null filters or empty
        // filters return every distinct view row.
        if (!string.IsNullOrEmpty(whereClause)) query += string.Concat(" WHERE ", whereClause);

        return (await ExecuteMappingAsynch<MaterialResults.ForStockArticle>(query, parameters, m =>
        {
            // The view's MaterialId column is written into the result's StockArticleId property.
            m.Map(x => x.StockArticleId).To("MaterialId");
            m.Map(x => x.MaterialName).To("MaterialName");
        }, cancellationToken)).AsReadOnly();
    }

    #endregion
}
