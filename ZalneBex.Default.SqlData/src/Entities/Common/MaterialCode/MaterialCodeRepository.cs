/*
 * Reads material-code entities through the SqlRepository base, either with its generic filtered
 * and ordered queries or with raw SQL. The company-scoped GetByIds picks one of two SQL texts by
 * whether exactly one id is given, builds parameters that match the chosen text, and runs it
 * through ExecuteSql.
 */
using Microsoft.EntityFrameworkCore;
using ObvaTec.Extensions;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.MaterialCode;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCode;

public partial class MaterialCodeRepository(IDbContext db) : SqlRepository<MaterialCodeEntity>(db), IMaterialCodeRepository
{
    public Task<IReadOnlyList<MaterialCodeEntity>> GetAll(CancellationToken cancellationToken = default)
    {
        // Untracked read of every row, ordered by Id.
        return GetAll(tracked: false, orderBy: o => o.OrderBy(m => m.Id), cancellationToken: cancellationToken);
    }
    
    public async Task<IReadOnlyList<MaterialCodeEntity>> GetByCompanyId(int id, CancellationToken cancellationToken = default)
    {
        return await GetAll(tracked: false, filter: p => p.CompanyId == id, cancellationToken: cancellationToken);
    }
    
    public async Task<IReadOnlyList<MaterialCodeEntity>> GetByIds(IEnumerable<int> ids, bool tracked = true, CancellationToken cancellationToken = default)
    {
        // Passes the table name "MaterialCode" and key column "Id" to the base GetByIds.
        return await GetByIds("MaterialCode", "Id", ids, tracked).ToListAsync();
    }
    
    public async Task<IReadOnlyList<MaterialCodeEntity>> GetByIds(IEnumerable<int> ids, int? companyId, bool tracked = true, CancellationToken cancellationToken = default)
    {
        string? sql = null;
        // Exactly one id selects a plain lookup by @id that does not check IsActive; zero or
        // several ids take the join branch below.
        if (ids.Count() == 1)
        {
            sql = @$"
                SELECT
	                mc.Id,
	                mc.`Code`,
	                mc.`Name`,
	                mc.Description,
	                mc.IsActive
                FROM
	                MaterialCode mc
                WHERE
	                mc.Id = @id
                {"AND mc.CompanyId = @companyId".If(companyId.HasValue)}
            ";
        }
        else
        {
            // Only active codes are returned here, ordered by x.ord of the joined Idx source; the
            // company clause appears only when companyId has a value.
            sql = @$"
                SELECT
	                mc.Id,
	                mc.`Code`,
	                mc.`Name`,
	                mc.Description,
	                mc.IsActive
                FROM
	                MaterialCode mc
                INNER JOIN
	                `Idx` x ON mc.Id = x.Idx
                WHERE
	                mc.IsActive = 1
                {"AND mc.CompanyId = @companyId".If(companyId.HasValue)}
                ORDER BY
	                x.ord
            ";
        }
        
        var parameters = new List<System.Data.Common.DbParameter>();
        
        // Must mirror the SQL branch above: ids {7} binds @id = 7, while ids {3, 5} binds a single
        // "ids" parameter.
        if (ids.Count() == 1)
        {
            parameters.Add(ids.First().GetDbParameter("id"));
        }
        else
        {
            parameters.Add(ids.GetDbParameterAsIdx("ids"));
        }
        
        // Added only when the optional company clause is present in the SQL.
        if (companyId.HasValue)
        {
            parameters.Add(companyId.Value.GetDbParameter("companyId"));
        }
        
        return await ExecuteSql(sql, parameters, tracked: tracked).ToListAsync();
    }
    
    public async Task<MaterialCodeEntity> Get(int id, bool tracked = true, CancellationToken cancellationToken = default)
    {
        // Single lookup by Id, tracked unless the caller says otherwise.
        return await Get(tracked: tracked, filter: p => p.Id == id, cancellationToken: cancellationToken);  
    }
}
