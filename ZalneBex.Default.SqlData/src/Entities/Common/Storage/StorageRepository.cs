/*
 * Reads storage data through the generic SQL repository. Lookups by one or many ids go through
 * inherited query helpers with a tracking flag. A raw SQL path returns storage threshold rows: it
 * builds a base query, may add a WHERE clause and parameters from an optional filter, and maps the
 * columns into read-only results.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;

namespace ZalneBex.Default.SqlData.Entities.Common.Storage;

internal class StorageRepository(IDbContext db) : SqlRepository<StorageEntity>(db), IStorageRepository
{
    public async Task<StorageEntity> GetById(int id, CancellationToken cancellationToken, bool tracked)
        => await Get(tracked, entity => entity.Id == id, cancellationToken: cancellationToken);

    /// <summary>
    /// Runs the inherited id query and turns it into a list.
    /// </summary>
    public async Task<IReadOnlyList<StorageEntity>> GetByIds(IEnumerable<int> ids,
        CancellationToken cancellationToken, bool tracked)
        => await GetByIds(ids, tracked).ToListAsync(cancellationToken);

    public async Task<IReadOnlyList<StorageResults.ForStorageThreshold>> GetForStorageThreshold(
        StorageThresholdFilter? filters, CancellationToken cancellationToken = default)
    {
        var query = """
                          select
                          st.StorageThresholdId,
                          st.StorageName
                          from w_inv_storagethreshold st
                    """;
        var queryFilters = string.Empty;
        var parameters = new List<System.Data.Common.DbParameter>();

        // The filter is a nullable value type, so .Value is read only after the null check; the
        // helper adds text to queryFilters by ref and adds matching parameters.
        if (filters is not null)
            StorageThresholdFilters.AddToWhereClause(filters.Value, ref queryFilters, parameters);

        // With no filter, or a filter that adds no conditions, no WHERE is added and every
        // threshold row is returned.
        if (!string.IsNullOrEmpty(queryFilters))
            query = $"{query} WHERE {queryFilters}";

        return (await ExecuteMappingAsynch<StorageResults.ForStorageThreshold>(query, parameters,
            m =>
            {
                m.Map(item => item.StorageThresholdId).To(StorageResults.ForStorageThreshold.Optional.StorageThresholdId);
                m.Map(item => item.StorageName).To(StorageResults.ForStorageThreshold.Optional.StorageName);
            }, cancellationToken)).AsReadOnly();
    }
}
