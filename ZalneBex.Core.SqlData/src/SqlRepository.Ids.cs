using System.Globalization;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Core.SqlData.TableVariables.Description;

namespace ZalneBex.Core.SqlData;

public abstract partial class SqlRepository<TEntity>
{
    /// <summary>
    /// The rows of the table whose key column holds one of the ids; the ids go in as one
    /// table-valued parameter.
    /// </summary>
    protected IQueryable<TEntity> GetByIds(string tableName, string keyColumnName, IEnumerable<int> ids, bool tracked)
    {
        if (ids is null)
        {
            throw new ArgumentNullException(nameof(ids));
        }

        var query = $"select * from {tableName} where {keyColumnName} in (select {TabGenericIntIdx.Fields.Id} from @ids)";
        var rawQuery = dbSet.FromSqlRaw(query, ids.GetDbParameterAsIdx("@ids"));

        return tracked ? rawQuery : rawQuery.AsNoTracking();
    }

    /// <summary>
    /// Converts a value read from the database to the target type: enums from their number,
    /// Guids from their text, anything else through Convert.
    /// </summary>
    private static object? ConvertValue(object value, Type targetType)
    {
        if (targetType.IsInstanceOfType(value))
        {
            return value;
        }

        if (targetType.IsEnum)
        {
            return Enum.ToObject(targetType, Convert.ChangeType(value, Enum.GetUnderlyingType(targetType), CultureInfo.InvariantCulture));
        }

        if (targetType == typeof(Guid))
        {
            return Guid.Parse(value.ToString()!);
        }

        return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
    }
}
