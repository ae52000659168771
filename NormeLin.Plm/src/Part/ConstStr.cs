namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Column names of the auto-mark statistics rows that AutoMarkPartStat.GetFromDataRow reads; each constant is the column it names.
    /// </summary>
    internal static class ConstStr
    {
        public const string ASS_CMT3 = "ASS_CMT3";
        public const string ASS_ENC = "ASS_ENC";
        public const string ASS_NAM = "ASS_NAM";
        public const string ASS_TYP = "ASS_TYP";
        public const string BHASHCOD = "BHASHCOD";
        public const string COM_DES = "COM_DES";
        public const string COM_NAM = "COM_NAM";
        public const string COM_SRC = "COM_SRC";
        public const string COM_STA = "COM_STA";
        public const string DWG_DES = "DWG_DES";
        public const string DWG_NAM = "DWG_NAM";
        public const string MAT_COD = "MAT_COD";
        public const string MAT_NAM = "MAT_NAM";
        public const string PCE_APP = "PCE_APP";
        public const string PCE_BRU = "PCE_BRU";
        public const string PCE_CMT1 = "PCE_CMT1";
        public const string PCE_CMT2 = "PCE_CMT2";
        public const string PCE_CMT3 = "PCE_CMT3";
        public const string PCE_DES = "PCE_DES";
        public const string PCE_ID = "PCE_ID";
        public const string PCE_LEN = "PCE_LEN";
        public const string PCE_NAM = "PCE_NAM";
        public const string PCE_SRC = "PCE_SRC";
        public const string PNT_DES = "PNT_DES";
        public const string TRT_NOM = "TRT_NOM";
    }
}
