namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The job-split columns that CamBuilder.getExportBarsData reads. Nothing in the tree shows their names: each constant is named after itself (chosen).
    /// </summary>
    internal static class JobSplitDataTable
    {
        public const string CONTRACT_ID = "CONTRACT_ID";
        public const string PREPARATION_DEGREE = "PREPARATION_DEGREE";
    }
}
