namespace NormeLin.Plm.PartPbGeometry
{
    public partial class PartPbGeometry_Table
    {
        /// <summary>The column names of the part geometry problem table (the rows read them through the same names).</summary>
        public const string KEY_PCE_ID = "PCE_ID";
        public const string KEY_PBG_ORD = "PBG_ORD";
        public const string KEY_PBT_ORD = "PBT_ORD";
        public const string KEY_PBG_SRC = "PBG_SRC";
        public const string KEY_PBG_TYP = "PBG_TYP";
        public const string KEY_PBG_DET = "PBG_DET";
        public const string KEY_PBG_MSG = "PBG_MSG";
    }
}
