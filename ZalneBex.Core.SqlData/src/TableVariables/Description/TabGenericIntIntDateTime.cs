/*
 * Describes TAB_GENERIC_INT_INT_DATETIME and builds an empty table for it, with INT1 and INT2 as
 * int and DATETIME1 as DateTime.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabGenericIntIntDateTime
{
    public static class Fields
    {
        public const string Int1     = "INT1";
        public const string Int2     = "INT2";
        public const string DateTime1 = "DATETIME1";
    }

    public const string Name = "TAB_GENERIC_INT_INT_DATETIME";

    public static DataTable GetDataTable()
    {
        // Rows are added by position, so Rows.Add(1, 2, someDateTime) fills INT1, INT2 and
        // DATETIME1 in turn.
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.Int1, typeof(int) },
                { Fields.Int2, typeof(int) },
                { Fields.DateTime1, typeof(DateTime) }
            }
        };
    }
}
