/*
 * Describes TAB_GENERIC_INT_INT_INT_FLOAT, with INT1, INT2 and INT3 as int followed by FLOAT1, and
 * builds an empty DataTable in that column order.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description
{
    internal static class TabGenericIntIntIntFloat
    {
        public static class Fields
        {
            public const string Int1 = "INT1";
            public const string Int2 = "INT2";
            public const string Int3 = "INT3";
            /// <summary>
            /// FLOAT1 is typed double, the .NET type SqlClient pairs with SQL float.
            /// </summary>
            public const string Float1 = "FLOAT1";
        }

        public const string Name = "TAB_GENERIC_INT_INT_INT_FLOAT";

        public static DataTable GetDataTable()
        {
            return new DataTable
            {
                TableName = Name,
                Columns =
                {
                    { Fields.Int1, typeof(int) },
                    { Fields.Int2, typeof(int) },
                    { Fields.Int3, typeof(int) },
                    { Fields.Float1, typeof(double) }
                }
            };
        }
    }
}
