namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// Flange letters that PartMacro.GetFlange returns for a cope (read from index 2 of the name for L
    /// sections and R1 names): the first flange side (Initial) or the second one (Final), the same
    /// side letters A and B that ToolingsAnalyzer reads from the name for copes off the front web.
    /// </summary>
    internal static class PartMacroFlange
    {
        public const string Initial = "A";
        public const string Final = "B";
    }
}
