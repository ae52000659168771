namespace NormeLin
{
    /// <summary>
    /// Type names of another version that FormImportManager reads; this class is in no part.
    /// </summary>
    internal static class Tables
    {
        /// <summary>
        /// The function that the import screen looks up with the link's type as its one parameter, to show its options button:
        /// the links configuration screen, whose manager (112's FormConfigManager) is built from link-type ints.
        /// </summary>
        public const string LINK_NAME = "Jalvavel.Forms.Base.FormConfigManager, Jalvavel.Forms.Base";
    }
}
