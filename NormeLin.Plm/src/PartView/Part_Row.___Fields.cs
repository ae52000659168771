namespace NormeLin.Plm.Part
{
    public partial class Part_Row
    {
        /// <summary>
        /// Column names that another version's PartView pieces read as Part_Row.___Fields (by nameof, as indexer keys
        /// and in change notices); each constant is the column of the same name.
        /// </summary>
        public static class ___Fields
        {
            public const string GRD_CPX = "GRD_CPX";
            public const string KEYR_CODREV = "KEYR_CODREV";
            public const string OPETMP = "OPETMP";
            public const string PCE_CAM = "PCE_CAM";
            public const string PCE_GRP = "PCE_GRP";
            public const string PRF_CAT = "PRF_CAT";
            public const string PRF_NAM = "PRF_NAM";
            public const string PRF_PRS = "PRF_PRS";
            public const string PRF_REV = "PRF_REV";
            public const string USR_CUT = "USR_CUT";
        }
    }
}
