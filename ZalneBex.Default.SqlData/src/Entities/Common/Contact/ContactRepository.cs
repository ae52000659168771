/*
 * Reads contact entities through the shared SQL repository base, either by id or by a list of ids,
 * optionally within a contact type. Each method passes the caller's tracked flag and cancellation
 * token down to the base queries, and list results are materialized with ToListAsync.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Threading;

namespace ZalneBex.Default.SqlData.Entities.Common.Contact;

public class ContactRepository(IDbContext db) : SqlRepository<ContactEntity>(db), IContactRepository
{
    /// <summary>
    /// Passes null as the third argument of Get, so the lookup filters on Id alone.
    /// </summary>
    public async Task<ContactEntity?> GetById(int id, CancellationToken cancellationToken, bool tracked)
        => await Get(tracked, x => x.Id == id, null, cancellationToken);

    public async Task<IReadOnlyList<ContactEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
        => await GetByIds(ids, tracked).ToListAsync(cancellationToken);

    public async Task<IReadOnlyList<ContactEntity>> GetByContactTypeIds(IEnumerable<int> ids, ContactTypeEntity contactType, CancellationToken cancellationToken, bool tracked)
    {
        // Only the three stock contact types are accepted; any other value throws before any SQL
        // is built.
        var typeSql = contactType switch
        {
            ContactTypeEntity.StockAr => "AR",
            ContactTypeEntity.StockTin => "TIN",
            ContactTypeEntity.StockAp => "AP",
            _ => throw new ArgumentOutOfRangeException(nameof(contactType), $"Khong the xu ly nhom lien he: {contactType}"),
        };
        var sql = $"SELECT * FROM ( {typeSql} ) Contact";
        var param = new List<DbParameter>();
        // The whole id sequence is bound as one parameter named Ids rather than one parameter per
        // id.
        param.Add(ids.GetDbParameter("Ids"));
        return await ExecuteSql(sql, param, tracked).ToListAsync(cancellationToken);
    }
}
