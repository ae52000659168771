/*
 * Repository for parameter entities that runs each parameter's own SQL. The lookup query is either
 * the entity's query text or a SELECT built from its table, id and name columns. A company id is
 * bound only when that text names @CompanyId, and the two result columns are mapped into (id,
 * name) pairs. The validation query runs as a scalar whose result is reduced to a boolean.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Parameter;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Core.Mapper;
using System.Data.Common;

namespace ZalneBex.Default.SqlData.Entities.Common.Parameter;

public class ParameterRepository : SqlRepository<ParameterEntity>, IParameterRepository
{
  /// <summary>
  /// Private row shape for lookup results; Key and Value receive the id and name columns through
  /// the mapping below.
  /// </summary>
  private sealed record IdName
  {
    public int Key { get; init; }
    public string Value { get; init; }
  }
  
  public ParameterRepository(
    IDbContext db
  ) : base(db)
  {
  }

  public async Task<IEnumerable<ParameterEntity>> GetByList(List<(int id, string name)> list, bool tracked = false, CancellationToken cancellationToken = default)
  {
    var sql = @"SELECT * FROM Parameter";
    var parameters = new List<DbParameter>();    
    // Each tuple becomes its id's decimal text paired with its name, and the sequence is passed as
    // one parameter named @List.
    parameters.Add(list.Select(i => (i.id.ToString(), i.name)).GetDbParameter(@"@List"));
    return await ExecuteSql(sql, parameters, tracked).ToListAsync(cancellationToken);
  }

  public async Task<IReadOnlyList<(int id, string name)>> GetResultTableQueryResult(ParameterEntity entity, int? companyId, CancellationToken cancellationToken = default)
  {
    if (entity == null) throw new ArgumentNullException(nameof(entity));
    var sql = string.Empty;
    // TableQuery wins; otherwise Table, IdField and NameField must all be set, and an
    // ArgumentNullException naming Table is thrown even when only a field is missing.
    if (entity.TableQuery == null)
    {
      if (entity.Table != null && entity.IdField != null && entity.NameField != null)
      {
        sql = $"SELECT {entity.IdField}, {entity.NameField} FROM {entity.Table}";
      }
      else
      {
        throw new ArgumentNullException(nameof(entity.Table));
      }
    }
    else
    {
      sql = entity.TableQuery;
    }

    List<DbParameter>? parameters = null;
    // A plain substring test: for "SELECT Id, Name FROM T" with companyId 5, nothing is bound and
    // parameters stays null.
    if (sql.Contains(@"@CompanyId"))
    {
      if (companyId.HasValue)
      {
        parameters = new List<DbParameter>();
        parameters.Add(companyId.Value.GetDbParameter(@"@CompanyId"));
      }
      else
      {
        throw new ArgumentNullException(nameof(companyId), $"Expression: {entity.TableQuery}");
      }
    }

    var queryResult = await GetQueryResult<IdName>(sql, parameters, cancellationToken, (EntityMapper<IdName> m) => {
      // A null IdField or NameField is only possible with a TableQuery, which must then return
      // columns named Key and Value.
      m.Map(i => (object)i.Key).To(entity.IdField ?? @"[Key]");
      m.Map(i => (object)i.Value).To(entity.NameField ?? @"[Value]");
    });
    return queryResult.Select(i => (i.Key, i.Value)).ToList();
  }

  public async Task<bool> ExecuteValidationQuery(ParameterEntity entity, int? companyId, CancellationToken cancellationToken = default)
  {
    if (entity == null) throw new ArgumentNullException(nameof(entity));
    if (entity.ValidationQuery == null) throw new ArgumentNullException(nameof(entity.ValidationQuery));
    var parameters = new List<DbParameter>();
    if (entity.ValidationQuery.Contains(@"@CompanyId"))
    {
      if (companyId.HasValue)
      {
        parameters.Add(companyId.Value.GetDbParameter(@"@CompanyId"));
      }
      else
      {
        throw new ArgumentNullException(nameof(companyId), $"Expression: {entity.ValidationQuery}");
      }
    }
    var result = await ExecuteScalar<object>(entity.ValidationQuery, parameters, cancellationToken);
    // True only when ExecuteScalar returns null; any returned value, including 0, gives false.
    return (await Task.FromResult(result == null));
  }

}
