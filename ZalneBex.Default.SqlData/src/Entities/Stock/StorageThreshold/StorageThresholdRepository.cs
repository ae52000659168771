/*
 * Reads and deletes storage threshold rows for a SqlRepository base that works over an IDbContext.
 * Id lookups go through the base helpers, while lookups and deletes by stock article, and the
 * per-article threshold report, use raw SQL with DbParameter lists. Every raw query treats
 * companyId the same way: only a value above zero adds a company condition, so null, zero and
 * negative values query across all companies.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ObvaTec.Extensions;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;

internal partial class StorageThresholdRepository : SqlRepository<StorageThresholdEntity>, IStorageThresholdRepository
{
    public StorageThresholdRepository(IDbContext db) : base(db)
    {
    }

    /// <summary>
    /// Runs the base id query with the requested tracking and loads the results into a list before
    /// returning.
    /// </summary>
    public async Task<IReadOnlyList<StorageThresholdEntity>> GetByIds(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken)
    {
        List<StorageThresholdEntity> storageThresholds = await base.GetByIds(ids, tracked)
            .ToListAsync(cancellationToken);

        return storageThresholds;
    }
    
    public async Task<StorageThresholdEntity?> GetById(int id, bool tracked, CancellationToken cancellationToken)
    {
        // Returns null when no row matches, as the nullable return type implies.
        return await Get(tracked, e => e.Id == id, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Returns the affected row count that ExecuteNonQuery reports.
    /// </summary>
    public async Task<int> RemoveByStockArticles(int? companyId, IEnumerable<int> stockArticleIds)
    {
        string query =
            $"""
             DELETE FROM {StorageThresholdConfiguration.TableName}
             WHERE {StorageThresholdConfiguration.StockArticleId} IN (@0)
             {$"AND {StorageThresholdConfiguration.CompanyId} = @companyId".If(companyId > 0)}
             """;

        // The whole id list is bound to the single @0 placeholder used by the IN clause.
        List<DbParameter> parameters = [stockArticleIds.GetDbParameterAsIdx("0")];

        // The parameter is added under the same companyId > 0 test that adds the SQL fragment, so
        // the placeholder and its value stay paired; null > 0 is false in C#, so null skips both.
        if (companyId > 0)
            parameters.Add(companyId.Value.GetDbParameter("companyId"));
        
        return await ExecuteNonQuery(query, parameters);
    }

    public async Task<IReadOnlyList<StorageThresholdEntity>> GetByStockArticles(int? companyId, IEnumerable<int> stockArticleIds, bool tracked)
    {
        string query =
            $"""
             SELECT * FROM {StorageThresholdConfiguration.TableName}
             WHERE {StorageThresholdConfiguration.StockArticleId} IN (@0)
             {$"AND {StorageThresholdConfiguration.CompanyId} = @companyId".If(companyId > 0)}
             """;

        List<DbParameter> parameters = [stockArticleIds.GetDbParameterAsIdx("0")];

        if (companyId > 0)
            parameters.Add(companyId.Value.GetDbParameter("companyId"));

        // The tracked flag is passed to ExecuteSql, so tracked results can be changed and saved
        // through the context.
        return await ExecuteSql(query, parameters, tracked)
            .ToListAsync();
    }

    public async Task<IReadOnlyList<StorageThresholdResults.HasThresholdsForStockArticle>> GetHasThresholdsForStockArticle( int? companyId, StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
    {
        string where = string.Empty;
        List<DbParameter> whereParams = [];
        
        // With null filters, where stays empty and the query gets no WHERE clause.
        filters?.AddToWhereClause(ref where, whereParams);
        
        // The company test sits in the ON clause rather than in WHERE, so articles with no
        // threshold for that company still appear, with HasStorageThresholds 0. DISTINCT folds
        // several thresholds of one article into a single row flagged 1.
        string query =
            $"""
             SELECT DISTINCT
             	{StockArticleConfiguration.Id},
             	CAST(CASE WHEN {StorageThresholdConfiguration.TableAlias}.{StorageThresholdConfiguration.Id} IS NULL THEN 0 ELSE 1 END AS BIT) AS HasStorageThresholds
             FROM {StockArticleConfiguration.TableName}
             LEFT JOIN 
             	{StorageThresholdConfiguration.TableName} {StorageThresholdConfiguration.TableAlias} 
                 ON 
                     {StockArticleConfiguration.Id} = {StorageThresholdConfiguration.StockArticleId}
                     {$"AND {StorageThresholdConfiguration.CompanyId} = @companyId".If(companyId > 0)}
             {$"WHERE {where}".If(!string.IsNullOrEmpty(where))}
             """;

        if (companyId > 0)
            whereParams.Add(companyId.Value.GetDbParameter("companyId"));
        
        List<StorageThresholdResults.HasThresholdsForStockArticle> results = await GetQueryResult<StorageThresholdResults.HasThresholdsForStockArticle>(query, whereParams, cancellationToken: cancellationToken,
            mappers:
            e =>
            {
                // The query returns the article key as column Id, so it is mapped onto
                // StockArticleId by name.
                e.Map(j => j.StockArticleId).To(nameof(StockArticleEntity.Id));
                e.Map(j => j.HasStorageThresholds);
            }
        );

        return results.AsReadOnly();
    }
}
