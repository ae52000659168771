/*
 * Reads paintings in two ways. Lookups by one or several ids go through the base repository's
 * queries, with tracking chosen by the caller. A raw SQL report pairs each stock article with the
 * name of its painting. The report builds its SELECT from entity and property names and appends a
 * WHERE clause only when the stock-article filter produces one. Result columns are then mapped
 * onto the result record.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Common.Painting;

internal class PaintingRepository(IDbContext db) : SqlRepository<PaintingEntity>(db), IPaintingRepository
{

    public async Task<PaintingEntity?> GetById(int id, CancellationToken cancellationToken, bool tracked)
    {
        return await Get(tracked: tracked, c => c.Id == id, cancellationToken: cancellationToken);
    }

    public async Task<IReadOnlyList<PaintingResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters, CancellationToken cancellationToken)
    {
        // Table and column names come from nameof. The inner joins drop any article whose storage
        // or painting id has no matching row.
        string sqlCommand =
            $"""
            SELECT 
                {nameof(StockArticleEntity)}.{nameof(StockArticleEntity.Id)} AS {nameof(PaintingResults.ForStockArticle.StockArticleId)},
                {nameof(PaintingEntity)}.{nameof(PaintingEntity.Name)} AS {nameof(PaintingResults.ForStockArticle.PaintingName)}
            FROM
                {nameof(StockArticleEntity)}
            INNER JOIN
                {nameof(StorageEntity)} ON {nameof(StorageEntity)}.{nameof(StorageEntity.Id)} = {nameof(StockArticleEntity)}.{nameof(StockArticleEntity.StorageId)}
            INNER JOIN
                {nameof(PaintingEntity)} ON {nameof(PaintingEntity)}.{nameof(PaintingEntity.Id)} = {nameof(StockArticleEntity)}.{nameof(StockArticleEntity.PaintingId)}
            """;

        string whereClause = string.Empty;
        List<System.Data.Common.DbParameter> paramList = [];
        // With a null filter, the clause and parameter list stay empty, so every joined row is
        // returned.
        if (filters is not null)
            StockArticleFilters.AddToWhereClause(filters.Value, ref whereClause, paramList);

        // WHERE is added only for non-empty text, since a bare WHERE keyword would be invalid SQL.
        if (!string.IsNullOrEmpty(whereClause))
            sqlCommand = $"{sqlCommand}\r\nWHERE {whereClause}";

        return (await ExecuteMappingAsynch<PaintingResults.ForStockArticle>(
            sqlCommand,
            paramList,
            static m =>
            {
                // Each property is bound to the alias used in the SELECT, and both sides use
                // nameof, so renaming a property keeps them in step.
                m.Map(entity => entity.StockArticleId).To(nameof(PaintingResults.ForStockArticle.StockArticleId));
                m.Map(entity => entity.PaintingName).To(nameof(PaintingResults.ForStockArticle.PaintingName));
            }, cancellationToken)).AsReadOnly();
    }

    public async Task<IReadOnlyList<PaintingEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
    {
        // Materializes the base id query into a list, honouring cancellation.
        return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
    }

}
