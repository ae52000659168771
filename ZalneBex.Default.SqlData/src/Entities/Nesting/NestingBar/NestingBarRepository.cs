/*
 * Implements INestingBarRepository for NestingBarEntity by inheriting SqlRepository; it declares
 * no members, so all its behaviour comes from that base class.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Nesting.Nest;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using ZalneBex.Default.Entities.Warehouse.Bin;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Infrastructures.Exceptions;
using BaseWarehouseMaterialCodeEntity =
    ZalneBex.Default.Entities.Warehouse.MaterialCode.BaseWarehouseMaterialCodeEntity;

namespace ZalneBex.Default.SqlData.Entities.Nesting.NestingBar;

public class NestingBarRepository : SqlRepository<NestingBarEntity>,
    INestingBarRepository
{
    /// <summary>
    /// The context goes straight to the base constructor; no field keeps it here.
    /// </summary>
    public NestingBarRepository(IDbContext db) : base(db)
    {
    }
}
