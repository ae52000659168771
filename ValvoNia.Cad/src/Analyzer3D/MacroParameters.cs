namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// Names of the coping macro parameters that ToolingsAnalyzer reads and writes (see G2F01/G2F02:
    /// the cope corner lies at (A, Height - B) and R is its radius).
    /// </summary>
    internal static class MacroParameters
    {
        /// <summary>Distance of the cope corner from the part end.</summary>
        public const string CutPosition = "A";

        /// <summary>Depth of the cope corner from the flange edge.</summary>
        public const string CutDepth = "B";

        /// <summary>Radius of the cope corner.</summary>
        public const string CutRadius = "R";

        /// <summary>Radius the macro itself rounds the corner with; the relief hole takes it over.</summary>
        public const string CutTap = "R";
    }
}
