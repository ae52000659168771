namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The source type of a miscellaneous shape that CamBuilder.getExportBarsData filters the engineering sources on. Nothing in the tree shows the value: named after itself (chosen).
    /// </summary>
    internal static class ShapeType
    {
        public const string MiscType = "MiscType";
    }
}
