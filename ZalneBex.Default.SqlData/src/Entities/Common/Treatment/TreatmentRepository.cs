/*
 * Looks up treatment entities through the shared SQL repository base and lists treatment names per
 * stock article. The two id lookups pass the tracking flag through to the base query helpers.
 * GetForStockArticle builds raw SQL joining treatments through references to stock articles. When
 * a filter is supplied, StockArticleFilters adds a WHERE clause and its parameters, and the rows
 * are mapped to result objects.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Common.Treatment
{
    internal class TreatmentRepository(IDbContext db) : SqlRepository<TreatmentEntity>(db), ITreatmentRepository
    {

        public async Task<TreatmentEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        {
            return await Get(tracked, i => i.Id == id, cancellationToken: cancellationToken);
        }

        public async Task<IReadOnlyList<TreatmentEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        {
            // Calls the base overload that returns a query, then runs it here so the cancellation
            // token applies.
            return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        }

        public async Task<IReadOnlyList<TreatmentResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = default, CancellationToken cancellationToken = default)
        {
            // DISTINCT collapses repeated article and name pairs that arise when the joins reach
            // the same stock article through more than one link row.
            var query = @"SELECT DISTINCT 
                              StockArticle.Id AS StockArticleId, 
                              Treatment.Name AS TreatmentName
                       FROM   Treatment INNER JOIN
                                       TreatmentReference ON Treatment.Id = TreatmentReference.Treatment_Id INNER JOIN
                                       Reference ON TreatmentReference.Reference_Id = Reference.Id INNER JOIN
                                       StockArticle ON Reference.Id = StockArticle.Reference_Id";

            var whereClause = string.Empty;
            var parameters = new List<System.Data.Common.DbParameter>();

            // The filter helper writes the clause text and its parameters together, so the two
            // stay matched. Without a filter, every joined pair is returned.
            if (filters.HasValue)
                StockArticleFilters.AddToWhereClause(filters.Value, ref whereClause, parameters);

            // WHERE is appended only when the helper produced text, so a filter that adds no
            // conditions still leaves valid SQL.
            if (!string.IsNullOrEmpty(whereClause))
                query += Environment.NewLine + "WHERE " + whereClause;


            return (await ExecuteMappingAsynch<TreatmentResults.ForStockArticle>(query, parameters, m =>
            {
                // These names must match the column aliases in the SELECT above.
                m.Map(e => e.StockArticleId).To("StockArticleId");
                m.Map(e => e.TreatmentName).To("TreatmentName");
            }, cancellationToken))
                .AsReadOnly();
        }
    }
}
