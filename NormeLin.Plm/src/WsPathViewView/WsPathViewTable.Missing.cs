using System;

namespace NormeLin.Plm.WsPathViewView
{
    /// <summary>
    /// Row filters that another version kept in a shared query list (SP_Database.Queries[Grp_Ws_Way_Factory.QueryEnum.X]);
    /// neither the list nor the enum is in the tree.
    /// </summary>
    public partial class WsPathViewTable
    {
        // T_WORK_CONDITION: its caller formats it with a column name and a workstation id and selects path rows by it.
        private const string QueryWorkCondition = "{0} = {1}";
        // SELECT_FOR_GRP: the starting paths of a group, formatted with -1; nothing shows its text.
        private static string QuerySelectForGrp => throw new NotSupportedException("WsPathViewTable.QuerySelectForGrp: its body did not come with the commit");
    }
}
