/*
 * Describes TAB_GENERIC_INT_IDX, one int column ID; GetDbParameterAsIdx fills it with distinct
 * ids, unlike TAB_GENERIC_INT, which keeps repeats.
 */
using System.Data;

namespace ZalneBex.Core.SqlData.TableVariables.Description;

internal static class TabGenericIntIdx
{
    public static class Fields
    {
        public const string Id = "ID";
    }

    public const string Name = "TAB_GENERIC_INT_IDX";
    
    public static DataTable GetDataTable()
    {
        return new DataTable
        {
            TableName = Name,
            Columns =
            {
                { Fields.Id, typeof(int) },
            }
        };
    }
}
