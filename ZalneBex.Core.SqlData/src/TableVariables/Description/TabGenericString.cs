/*
 * Describes TAB_GENERIC_STRING, one string column STRING1; ParameterExtensions copies each string
 * of a sequence into it, one row per string, with duplicates kept.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabGenericString
{
    public static class Fields
    {
        public const string String1 = "STRING1";
    }

    public const string Name = "TAB_GENERIC_STRING";
    
    public static DataTable GetDataTable()
    {
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.String1, typeof(string) },
            }
        };
    }
}
