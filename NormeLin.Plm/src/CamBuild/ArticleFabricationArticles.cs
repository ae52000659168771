namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the fabrication-article fields that BuildCams writes into the CAM header. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ArticleFabricationArticles
    {
        public const string IPercentage_Carbon = "IPercentage_Carbon";
        public const string IPiece = "IPiece";
    }
}
