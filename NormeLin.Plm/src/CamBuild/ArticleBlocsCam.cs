namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the part rows (dtPart) that BuildCams reads the zipped CAM block from. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ArticleBlocsCam
    {
        public const string IZipBloc = "IZipBloc";
    }
}
