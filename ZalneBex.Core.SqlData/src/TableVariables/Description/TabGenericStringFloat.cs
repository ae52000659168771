/*
 * Describes TAB_GENERIC_STRING_FLOAT and builds an empty table for it, with STRING1 as string and
 * then FLOAT1 as double, so rows are added as Rows.Add(text, number).
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabGenericStringFloat
{
    public static class Fields
    {
        public const string String1 = "STRING1";
        public const string Float1 = "FLOAT1";
    }

    public const string Name = "TAB_GENERIC_STRING_FLOAT";
    
    public static DataTable GetDataTable()
    {
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.String1, typeof(string) },
                { Fields.Float1, typeof(double) }
            }
        };
    }
}
