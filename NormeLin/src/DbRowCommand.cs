/*
 * Pairs a DbCommand with a Row so that running it first fills each parameter from the row's
 * DataRow. ExecuteNonQuery uses the row's table connection object when none is given and passes
 * the work to ExecCommand. ExecCommand copies values by each parameter's SourceColumn and
 * SourceVersion, then calls ExecDbCommandNonQuery.
 */
using System;
using System.Data;
using System.Data.Common;


namespace NormeLin
{
    public class DbRowCommand
    {
        DbCommand command;
        Row row;
        public Row Row => row;
        public DbCommand Command => command;

        public DbRowCommand(DbCommand command, Row row)
        {
            this.command = command;
            this.row = row;
        }

        public int ExecuteNonQuery(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = row.Table.ConnectionObject;
            return ExecCommand(this, cnxObject);

        }
        internal static int ExecCommand(DbRowCommand dbRowCommand, ConnectionFlavorBase cnxObject)
        {
            string columnName = null;
            DataRowVersion rowVersion = default(DataRowVersion);
            if (dbRowCommand != null)
            {
                for (int i = 0; i < dbRowCommand.Command.Parameters.Count; i++)
                {
                    rowVersion = dbRowCommand.Command.Parameters[i].SourceVersion;
                    // Parameters with a blank SourceColumn keep whatever value they already hold.
                    if (!string.IsNullOrEmpty(columnName = dbRowCommand.Command.Parameters[i].SourceColumn.Trim()))
                    {
                        // Columns the row lacks, or a null row, are skipped in the same way.
                        if (dbRowCommand.Row != null && dbRowCommand.Row.ContainProperty(columnName))
                        {
                            dbRowCommand.Command.Parameters[i].Value = dbRowCommand.Row.DataRow[columnName, rowVersion];
                        }
                    }
                }
                return cnxObject.ExecDbCommandNonQuery(dbRowCommand.Command,true);
            }
            // A null dbRowCommand returns -1 without contacting the connection.
            return -1;
        }
    }
}
