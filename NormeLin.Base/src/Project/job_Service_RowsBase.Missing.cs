using System;

namespace NormeLin.Base.Project
{
    /// <summary>
    /// Job service rows named by Project_Factory.GetCommandToUpdateDocFlag, a piece of another version; its routines did not come with the commit.
    /// </summary>
    public static partial class job_Service_RowsBase
    {
        public static string GetJoinCostGroup(Cost cost, bool withJoin)
        {
            throw new NotSupportedException("job_Service_RowsBase.GetJoinCostGroup: its text did not come with the commit");
        }
    }
}
