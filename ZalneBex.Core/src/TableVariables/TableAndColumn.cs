/*
 * Pairs a table name with a column name, both set by the constructor and changeable later.
 */
namespace ZalneBex.Core.TableVariables;
public class TableAndColumn
{
    public string TableName { get; set; }
    public string ColumnName { get; set; }

    public TableAndColumn(string tableName, string columnName)
    {
        TableName = tableName;
        ColumnName =columnName;
    }
}
