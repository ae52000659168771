/*
 * Describes TAB_NAME_AND_COL_ID, with string columns TableName and ColumnName in that order;
 * ParameterExtensions fills one row from each TableAndColumn item.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabNameAndColId
{
    public static class Fields
    {
        /// <summary>
        /// Unlike the other description classes, these column names are in mixed case.
        /// </summary>
        public const string TableName = "TableName";
        public const string ColumnName = "ColumnName";
    }

    public const string Name = "TAB_NAME_AND_COL_ID";
    
    public static DataTable GetDataTable()
    {
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.TableName, typeof(string) },
                { Fields.ColumnName, typeof(string) }
            }
        };
    }
}
