/*
 * Loads functional families by one id or by a set of ids through the base repository, and runs a
 * raw SQL search pairing stock articles with their functional families. Search fills an SQL
 * template with a WHERE clause built from an optional stock article filter. It then maps the rows
 * to ForStockArticle results, which come back in family-name order.
 */
using Microsoft.EntityFrameworkCore;
using ObvaTec.Linq;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Common.FunctionalFamily.FunctionalFamilyResults;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;
using System.Data.Common;

namespace ZalneBex.Default.SqlData.Entities.Common.FunctionalFamily;

internal class FunctionalFamilyRepository : SqlRepository<FunctionalFamilyEntity>, IFunctionalFamilyRepository
{
    public FunctionalFamilyRepository(IDbContext db) : base(db)
    {
    }

    /// <summary>
    /// Delegates to the base predicate overload, matching on Id and passing tracked through
    /// unchanged.
    /// </summary>
    public async Task<FunctionalFamilyEntity> Get(int id, bool tracked = true, CancellationToken cancellationToken = default)
    {
        return await this.Get(tracked, a => a.Id == id, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// ToListAsync runs the query built by GetByIds, so the database is read here.
    /// </summary>
    public async Task<IReadOnlyList<FunctionalFamilyEntity>> Get(IEnumerable<int> ids, bool tracked = true, CancellationToken cancellationToken = default)
    {
         return await this.GetByIds(ids, tracked).ToListAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<ForStockArticle>> Search(StockArticleFilter? filters, CancellationToken cancellationToken)
    {
        // Any literal brace added to this template must be doubled, because string.Format treats
        // it as a placeholder; {0} receives the WHERE clause. DISTINCT collapses repeated article
        // and family pairs that the classifier joins (T6, T11) can produce when several rows link
        // to the same entity.
        var sql = @"
            SELECT DISTINCT T2.f_Id As StockArticleId, P.Id As FunctionalFamilyId, P.Name As FunctionalFamilyName
            FROM t_Common_Link_Entity AS T
                    INNER JOIN t_Stock_StockArticle AS T2 ON T2.fk_Common_Link_Entity_Id = T.Id
                    INNER JOIN t_Common_Link_Entity AS T3 ON T3.Id = T2.fk_Common_Link_Entity_Id
                    INNER JOIN t_Common_Link_Entity AS T4 ON T4.fk_Common_Link_Entity_Id = T3.Id

                    INNER JOIN t_Common_Link_Node AS T8 ON T8.fk_Common_Link_Entity_Id = T4.Id
                    INNER JOIN v_Common_Link_Node AS T9 ON T9.fk_Common_Link_Node_Id = T8.fk_Common_Link_Entity_Id
                    INNER JOIN t_Common_FunctionalFamily As P ON P.fk_Common_Link_Entity_Id = T9.fk_Common_Link_Node_Id

                    INNER JOIN t_Common_Link_Entity AS T5 ON T5.fk_Common_Structure_Entity_Id = T.Id
                    INNER JOIN tj_Common_Linked_ClassifierTerminology AS T6 ON T5.Id = T6.fk_Common_Link_Entity_Id

                    INNER JOIN t_Common_Link_Entity AS T10 ON T10.fk_Common_Structure_Entity_Id = T9.fk_Common_Link_Node_Id
                    INNER JOIN tj_Common_Linked_ClassifierValue AS T11 ON T10.Id = T11.fk_Common_Link_Entity_Id 
                    {0}
                    ORDER BY P.Name";

        var parameters = new List<DbParameter>();
        // Stays empty when no filter is given, or when the filter adds no conditions, leaving the
        // query unfiltered.
        var whereClause = string.Empty;
        
        if (filters is not null) {
            // The helper extends whereClause by ref and receives the same parameter list that is
            // later sent with the query.
            StockArticleFilters.AddToWhereClause(filters.Value, ref whereClause, parameters);
        }
        
        if (!string.IsNullOrEmpty(whereClause))
        {
            // The WHERE keyword is added only when conditions exist; with an empty clause, {0}
            // becomes blank and the query still runs.
            whereClause = $"\nWHERE {whereClause}";
        }
        sql = string.Format(sql, whereClause);

        var results = (await this.GetQueryResult( sql, parameters, cancellationToken, m =>
        {
            // Only StockArticleId and FunctionalFamilyName get explicit mappings;
            // FunctionalFamilyName is tied to Name through To.
            m.Map(a => a.StockArticleId);
            m.Map(a => a.FunctionalFamilyName).To(c => c.Name);
        }))
        .ToList();

        // Callers get a read-only view and cannot add or remove results.
        return results
            .AsReadOnly();
    }
}
