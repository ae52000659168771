namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Property names of the part row that Part_Row's property-change handling and getters compare against; each Name is the column of the same name.
    /// </summary>
    internal static class PartProp
    {
        public static class BETA_ANG { public const string Name = "BETA_ANG"; }
        public static class COM_DAT_LIV { public const string Name = "COM_DAT_LIV"; }
        public static class PCE_HGT { public const string Name = "PCE_HGT"; }
        public static class PCE_LEN { public const string Name = "PCE_LEN"; }
        public static class PCE_PDS { public const string Name = "PCE_PDS"; }
        public static class PCE_PMP { public const string Name = "PCE_PMP"; }
        public static class PCE_QTE_EST { public const string Name = "PCE_QTE_EST"; }
        public static class PCE_WDT { public const string Name = "PCE_WDT"; }
        public static class PRD_ID { public const string Name = "PRD_ID"; }
        public static class PRD_MOY_HCO { public const string Name = "PRD_MOY_HCO"; }
        public static class PRD_PRI_UNI { public const string Name = "PRD_PRI_UNI"; }
        public static class PRD_USR_HCO { public const string Name = "PRD_USR_HCO"; }
        public static class PRD_USR_PRI_UNI { public const string Name = "PRD_USR_PRI_UNI"; }
        public static class TET_ANG { public const string Name = "TET_ANG"; }
    }

    /// <summary>
    /// Property names of the project (commande) columns joined to the part row that Part_Row's property-change handling and getters compare against; each Name is the column of the same name.
    /// </summary>
    internal static class CommProp
    {
        public static class TOT_NB_REV { public const string Name = "TOT_NB_REV"; }
    }
}
