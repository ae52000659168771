namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The chapter prefix of pre-assembly sources that CamBuilder.getExportBarsData keeps when pre-assembly is on. Nothing in the tree shows the value: named after itself (chosen).
    /// </summary>
    internal static class CadBase
    {
        public const string CTX_CHAPTER_PRE = "CTX_CHAPTER_PRE";
    }
}
