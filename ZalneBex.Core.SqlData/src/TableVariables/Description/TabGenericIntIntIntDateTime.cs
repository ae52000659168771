/*
 * Describes TAB_GENERIC_INT_INT_INT_DATETIME: three int columns, INT1 to INT3, and a DateTime
 * column, DATETIME1, in that order.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description
{
    internal static class TabGenericIntIntIntDateTime
    {
        public static class Fields
        {
            public const string Int1 = "INT1";
            public const string Int2 = "INT2";
            public const string Int3 = "INT3";
            public const string DateTime1 = "DATETIME1";
        }
        
        public const string Name = "TAB_GENERIC_INT_INT_INT_DATETIME";
        
        public static DataTable GetDataTable()
        {
            // Each call returns a new empty table whose name becomes the structured parameter's
            // SQL type name; Rows.Add(1, 2, 3, someDateTime) fills the columns in order.
            return new DataTable
            {
                TableName = Name,
                Columns =
                {
                    { Fields.Int1, typeof(int) },
                    { Fields.Int2, typeof(int) },
                    { Fields.Int3, typeof(int) },
                    { Fields.DateTime1, typeof(DateTime) }
                }
            };
        }
    }
}
