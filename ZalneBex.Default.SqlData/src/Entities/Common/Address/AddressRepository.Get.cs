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
    /// A single id goes through the predicate overload, filtering on Id.
    /// </summary>
    public async Task<AddressEntity> GetById(int id, CancellationToken cancellationToken, bool tracked)
    {
        var item = await Get(tracked, it => it.Id == id, null, cancellationToken);
        return item;
    }

    /// <summary>
    /// The result holds only ids that exist, so it can be shorter than the input.
    /// </summary>
    public async Task<IReadOnlyList<AddressEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
    {
        var list = await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        return list;
    }

    public async Task<IReadOnlyList<AddressEntity>> GetBySupplierIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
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
