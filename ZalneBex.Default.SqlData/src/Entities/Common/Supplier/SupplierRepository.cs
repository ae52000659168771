/*
 * Loads supplier records by id, by optional company and supplier-type filters, or by a set of ids,
 * passing the work to the base repository's query helpers. The filtered lookup builds raw SQL and
 * adds a condition only for each filter that is set, binding it as a named parameter.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.Common.Supplier;

public partial class SupplierRepository : SqlRepository<SupplierEntity>, ISupplierRepository
{
    public SupplierRepository(IDbContext db)
        : base(db)
    {
        _db = db;
    }

    public async Task<SupplierEntity> Get(int id, bool tracked, CancellationToken cancellationToken)
    {
        return await Get(tracked, e => e.Id == id, null, cancellationToken);
    }

    public async Task<IReadOnlyList<SupplierEntity>> Get(int cpyId, SupplierTypeEntity? supplierType, CancellationToken cancellationToken)
    {
        var parameters = new List<DbParameter>();
        // A company id of zero or less means no company filter, so the whole table can come back
        // when no supplier type is given either.
        if (cpyId > 0)
        {
            parameters.Add(cpyId.GetDbParameter("CpyId"));
        }

        if (supplierType != null)
        {
            parameters.Add(supplierType.Value.GetDbParameter("SupplierType"));
        }

        // "WHERE 1 = 1" lets each optional clause begin with AND; for example, with cpyId 5 and no
        // type, the text ends "WHERE 1 = 1 AND CpyId = @CpyId ".
        var sql = $@"SELECT * FROM {TableName} WHERE 1 = 1" + $" {(cpyId > 0 ? "AND CpyId = @CpyId" : "")}" + $" {(supplierType != null ? "AND SupplierType = @SupplierType" : "")}";
        return await ExecuteSql(sql, parameters, false).ToListAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<SupplierEntity>> Get(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken)
    {
        return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
    }
}
