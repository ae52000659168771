/*
 * Describes TAB_GENERIC_INT, one int column INT1; ParameterExtensions fills a table from it for
 * each int sequence it sends.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabGenericInt
{
    public static class Fields
    {
        public const string Int1 = "INT1";
    }

    public const string Name = "TAB_GENERIC_INT";
    
    public static DataTable GetDataTable()
    {
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.Int1, typeof(int) },
            }
        };
    }
}
