/*
 * Holds table and column name pairs. Its list can also be enumerated as SqlDataRecord rows, the
 * shape SqlClient accepts for a table-valued parameter. Each row has two VarChar(20) columns
 * filled from one entry.
 */
using Microsoft.SqlServer.Server;
using System.Collections.Generic;
using System.Data;

namespace NormeLin
{
    public class TableAndColumn
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }

        public TableAndColumn(string tableName, string columnName)
        {
            TableName = tableName;
            ColumnName = columnName;
        }
    }


    public class TableAndColumnCollection
        : List<TableAndColumn>, IEnumerable<SqlDataRecord>
    {
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // A single record is built and reused, and each yield overwrites its two fields, so a
            // consumer must read a row before moving to the next. The first column's name comes
            // from Variables.ComPropItemValTable.
            SqlDataRecord record = new SqlDataRecord(
                   new SqlMetaData(
                    ValvoNia.Base.Variables.ComPropItemValTable,
                    SqlDbType.VarChar,
                    20
                    ),
                   new SqlMetaData(
                   "BelongFileTable",
                    SqlDbType.VarChar,
                    20
                    )
                );

            // Rows follow list order, and an empty list yields no rows.
            foreach (var propItemTableString in this)
            {
                record.SetString(0, propItemTableString.TableName);
                record.SetString(1, propItemTableString.ColumnName);


                yield return record;
            }
        }

    }
}
