namespace ValvoNia.Base
{
    /// <summary>
    /// Fixed pieces of text put between values. The commit does not hold this class: its value is
    /// the one its name gives (a space and an opening parenthesis).
    /// </summary>
    public static class Tags
    {
        public const string SpaceOpar = " (";

        // Parameter names that the graphics converters (ValvoNia.Cad EyeshotHelper) give to their argument exceptions.
        public const string N10585 = "region";
        public const string N10580 = "mesh3D";
        public const string N10603 = "mesh";
        public const string N10596 = "face3D";
        public const string N10619 = "region";
        public const string N10614 = "planarSurface3d";
        public const string N14123 = "halfPlane";
        public const string N14117 = "planarSurface";
    }
}
