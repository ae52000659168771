/*
 * Repository for Location rows that reads through SqlRepository helpers, either with raw SQL built
 * from optional filters or with base-class lookups by id, storage id or a chosen key field.
 * Filtering methods build the SQL text and its DbParameter list together, so each @name
 * placeholder gets a matching parameter. Tracked flags are passed straight to the base helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using ObvaTec.Extensions;

using ZalneBex.Core;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;

namespace ZalneBex.Default.SqlData.Entities.Common.Location;

internal partial class LocationRepository : SqlRepository<LocationEntity>, ILocationRepository
{
    public LocationRepository(IDbContext db) : base(db)
    {
    }
    /// <summary>
    /// A companyId of zero or less and a null isDefault each mean no filter on that column. Both
    /// parameters are added under the same tests that guard their SQL fragments.
    /// </summary>
    public async Task<IReadOnlyList<LocationEntity>> GetAllAsync(int companyId = default(int), bool? isDefault = null, bool tracked = false)
    {
        var parameters = new List<DbParameter>();
        
        if (companyId > 0)
            parameters.Add(companyId.GetDbParameter(nameof(companyId)));
        
        if (isDefault != null)
            parameters.Add(isDefault.Value.GetDbParameter(nameof(isDefault)));

        // The filters sit in the INNER JOIN's ON clause, which for an inner join keeps the same
        // rows as a WHERE clause. Rows are ordered by Location.Id.
        var sql = $@"SELECT Location.*, Company.*
                    FROM Location
                        INNER JOIN Company 
                        ON Company.Id = Location.CompanyId {"AND Location.CompanyId = @companyId".If(companyId > 0)} {"AND Location.Default = @isDefault".If(isDefault != null)} ORDER BY Location.Id";

        return await ExecuteSql(sql, parameters, tracked).ToListAsync();
    }

    public async Task<LocationEntity?> GetByIdAsync(int id, bool tracked = false, CancellationToken cancellationToken = default)
    { 
        return await Get(tracked: tracked, filter: e => e.Id == id, cancellationToken: cancellationToken);
    }

    public async Task<IReadOnlyList<LocationResults.ForStorageThreshold>> GetForStorageThresholdAsync(
        StorageThresholdFilter? filters = null,
        CancellationToken cancellationToken = default)
    {
        // Rows with IsDeleted set are always excluded. Other filters are joined on with AND after
        // this condition.
        var sql = @"SELECT Id as StorageThresholdId, Name as LocationName FROM StorageTreshold WHERE IsDeleted = 0";
        string filterCondition = string.Empty;
        var parameters = new List<DbParameter>();
        // AddToWhereClause writes into filterCondition by ref and adds its parameters to the same
        // list. When it writes nothing, the SQL stays unchanged.
        if(filters is not null)
            StorageThresholdFilters.AddToWhereClause(filters.Value, ref filterCondition, parameters);

        if (!string.IsNullOrEmpty(filterCondition))
            sql = $"{sql} AND {filterCondition}";

        return (await GetQueryResult<LocationResults.ForStorageThreshold>(
            sql,
            parameters,
            cancellationToken, 
            m => 
            {
                // Maps the aliased result columns onto the result type's properties by name.
                _ = m.Map(o => o.StorageThresholdId).To(nameof(LocationResults.ForStorageThreshold.StorageThresholdId));
                _ = m.Map(o => o.LocationName).To(nameof(LocationResults.ForStorageThreshold.LocationName));
            })).AsReadOnly();
    }

    /// <summary>
    /// When both overloads fit, C# prefers the one that needs no default argument. So
    /// GetByIdsAsync(ids) or GetByIdsAsync(ids, true) calls this storage-id overload. Pass a
    /// CancellationToken to reach the primary-key overload below.
    /// </summary>
    public async Task<IReadOnlyList<LocationEntity>> GetByIdsAsync(
        IEnumerable<int> storageIds,
        bool tracked = false)
    {
        // The storage ids are matched against the Location table's storage column.
        var list = await GetByIds(
            "Location",
            nameof(LocationEntity.StorageId),
            storageIds,
            tracked
        )
        .ToListAsync();

        return list;
    }

    public async Task<IReadOnlyList<LocationEntity>> GetByIdsAsync(
        IEnumerable<int> ids, 
        bool tracked = false,
        CancellationToken cancellationToken = default)
    {
        var list = await GetByIds(ids, tracked)
            .ToListAsync(cancellationToken);

        return list;
    }

    public async Task<IReadOnlyList<LocationEntity>> GetByKeyFieldIdsAsync<T>(
        IEnumerable<int> ids,
        bool tracked = false,
        Expression<Func<LocationEntity, T>>? keyFieldSelector = null,
        CancellationToken cancellationToken = default)
    {
        // keyFieldSelector is passed through unchanged, including when it is null.
        var list = await GetByKeyFieldIds(ids, tracked, keyFieldSelector)
            .ToListAsync(cancellationToken);

        return list;
    }
}
