/*
 * Describes TAB_GENERIC_STRING_STRING, two string columns, STRING1 and STRING2;
 * ParameterExtensions fills it from string pairs, with the first item of each pair going to
 * STRING1.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabGenericStringString
{
    public static class Fields
    {
        public const string String1 = "STRING1";
        public const string String2 = "STRING2";
    }

    public const string Name = "TAB_GENERIC_STRING_STRING";
    
    public static DataTable GetDataTable()
    {
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.String1, typeof(string) },
                { Fields.String2, typeof(string) }
            }
        };
    }
}
