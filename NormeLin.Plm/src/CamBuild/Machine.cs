namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The machine sort-order column that CamBuilder.getExportBarsData orders the bars by. Nothing in the tree shows the value: named after itself (chosen).
    /// </summary>
    internal static class Machine
    {
        public const string SortOrderColumnName = "SortOrderColumnName";
    }
}
