namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// The column names AssemblyRow reads (no piece holds its Cols class); each is the name of the property that
    /// reads it, as in the other rows of this folder (CutListAccess's rows index by the same names).
    /// </summary>
    public partial class AssemblyRow
    {
        private static class Cols
        {
            public const string ASS_ID = "ASS_ID";
            public const string GRP_NAM = "GRP_NAM";
            public const string KEYR_QTY = "KEYR_QTY";
            public const string MAT_NAM = "MAT_NAM";
            public const string PCE_APP = "PCE_APP";
            public const string PCE_CMT1 = "PCE_CMT1";
            public const string PCE_CMT2 = "PCE_CMT2";
            public const string PCE_CMT3 = "PCE_CMT3";
            public const string PCE_DES = "PCE_DES";
            public const string PCE_ID = "PCE_ID";
            public const string PCE_LEN = "PCE_LEN";
            public const string PCE_NAM = "PCE_NAM";
            public const string PCE_WDT = "PCE_WDT";
            public const string PNT_NOM = "PNT_NOM";
            public const string PRF_NAM = "PRF_NAM";
            public const string TRT_NOM = "TRT_NOM";
        }
    }
}
