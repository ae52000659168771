namespace NormeLin.Plm.PartPbTool
{
    public partial class PartPbTool_Table
    {
        /// <summary>The column names of the part tool table (the rows read them through the same names).</summary>
        public const string KEY_PCE_ID = "PCE_ID";
        public const string KEY_PBT_ORD = "PBT_ORD";
        public const string KEY_PBT_DIA = "PBT_DIA";
        public const string KEY_PBT_TYP = "PBT_TYP";
        public const string KEY_PBT_DAT = "PBT_DAT";
        public const string KEY_USR_ID = "USR_ID";
    }
}
