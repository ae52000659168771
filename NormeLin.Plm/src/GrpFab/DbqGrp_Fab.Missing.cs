using System;

namespace NormeLin.Plm.GrpFab
{
    /// <summary>
    /// SQL pieces of the manufacturing-group queries that GrpFab_Factory joins into one script. Their text did not come with the commit:
    /// reading one throws.
    /// </summary>
    internal static class DbqGrp_Fab
    {
        internal static string SELECT_ALL_GRP_FAB => throw new NotSupportedException("DbqGrp_Fab.SELECT_ALL_GRP_FAB: its body did not come with the commit");
        internal static string JOIN_COUNT_GRP_FAB_IN_MACHINING => throw new NotSupportedException("DbqGrp_Fab.JOIN_COUNT_GRP_FAB_IN_MACHINING: its body did not come with the commit");
        internal static string WHERE_CPY_ID => throw new NotSupportedException("DbqGrp_Fab.WHERE_CPY_ID: its body did not come with the commit");
    }
}
