using System;

namespace NormeLin.Base.ProfileBizLength
{
    /// <summary>
    /// Written piece (no part holds it): the column names of the ProfileBizLength table that 111's business-length grid
    /// (NormeLinGridViewBizLen) reads from its cells' rows. PROFILE_BIZLENGTH_ID is the table's id column, as
    /// ProfileBizLength_Table names it (sChampId and key MED_ID). The node columns PBL_NODE_* are shown by no table, row or
    /// query in the tree, so their names are not written: reading one throws.
    /// </summary>
    public static class ProfileBizLength_Cst
    {
        public const string PROFILE_BIZLENGTH_ID = "MED_ID";

        public static string PBL_NODE_ON => throw NotShown(nameof(PBL_NODE_ON));
        public static string PBL_NODE_I2 => throw NotShown(nameof(PBL_NODE_I2));
        public static string PBL_NODE_I1 => throw NotShown(nameof(PBL_NODE_I1));
        public static string PBL_NODE_IO => throw NotShown(nameof(PBL_NODE_IO));
        public static string PBL_NODE_A2 => throw NotShown(nameof(PBL_NODE_A2));
        public static string PBL_NODE_A1 => throw NotShown(nameof(PBL_NODE_A1));
        public static string PBL_NODE_E2 => throw NotShown(nameof(PBL_NODE_E2));
        public static string PBL_NODE_E1 => throw NotShown(nameof(PBL_NODE_E1));
        public static string PBL_NODE_AV => throw NotShown(nameof(PBL_NODE_AV));

        private static Exception NotShown(string name)
        {
            return new NotSupportedException("ProfileBizLength_Cst." + name + ": a column that no table of the tree holds");
        }
    }
}
