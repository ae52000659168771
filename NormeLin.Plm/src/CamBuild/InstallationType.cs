namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The source type of an installation item that CamBuilder.getExportBarsData filters the engineering sources on. Nothing in the tree shows the value: named after itself (chosen).
    /// </summary>
    internal static class InstallationType
    {
        public const string InstallationTypeName = "InstallationTypeName";
    }
}
