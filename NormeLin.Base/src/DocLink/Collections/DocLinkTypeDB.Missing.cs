namespace NormeLin.Base.DocLink.Collections
{
    /// <summary>
    /// Document link types of another version that 053's package screen (Ship/FormPackageManager) gives a new package's
    /// links; no part holds this class or gives their values: each is the name itself (chosen).
    /// </summary>
    public static class DocLinkTypeDB
    {
        /// <summary>The link type of a new package's documents.</summary>
        public const string DDN = "DDN";
    }
}
