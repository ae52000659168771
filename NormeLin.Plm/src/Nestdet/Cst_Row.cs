namespace NormeLin.Plm.Work.Consultation
{
    /// <summary>
    /// Column names of the consultation rows that Nestdet_Row reads; its callers write them through nameof, so each
    /// is the column of its own name.
    /// </summary>
    public static class Cst_Row
    {
        public const string cst_ASS_CAT_NAM = "cst_ASS_CAT_NAM";
        public const string cst_ASS_NAM = "cst_ASS_NAM";
        public const string cst_FAS_NAM = "cst_FAS_NAM";
        public const string cst_JOB_NAM = "cst_JOB_NAM";
        public const string cst_PRF_ID = "cst_PRF_ID";
        public const string cst_PRF_NAM = "cst_PRF_NAM";
    }
}
