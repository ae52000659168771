using System;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// What 082's SelectPartGuidProcess reads of the selection factory: the column names of the selection's GUID
    /// table and the table itself. The factory's bodies did not come with the commit.
    /// </summary>
    public static partial class Select_Part_Factory
    {
        public static class Fields
        {
            public const string PRE_ID = "PRE_ID";
            public const string LAN_ID = "LAN_ID";
            public const string KEYR_QTY = "KEYR_QTY";
            public const string KEYDI_ID = "KEYDI_ID";
            public const string KEYRI_ID = "KEYRI_ID";
            public const string PREASSI_ID = "PREASSI_ID";
            public const string KEYDG_GUID_INT = "KEYDG_GUID_INT";
            public const string KEYRG_GUID_INT = "KEYRG_GUID_INT";
            public const string IS_USE = "IS_USE";
        }

        /// <summary>
        /// The instance GUIDs of the selection's parts (DWG_ID, ASS_ID, PCE_ID, KEYDI_ID, KEYRI_ID, PREASSI_ID, PRD_ID, LAN_ID,
        /// KEYDG_GUID_INT, KEYRG_GUID_INT and an IS_USE flag), one row per instance; its body did not come with the commit.
        /// </summary>
        public static System.Data.DataTable GetPartGuidsTempTable(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.GetPartGuidsTempTable: its body did not come with the commit");
        }
    }
}
