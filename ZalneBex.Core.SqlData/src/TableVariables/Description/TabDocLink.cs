/*
 * Describes the TAB_DOC_LINK table type: four int columns, CPY_ID, DOC_NUM, DOC_REV_START and
 * DOC_REV_END, in that order.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabDocLink
{
    public static class Fields
    {
        public const string CpyId = "CPY_ID";
        public const string DocNum = "DOC_NUM";
        public const string DocRevStart = "DOC_REV_START";
        public const string DocRevEnd = "DOC_REV_END";
    }

    public const string Name = "TAB_DOC_LINK";
    
    public static DataTable GetDataTable()
    {
        // Each call returns a new empty table; rows added by position must follow the column
        // order, and TableName becomes the SQL type name.
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.CpyId, typeof(int) },
                { Fields.DocNum, typeof(int) },
                { Fields.DocRevStart, typeof(int) },
                { Fields.DocRevEnd, typeof(int) }
            }
        };
    }
}
