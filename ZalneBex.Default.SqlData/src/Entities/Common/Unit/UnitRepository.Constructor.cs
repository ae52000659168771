/*
 * Looks up unit entities through the generic SqlRepository helpers by Id, ERP id or code, or lists
 * them all. BeginQuery returns a fresh repository bound to the given database context, or to the
 * current one when none is passed.
 */
using Microsoft.EntityFrameworkCore;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Unit;
using System.Linq.Expressions;

namespace ZalneBex.Default.SqlData.Entities.Common.Unit;

internal class UnitRepository : SqlRepository<UnitEntity>, IUnitRepository
{
    public UnitRepository(IDbContext db) : base(db) {}

    public UnitRepository BeginQuery(IDbContext? dbContext = null)
    {
        return new UnitRepository(dbContext ?? DbContext);
    }
    
    public async Task<UnitEntity> Get(int id, bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await Get(tracked, filter: d => d.Id == id, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Overload resolution goes by argument type: Get(5) matches the int Id overload, so an ERP id
    /// must be passed as a long, as in Get(5L).
    /// </summary>
    public async Task<UnitEntity> Get(long erpId, bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await Get(tracked, filter: d => d.ErpId == erpId, cancellationToken: cancellationToken);
    }

    public async Task<UnitEntity> Get(string code, bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await Get(tracked, filter: d => d.Code == code, cancellationToken: cancellationToken);
    }

    public async Task<IReadOnlyList<UnitEntity>> List(bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await GetQuery(tracked).ToListAsync(cancellationToken: cancellationToken);
    }
}
