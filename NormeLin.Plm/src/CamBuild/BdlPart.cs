namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the bundle-part fields that BuildCams reads through GetPartRowField. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class BdlPart
    {
        public const string ICarac = "ICarac";
        public const string ICode_Barre = "ICode_Barre";
    }
}
