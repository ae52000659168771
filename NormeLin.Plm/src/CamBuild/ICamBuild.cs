namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column name of the key that BuildCams relates its part, CAM block and operation tables on. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ICamBuild
    {
        public const string LigneID = "LigneID";
    }
}
