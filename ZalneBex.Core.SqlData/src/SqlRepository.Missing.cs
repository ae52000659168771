using System.Data.Common;
using ZalneBex.Core.Mapper;

namespace ZalneBex.Core.SqlData;

/// <summary>
/// Written for the build: the repositories read the rows of their own queries through GetQueryResult, which no piece
/// holds; ExecuteMappingAsynch does that work (a scalar from the first column, a tuple by column order, a class through
/// the mappers). The rows come as a list, which the callers hand on read-only (AsReadOnly) or copy.
/// </summary>
public abstract partial class SqlRepository<TEntity>
{
    protected async Task<List<T>> GetQueryResult<T>(string query, IEnumerable<DbParameter>? parameters = null,
        CancellationToken cancellationToken = default, Action<EntityMapper<T>>? mappers = null) where T : new()
        => await ExecuteMappingAsynch(query, parameters, mappers, cancellationToken);
}
