/*
 * Provides part lookups on top of the generic SQL repository, which receives the database context
 * in the constructor. Single-id and multi-id reads go through the base Get and GetByIds helpers
 * and pass along the caller's tracking choice. The batch read instead runs raw SQL, wraps its
 * argument in a JSON array and matches ids against SQL Server's OPENJSON values.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Query;
using ZalneBex.Core;
using ZalneBex.Core.Sql;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.ProjectManager.Part;
using ZalneBex.Default.Entities.Sys.Sequence;
using ZalneBex.Default.SqlData.Entities.Sys.Sequence;
using ZalneBex.Default.SqlData.Entities.Sys.Sequence.Sequence;
using ZalneBex.Default.SqlData.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace  ZalneBex.Default.SqlData.Entities.ProjectManager.Part
{
    public class PartRepository : SqlRepository<PartEntity>, IPartRepository
    {
        public PartRepository(IDbContext db) : base(db)
        {
        }
        public async Task<PartEntity?> GetByIdAsync(int id, bool tracked, CancellationToken cancellationToken = default)
        {
            // The predicate compares Id for equality, so at most one part can match, and a missing
            // id yields null.
            return await Get(tracked, t => t.Id == id, null, cancellationToken);
        }
        public async Task<IReadOnlyList<PartEntity>> GetByIdsAsync(IEnumerable<int> ids, bool tracked)
        {
            // ToListAsync runs the query at this point and returns the rows as a list.
            return await GetByIds(ids, tracked).ToListAsync();
        }
        public async Task<IEnumerable<PartEntity>> GetInBatchAsync(int ids, CancellationToken cancellationToken = default)
        {
            // For ids = 42, CONCAT yields '[42]', OPENJSON returns one row with value 42, and the
            // query selects the part whose id is 42.
            string sql = @"select * from PartEntity where id in (select value from OPENJSON(CONCAT('[', @ids, ']')))";
            List<DbParameter> parms = new List<DbParameter>();
            // This parameter is named "ids" to pair with @ids in the SQL text.
            parms.Add(ids.GetDbParameter("ids"));
            return await ExecuteSqlAsync(sql, parms, false, cancellationToken);
        }

    }
}
