namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the part header fields that BuildCams reads through GetPartRowField. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ArticlePiecesHeaderFooter
    {
        public const string IProject_Guid = "IProject_Guid";
    }
}
