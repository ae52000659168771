using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace ZalneBex.Core.SqlData.Extensions;

public static class DbContextExtensions
{
    /// <summary>
    /// A text command on the context's connection, opened when it is closed, inside the context's
    /// current transaction when there is one, with the given parameters.
    /// </summary>
    public static DbCommand GetTextCommand(this IDbContext dbContext, string query, IEnumerable<DbParameter>? parameters)
    {
        var connection = dbContext.Database.GetDbConnection();
        if (connection.State != ConnectionState.Open)
        {
            connection.Open();
        }

        var command = connection.CreateCommand();
        command.CommandText = query;
        command.CommandType = CommandType.Text;
        command.Transaction = dbContext.Database.CurrentTransaction?.GetDbTransaction();

        if (parameters != null)
        {
            foreach (var parameter in parameters)
            {
                command.Parameters.Add(parameter);
            }
        }

        return command;
    }
}
