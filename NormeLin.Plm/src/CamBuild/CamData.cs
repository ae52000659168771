namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The source type of a real part that CamBuilder.getExportBarsData filters the engineering sources on. Nothing in the tree shows the value: named after itself (chosen).
    /// </summary>
    internal static class CamData
    {
        public const string RealType = "RealType";
    }
}
