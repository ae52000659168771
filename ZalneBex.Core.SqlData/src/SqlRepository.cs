/*
 * Provides a generic Entity Framework Core repository for one entity type, built on a
 * context-owned DbSet and on raw ADO.NET commands taken from the same context. Insert, update and
 * delete methods only change what the context tracks, while query methods build LINQ or raw SQL
 * queries that are untracked by default. ExecuteMappingAsynch runs a text command and turns each
 * row into a value, a constructor call or a set of property assignments by reflection, with
 * ConvertValueAsync and GetOrdinalIgnoreCase helping it. GetByKeyFieldIds and GetSelectByIds read
 * table, schema and column names from the EF model, then filter by ids with either a single scalar
 * parameter or one table-valued parameter.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Primitives;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Core.TableVariables;

namespace ZalneBex.Core.SqlData;

public abstract partial class SqlRepository<TEntity> : ISqlRepository<TEntity>
    where TEntity : class, IEntity
{
    /// <summary>
    /// Several methods cast this to DbContext to reach the model metadata, so an implementation
    /// that does not derive from DbContext makes those methods throw InvalidCastException.
    /// </summary>
    private readonly IDbContext dbContext;

    /// <summary>
    /// Resolved once in the constructor and reused by every LINQ-based method.
    /// </summary>
    private DbSet<TEntity> dbSet;

    public SqlRepository(IDbContext dbContext)
    {
        this.dbContext = dbContext;
        dbSet = this.dbContext.Set<TEntity>();
    }

    /// <summary>
    /// AddAsync only starts tracking the entity as Added and sends no SQL; AsTask turns the
    /// returned ValueTask into a Task for the interface.
    /// </summary>
    public Task InsertAsync(TEntity entity, CancellationToken cancellationToken = default) => dbSet.AddAsync(entity, cancellationToken).AsTask();

    public async Task InsertRangeAsync(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
    {
        await dbSet.AddRangeAsync(entities, cancellationToken);
    }

    /// <summary>
    /// The filter is translated into a database query that returns only whether a matching row
    /// exists, without loading any entity.
    /// </summary>
    public async Task<bool> AnyAsync(Expression<Func<TEntity, bool>> filter, CancellationToken cancellationToken = default)
    {
        return await dbSet.AnyAsync(filter, cancellationToken);
    }

    /// <summary>
    /// The query is only composed here and runs when the caller enumerates it; without tracking,
    /// the returned entities are not attached to the context.
    /// </summary>
    protected IQueryable<TEntity> ExecuteSql(string sql, IEnumerable<DbParameter> parameters, bool tracked = false)
    {
        IQueryable<TEntity> result = dbSet.FromSqlRaw(sql, parameters.ToArray());
        if (!tracked)
        {
            result = result.AsNoTracking();
        }

        return result;
    }

    protected async Task<IQueryable<TEntity>> ExecuteSqlAsync(string sql, IEnumerable<DbParameter> parameters, bool tracked = false)
    {
        // Completes synchronously, so the method returns an unexecuted query just like ExecuteSql.
        await Task.CompletedTask;

        IQueryable<TEntity> result = dbContext.Database.SqlQueryRaw<TEntity>(sql, parameters.ToArray());
        if (!tracked)
        {
            result = result.AsNoTracking();
        }

        return result;
    }

    protected IQueryable<TEntity> GetByIds(IEnumerable<int> ids, bool tracked = false)
    {
        // Passes TEntity as T with no key selector, so the search always uses the first primary
        // key column.
        return GetByKeyFieldIds<TEntity>(ids, tracked);
    }

    protected int GetUserId()
    {
        return dbContext.GetUserId();
    }

    /// <summary>
    /// Returns the affected-row count from the provider; the finally block disposes the command
    /// even if execution throws, and the null check covers a failure inside GetTextCommand.
    /// </summary>
    protected async Task<int> ExecuteNonQuery(string query, IEnumerable<DbParameter>? parameters = null, CancellationToken cancellationToken = default)
    {
        DbCommand? cmd = null;
        try
        {
            cmd = dbContext.GetTextCommand(query, parameters);

            return await cmd.ExecuteNonQueryAsync(cancellationToken);
        }
        finally
        {
                cmd?.Dispose();
        }
    }

    protected async Task<T?> ExecuteScalar<T>(string query, IEnumerable<DbParameter>? parameters, CancellationToken cancellationToken)
    {
        DbCommand? cmd = null;
        try
        {
            cmd = dbContext.GetTextCommand(query, parameters);

            var result = await cmd.ExecuteScalarAsync(cancellationToken);
            // A null reference and the text "null" both map to default(T), for example 0 for int
            // or null for string.
            if (result == null || result.ToString() == "null")
            {
                return default(T);
            }

            var type = typeof(T);
            // Only primitives, string, decimal and DateTime are converted, so a result of long 42
            // with T int becomes 42, while T of Guid or int? falls through and returns default
            // even when a value came back.
            if (type.IsPrimitive || type == typeof(string) || type == typeof(int) || type == typeof(decimal) || type == typeof(DateTime))
            {
                var converted = Convert.ChangeType(result, type, null);
                return (T?)converted;
            }

            return default(T);

        }
        finally
        {
            if (cmd != null)
                cmd.Dispose();
        }
    }

    public async Task ReplaceIdAsync(int oldId, int newId, IEnumerable<TableAndColumn> exclude, CancellationToken cancellationToken = default)
    {
        // Returns without running anything when TEntity is not in the model or is mapped to no
        // table.
        var entityType = ((DbContext)dbContext).Model.FindEntityType(typeof(TEntity));
        if (entityType == null)
        {
            return;
        }

        var tableName = entityType.GetTableName();
        if (tableName == null)
        {
            return;
        }

        // The arguments are passed by position, so their order must match the parameter order of
        // dbo.ReplaceId.
        string sql = "EXEC dbo.ReplaceId @tableName, @oldId, @newId, @exclude";

        var parameters = new List<DbParameter>();
        parameters.Add(tableName.GetDbParameter("@tableName"));
        parameters.Add(oldId.GetDbParameter("@oldId"));
        parameters.Add(newId.GetDbParameter("@newId"));
        parameters.Add(exclude.GetDbParameter("@exclude"));

        await ExecuteNonQuery(sql, parameters, cancellationToken);
    }

    public async Task<List<T>> ExecuteMappingAsynch<T>(string query,
                                                    IEnumerable<DbParameter>? parameters,
                                                    Action<EntityMapper<T>>? mappers,
                                                    CancellationToken cancellationToken)
           where T : new()
    {
        List<T> list = [];

        // The connection is opened only if it is not already open and is left open when the method
        // returns; only the command and reader are disposed.
        var conn = dbContext.Database.GetDbConnection();
        if (conn.State != System.Data.ConnectionState.Open)
        {
            await conn.OpenAsync(cancellationToken);
        }

        using (var cmd = dbContext.GetTextCommand(query, parameters))
        {
            // Gives zero-initialized values for value types (0, false, DateTime.MinValue) and null
            // for reference types; used when a column is DBNull.
            Func<Type, object?> getDefault = t =>
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            };

            using (var reader = await cmd.ExecuteReaderAsync(cancellationToken))
            {

                // For these types the row is read as a single value from column 0, and any other
                // columns are ignored.
                var isPrimitive = typeof(T).IsPrimitive ||
                                 typeof(T) == typeof(string) ||
                                 typeof(T) == typeof(int) ||
                                 typeof(T) == typeof(decimal) ||
                                 typeof(T) == typeof(DateTime);

                var constructors = typeof(T).GetConstructors(BindingFlags.Public | BindingFlags.Instance);
                var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                            .Where(p => p.CanWrite)
                            .ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase);


                // The constructor path is taken only when T has no public parameterless
                // constructor, and then the first public constructor found is used.
                var parameterlessCtor = constructors.FirstOrDefault(ci => ci.GetParameters().Length == 0);
                var paramCtor = constructors.FirstOrDefault();

                while (await reader.ReadAsync(cancellationToken))
                {
                    T item;
                    if (isPrimitive)
                    {
                        if (!reader.IsDBNull(0))
                        {
                            item = (T)Convert.ChangeType(reader.GetValue(0), typeof(T));
                        }
                        else
                        {
                            // A DBNull in column 0 adds default(T) to the list, so the list still
                            // has one entry per row.
                            item = default;
                        }
                    }
                    else if (parameterlessCtor == null && paramCtor != null)
                    {
                        // create object using constructor-mapped props (build args from DataReader)
                        var consParams = paramCtor.GetParameters();
                        object[] args = new object[consParams.Length];

                        for (int i = 0; i < consParams.Length; i++)
                        {
                            // With mappers, each constructor argument comes from the column the
                            // mapper names for that parameter, matched by name without case; an
                            // empty name or a missing column leaves the argument null.
                            if(mappers != null)
                            {
                                EntityMapper<T> mapper = new EntityMapper<T>();

                                if (mappers is not null)
                                    mappers(mapper);

                                for (int j = 0; j < paramCtor.GetParameters().Length; j++)
                                {
                                    var param = paramCtor.GetParameters()[j];
                                    var colName = mapper.GetColumn(param);

                                    if (colName == string.Empty)
                                        continue;

                                    var ordinal = GetOrdinalIgnoreCase(reader, colName);
                                    if (ordinal != null)
                                    {
                                        args[j] = await ConvertValueAsync(reader, ordinal.Value, param.ParameterType, getDefault, cancellationToken);
                                    }
                                }
                            } else
                            {
                                // Without mappers, parameter i is bound to column ordinal i, so
                                // for a constructor (int id, string name) the query must select Id
                                // then Name in that order.
                                var paramType = paramCtor.GetParameters()[i].ParameterType;

                                if (await reader.IsDBNullAsync(i))
                                {
                                    args[i] = getDefault(paramType);
                                }
                                else
                                {
                                    args[i] = Convert.ChangeType(reader.GetValue(i), paramType);
                                }
                            }
                        }

                        // Reflection passes a zero-initialized value for any value-type argument
                        // left null, so unmatched int parameters arrive as 0.
                        item = (T)paramCtor.Invoke(args);

                    }
                    else
                    {
                        // parameterless ctor
                        item = new T();

                        // A new mapper is built and configured by the callback for every row, and
                        // GetColumn turns each property into the column name to look up.
                        EntityMapper<T> mapper = new EntityMapper<T>();

                        if (mappers is not null)
                            mappers(mapper);

                        var propDefs = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

                        for (int i = 0; i < propDefs.Length; i++)
                        {
                            var p = propDefs[i];
                            if (!p.CanRead)
                                continue;

                            // Properties with no matching column keep the value set by the
                            // parameterless constructor.
                            var ordinal = GetOrdinalIgnoreCase(reader, mapper.GetColumn(p));
                            if (ordinal == null) 
                                continue;

                            var val = await ConvertValueAsync(reader, ordinal.Value, p.PropertyType, getDefault, cancellationToken);
                            p.SetValue(item, val);         
                        }
                    }

                    list.Add(item!);
                }

                return list;
            }

        }
    }

    /// <summary>
    /// Unwraps Nullable&lt;T&gt; so conversion targets the inner type: a non-null value for an int?
    /// property is converted to int, and DBNull gives null for a nullable type and getDefault for
    /// any other type.
    /// </summary>
    private static async Task<object?> ConvertValueAsync(DbDataReader reader,
                                                  int readerOrdinal,
                                                  Type? propertyType,
                                                  Func<Type, object?> getDefault,
                                                  CancellationToken cancellationToken)
    {
        var underlyingType = Nullable.GetUnderlyingType(propertyType);
        bool isNullable = underlyingType != null;
        var targetType = underlyingType ?? propertyType;

        if (await reader.IsDBNullAsync(readerOrdinal, cancellationToken))
        {
            if (isNullable)
            {
                // Task.FromResult is already complete, so the awaits here do not yield; only
                // IsDBNullAsync can.
                return await Task.FromResult<object?>(null);
            }

            return await Task.FromResult(getDefault(propertyType));
        }

        return await Task.FromResult(ConvertValue(reader.GetValue(readerOrdinal), targetType!));
    }

    /// <summary>
    /// Scans all columns linearly and returns the first whose name matches without case, or null
    /// when none matches; ExecuteMappingAsynch calls it once per property or parameter for every
    /// row.
    /// </summary>
    private static int? GetOrdinalIgnoreCase(System.Data.Common.DbDataReader reader, string columnName)
    {
        for (int i = 0; i < reader.FieldCount; i++)
        {
            if (string.Equals(reader.GetName(i), columnName, StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }

        return null;
    }

    /// <summary>
    /// An optional selector picks the search column, but only a single int member that belongs to
    /// the primary key is used. With key (OrderId, LineNo), x =&gt; x.LineNo searches LineNo, while
    /// an int non-key member falls back to OrderId.
    /// </summary>
    protected IQueryable<TEntity> GetByKeyFieldIds<T>(IEnumerable<int> ids, bool tracked = false, Expression<Func<TEntity, T>>? keyFieldSelector = null)
    {
        string idSearchFieldName = "";


        var entityType = ((DbContext)dbContext).Model.FindEntityType(typeof(TEntity));
        if (entityType == null)
        {
            throw new InvalidOperationException();
        }

        var tableName = entityType.GetTableName();
        if (tableName == null)
        {
            throw new InvalidOperationException();
        }

        var schema = entityType.GetSchema();
        // A property's column name is resolved against this table, because one property can map to
        // different columns in different tables.
        var storeObjectIdentifier = StoreObjectIdentifier.Table(tableName, schema);

        if (keyFieldSelector != null)
        {
            var keyFactNumber = GetPropertyNames(keyFieldSelector);
            
            // Anonymous types with several members or a non-int return type are rejected with an
            // exception.
            if (keyFactNumber.Count == 1 && keyFieldSelector.ReturnType == typeof(int))
            {
                idSearchFieldName = keyFactNumber[0];
            }
            else
            {
                throw new InvalidOperationException("Must be int and ");
            }
        }

        var pkProps = entityType.FindPrimaryKey();
        if (pkProps == null)
        {
            throw new InvalidOperationException(@$"There is not primary key defined in model for enitty {typeof(TEntity).Name}");
        }


        //Is there a customize id search column
        string primaryKeyName = string.Empty;
        if (!string.IsNullOrEmpty(idSearchFieldName))
        {
            var primaryKey = pkProps.Properties.FirstOrDefault(p => p.Name == idSearchFieldName);

            //ok to use custom id search column
            var columnName = primaryKey?.GetColumnName(storeObjectIdentifier);
            if (columnName is null)
            {
                primaryKeyName = string.Empty;
            }
            else
            {
                primaryKeyName = columnName;
            }
        }

        if (primaryKeyName == string.Empty)
        {
            // Reached when there is no selector or the selected member is not a key property; the
            // key has at least one property, so First does not fail.
            primaryKeyName = pkProps.Properties.First().GetColumnName(storeObjectIdentifier)!;
        }

        return GetByIds(tableName, primaryKeyName, ids, tracked);
    }

    /// <summary>
    /// The selector is required even though it defaults to null. Its members are mapped to database
    /// column names, unmapped members are dropped, and "*" is selected when none remain.
    /// </summary>
    protected IQueryable<TSelect> GetSelectByIds<TSelect>(IEnumerable<int> ids, bool tracked = false, Expression<Func<TEntity, TSelect>> selector=null)
    {
        if (selector == null)
        {
            throw new ArgumentNullException(nameof(selector));
        }
        List<string> columns = GetPropertyNames(selector);


        var entityType = ((DbContext)dbContext).Model.FindEntityType(typeof(TEntity));
        if (entityType == null)
        {
            throw new InvalidOperationException();
        }


        var tableName = entityType.GetTableName();
        if (tableName == null)
        {
            throw new InvalidOperationException();
        }

        var schema = entityType.GetSchema();



        StoreObjectIdentifier storeObjectIdentifier = StoreObjectIdentifier.Table(tableName, schema);

        //entityType come from ef, change property to db columnname
        var keys = entityType.FindPrimaryKey();
        if (keys == null)
        {
            throw new InvalidOperationException($"No primary map found in model for entity {typeof(TEntity).Name}");
        }


        // Only the first primary key column is used in the id filter, even for composite keys.
        var columnName = keys.Properties.First().GetColumnName(storeObjectIdentifier);

        List<string>? returncolumns = null;

        //map property to column name
        foreach (var prop in columns)
        {
            var propModel = entityType.FindProperty(prop);
            if (propModel != null)
            {
                var name = propModel.GetColumnName(storeObjectIdentifier);
                if (name != null)
                {
                    if (returncolumns == null)
                    {
                        returncolumns = [];
                    }

                    returncolumns.Add(name);
                }
            }
        }

        var fields = returncolumns != null && returncolumns.Count > 0 ? string.Join(",", returncolumns) : "*";

        string? queryif = null;
        // A null ids sequence selects every row. One id gives "where Id = @p0", and two or more
        // give an IN over the table-valued @p0; an empty sequence also takes the IN branch and
        // returns no rows.
        if(ids != null)
        {
            // A single id is bound as a scalar parameter. Several ids are bound as one
            // table-valued parameter @p0, read through its ID column.
            if(ids.Count() == 1)
            {
                queryif = @$"select {fields} from {tableName} where {columnName} = @p0";
            } else
            {
                queryif = $"select {fields}  FROM {tableName}  WHERE {columnName} IN (SELECT {TableVariables.Description.TabGenericIntIdx.Fields.Id} FROM @p0)";
            }
        } else
        {
            queryif = $"select {fields}  FROM {tableName} ";

        }

        var query = queryif;

        var parametersQuery = new List<DbParameter>();
        if(ids != null)
        {
            if(ids.Count() == 1)
            {
                parametersQuery.Add(ids.First().GetDbParameter("@p0"));
            } else
            {
                parametersQuery.Add(ids.GetDbParameterAsIdx("@p0"));
            }
        }

        var parameters = parametersQuery.ToArray();

        // EF Core wraps the raw SQL as a subquery when further operators are composed onto it, so
        // the Select below runs on top of it.
        var rawQuery = dbSet.FromSqlRaw(query, parameters);
        if (!tracked)
        {
            rawQuery = rawQuery.AsNoTracking();
        }
        
        return rawQuery.Select(selector);
    }

    private List<string> GetPropertyNames<T>(Expression<Func<TEntity, T>> selector)
    {
        var result = new List<string>();
        ExtractMemberNames(selector.Body, ref result);
        return result;
    }

    /// <summary>
    /// Collects member names from the selector body: every member of an anonymous new, the last
    /// member of an access chain (x =&gt; x.Address.City gives City), and the operand of a Convert,
    /// as when a value is boxed; any other shape throws ArgumentException.
    /// </summary>
    private static void ExtractMemberNames(Expression exp, ref List<string> result)
    {
        switch (exp)
        {
            case NewExpression newExp:
                foreach (var member in newExp.Members)
                    result.Add(member.Name);
                break;

            case MemberExpression memExp:
                result.Add(memExp.Member.Name);
                break;

            case UnaryExpression unaryExp when unaryExp.NodeType == ExpressionType.Convert:
                ExtractMemberNames(unaryExp.Operand,ref result);
                break;

            default:
                throw new ArgumentException("Unsupported expression");
        }
    }

    public async Task UpdateAsync(TEntity entity, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Update starts tracking the entity as Modified, so all of its properties are written when
        // the context saves; nothing reaches the database here.
        dbSet.Update(entity);
    }

    public async Task UpdateRangeAsync(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        dbSet.UpdateRange(entities);
    }

    public async Task DeleteAsync(TEntity entity, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Remove only marks the entity as Deleted in the change tracker; the row is removed when
        // the context saves.
        dbSet.Remove(entity);
    }

    public async Task DeleteRangeAsync(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        dbSet.RemoveRange(entities);
    }

    /// <summary>
    /// Untracked by default. includeProperties is a comma-separated list of navigation paths such
    /// as "Orders, Orders.Lines", each trimmed and with empty entries skipped; without an ordering,
    /// the row returned is the first one the database yields.
    /// </summary>
    public async Task<TEntity?> GetAsync(
        bool tracked = false,
        Expression<Func<TEntity, bool>>? filter = null,
        string? includeProperties = null)
    {
        IQueryable<TEntity> query = dbSet;

        if (!tracked)
            query = query.AsNoTracking();

        if (filter != null)
            query = query.Where(filter);

        if (!string.IsNullOrEmpty(includeProperties))
        {
            foreach (var property in includeProperties.Split([','], StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property.Trim());
            }
        }

        return await query.FirstOrDefaultAsync();
    }

    /// <summary>
    /// Builds the same query as GetAsync, adds an optional ordering callback, and loads every
    /// matching row into a list.
    /// </summary>
    public async Task<IReadOnlyList<TEntity>> GetListAsync(
        bool tracked = false,
        Expression<Func<TEntity, bool>>? filter = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>>? orderBy = null,
        string? inludeProperties = null)
    {
        IQueryable<TEntity> query = dbSet;

        if (!tracked)
            query = query.AsNoTracking();

        if (filter != null)
            query = query.Where(filter);

        if (orderBy != null)
            query = orderBy(query);

        if (!string.IsNullOrEmpty(inludeProperties))
        {
            foreach (var property in inludeProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                query = query.Include(property.Trim());
            }
        }

        return await query.ToListAsync();
    }

}
