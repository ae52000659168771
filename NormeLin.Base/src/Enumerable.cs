namespace NormeLin.Base
{
    /// <summary>
    /// Written here: no part held it. The standard column names Software_Table reads; the tree does
    /// not show their values, so each is chosen as its own name. Internal, so that it hides
    /// System.Linq.Enumerable from no other assembly.
    /// </summary>
    internal static class Enumerable
    {
        public const string ROW_CAD_MODIF = "ROW_CAD_MODIF";
        public const string ROW_WIN_MODIF = "ROW_WIN_MODIF";
    }
}
