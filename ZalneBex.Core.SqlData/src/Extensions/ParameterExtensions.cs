/*
 * Turns values into SQL Server parameters. Scalars become SqlParameter objects of a fixed
 * SqlDbType. Sequences are copied row by row into a fresh DataTable from one of the Description
 * classes, and TableVariablesHelper.GetParameter wraps that table as a structured parameter whose
 * type name is the table's name. Each collection method throws ArgumentNullException on a null
 * sequence, while an empty sequence gives an empty table.
 */
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using ZalneBex.Core.SqlData.TableVariables;
using ZalneBex.Core.SqlData.TableVariables.Description;

namespace ZalneBex.Core.SqlData.Extensions;

public static class ParameterExtensions
{
    public static DbParameter GetDbParameter(this IEnumerable<int> values, string parameterName = "@VALUES")
    {
        if (values is null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        // Rows.Add is positional, so each value goes into the table's only column, INT1, and the
        // server-side table type must be named TAB_GENERIC_INT.
        var table = TabGenericInt.GetDataTable();

        foreach (var value in values)
        {
            // Rows keep the sequence's order and its repeats, and the sequence is read only here.
            table.Rows.Add(value);
        }

        return TableVariablesHelper.GetParameter(table, parameterName);
    }
    
    public static DbParameter GetDbParameter(this IEnumerable<string> values, string parameterName = "@VALUES")
    {
        if (values is null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        var table = TabGenericString.GetDataTable();

        foreach (var value in values)
        {
            table.Rows.Add(value);
        }

        return TableVariablesHelper.GetParameter(table, parameterName);
    }
    
    /// <summary>
    /// Written for the build (ParameterRepository calls it): each pair becomes one row of TAB_GENERIC_STRING_STRING.
    /// </summary>
    public static DbParameter GetDbParameter(this IEnumerable<(string, string)> values, string parameterName)
    {
        if (values is null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        var table = TabGenericStringString.GetDataTable();

        foreach (var value in values)
        {
            // Item1 fills STRING1 and Item2 fills STRING2.
            table.Rows.Add(value.Item1, value.Item2);
        }

        return TableVariablesHelper.GetParameter(table, parameterName);
    }

    public static DbParameter GetDbParameterAsIdx(this IEnumerable<int> ids, string parameterName = "@IDS")
    {
        if (ids is null)
        {
            throw new ArgumentNullException(nameof(ids));
        }

        var table = TabGenericIntIdx.GetDataTable();

        // ToHashSet drops repeats before any row is added, so {3, 3, 5} gives two rows, 3 and 5;
        // row order follows the set, not the input.
        foreach (var id in ids.ToHashSet())
        {
            table.Rows.Add(id);
        }

        return TableVariablesHelper.GetParameter(table, parameterName);
    }
    
    public static DbParameter GetDbParameter(this int value, string parameterName)
    {
        return new SqlParameter(parameterName, SqlDbType.Int)
        {
            Value = value
        };
    }

    public static DbParameter GetDbParameter<TValue>(this TValue value, string parameterName)
        where TValue : Enum
    {
        // Only int-backed enums pass, since the value is sent as SqlDbType.Int; an enum declared
        // as byte or long throws here.
        if (Enum.GetUnderlyingType(typeof(TValue)) != typeof(int))
        {
            throw new InvalidOperationException($"Узел перечисления {typeof(TValue).Name} не тип int");
        }

        // Convert.ToInt32 turns the enum into its number, so a member declared as 2 is sent as 2.
        return new SqlParameter(parameterName, SqlDbType.Int)
        {
            Value = Convert.ToInt32(value)
        };
    }

    public static DbParameter GetDbParameter(this bool value, string parameterName)
    {
        // A bool is sent as an Int of 1 or 0, not as a bit.
        return new SqlParameter(parameterName, SqlDbType.Int)
        {
            Value = value ?  1 : 0
        };
    }

    public static DbParameter GetDbParameter(this double value, string parameterName)
    {
        return new SqlParameter(parameterName, SqlDbType.Float)
        {
            Value = value
        };
    }

    /// <summary>
    /// Like the double overload, a float is sent as SqlDbType.Float.
    /// </summary>
    public static DbParameter GetDbParameter(this float value, string parameterName)
    {
        return new SqlParameter(parameterName, SqlDbType.Float)
        {
            Value = value
        };
    }
    
    public static DbParameter GetDbParameter(this Guid value, string parameterName = "@GUID")
    {
        return new SqlParameter(parameterName, SqlDbType.UniqueIdentifier)
        {
            Value = value
        };
    } 
    
    public static DbParameter GetDbParameter(this string value, string parameterName)
    {
        // A null string becomes DBNull.Value so SQL receives NULL; the cast to object lets ?? join
        // a string and DBNull, which share no other type.
        return new SqlParameter(parameterName, SqlDbType.NVarChar)
        {
            Value = (object)value ?? DBNull.Value
        };
    }
    
    public static DbParameter GetDbParameter(this DateTime value, string parameterName)
    {
        // SqlDbType.DateTime maps to SQL datetime, not datetime2.
        return new SqlParameter(parameterName, SqlDbType.DateTime)
        {
            Value = value
        };
    }

    /// <summary>
    /// Each table and column pair becomes one row of a TAB_NAME_AND_COL_ID table.
    /// </summary>
    public static DbParameter GetDbParameter(this IEnumerable<ZalneBex.Core.TableVariables.TableAndColumn> values, string parameterName)
    {
        if (values is null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        var table = TabNameAndColId.GetDataTable();

        foreach (var value in values)
        {
            // The TableName and ColumnName of each item fill the columns of the same names, in
            // that order.
            table.Rows.Add(value.TableName, value.ColumnName);
        }

        return TableVariablesHelper.GetParameter(table, parameterName);
    }
}
