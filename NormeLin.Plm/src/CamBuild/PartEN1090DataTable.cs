namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The EN 1090 part table and its columns that CamBuilder.getExportBarsData joins. Nothing in the tree shows their names: each constant is named after itself (chosen).
    /// </summary>
    internal static class PartEN1090DataTable
    {
        public const string CONTRACTNUMBER = "CONTRACTNUMBER";
        public const string EXTENDED_PART_NAME = "EXTENDED_PART_NAME";
        public const string FABRICATIONCATEGORY = "FABRICATIONCATEGORY";
        public const string FABRICATIONCLASS = "FABRICATIONCLASS";
        public const string FABRICATIONPROCESS = "FABRICATIONPROCESS";
    }
}
