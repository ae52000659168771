/*
 * Describes the TAB_DOC_LINK_KEYS table type and builds an empty DataTable for it, named so that a
 * structured parameter can use the name as its SQL type.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description
{
    internal static class TabDocLinkKeys
    {
        public static class Fields
        {
            public const string DlkTblNam = "DLK_TBL_NAM";
            public const string DlkKey1   = "DLK_KEY1";
            public const string DlkKey2   = "DLK_KEY2";
            public const string DlkKey3   = "DLK_KEY3";
            public const string DlkKey4   = "DLK_KEY4";
            public const string DlkKey5   = "DLK_KEY5";
        }

        public const string Name = "TAB_DOC_LINK_KEYS";

        public static DataTable GetDataTable()
        {
            // The columns run DLK_TBL_NAM, DLK_KEY1 and DLK_KEY2 as int, then DLK_KEY3 to DLK_KEY5
            // as string; positional row values must match this order and these types.
            return new DataTable
            {
                TableName = Name,
                Columns =
                {
                    { Fields.DlkTblNam, typeof(int) },
                    { Fields.DlkKey1, typeof(int) },
                    { Fields.DlkKey2, typeof(int) },
                    { Fields.DlkKey3, typeof(string) },
                    { Fields.DlkKey4, typeof(string) },
                    { Fields.DlkKey5, typeof(string) },
                }
            };
        }
    }
}
