/*
 * Wraps a filled DataTable as a Structured SqlParameter whose TypeName is the table's name, so
 * that name must match a table type on the server.
 */
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace ZalneBex.Core.SqlData.TableVariables;

public static class TableVariablesHelper
{
    public static DbParameter GetParameter(DataTable table, string parameterName)
    {
        return new SqlParameter(parameterName, SqlDbType.Structured)
        {
            TypeName = table.TableName,
            Value = table
        };
    }
}
