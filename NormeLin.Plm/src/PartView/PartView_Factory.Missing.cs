namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Column names that another version's multi-part editor (053, FormPartMultiModifManager) reads from this factory to
    /// build its grid and to write the edited values on the parts. Where the part view row holds the value under another
    /// name the name is that column (the editor itself sets PRF_NAM and SUP_NAM for the profile and supplier); the others
    /// are each their own name (chosen).
    /// </summary>
    public static partial class PartView_Factory
    {
        public const string sPCE_COD = "PCE_COD";
        public const string sPRF_NOM = "PRF_NAM";
        public const string sMAT_NOM = "MAT_NAM";
        public const string sPNT_NOM = "PNT_NOM";
        public const string sTRT_NOM = "TRT_NOM";
        public const string sGRP_NOM = "GRP_NOM"; // chosen
        public const string sPCE_DES = "PCE_DES";
        public const string sPCE_CMT1 = "PCE_CMT1";
        public const string sPCE_CMT2 = "PCE_CMT2";
        public const string sPCE_CMT3 = "PCE_CMT3";
        public const string sPCE_APP = "PCE_APP";
        public const string sSUP_NOM = "SUP_NAM";
        // The part's kind, which the editor also writes on the key-assembly row: that row's part type (chosen).
        public const string sTYP_ID = "KPCE_TYP";
        public const string sPRF_CAT = "PRF_CAT";
    }
}
