using Microsoft.EntityFrameworkCore;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Address;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.SqlData.Entities.Common.Address;

/// <summary>
/// Repository for address entities; every lookup here can return tracked or untracked entities.
/// </summary>
public class AddressRepository : SqlRepository<AddressEntity>, IAddressRepository
{
    public AddressRepository(IDbContext db) : base(db)
    {
    }

    /// <summary>
    /// Hides the base Get so a single id goes through the predicate overload, filtering on Id.
    /// </summary>
    public new async Task<AddressEntity> Get(int id, bool tracked = true, CancellationToken cancellationToken = default)
    {
        var item = await Get(tracked, it => it.Id == id, null, cancellationToken);
        return item;
    }

    /// <summary>
    /// Hides the base Get; the result holds only ids that exist, so it can be shorter than the
    /// input.
    /// </summary>
    public new async Task<IReadOnlyList<AddressEntity>> Get(IEnumerable<int> ids, bool tracked = true, CancellationToken cancellationToken = default)
    {
        var list = await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        return list;
    }

    public async Task<IReadOnlyList<AddressEntity>> Find(IEnumerable<int> ids, bool tracked = true, CancellationToken cancellationToken = default)
    {
        var sql = "";
        var parameters = new List<DbParameter>();
        // Each id becomes a database parameter, so the id values are not written into the query
        // text.
        parameters.AddRange(ParameterExtensions.GetDbParameter(ids, ""));
        var list = await ExecuteSql(sql, parameters, tracked).ToListAsync(cancellationToken);
        return list;
    }
}
