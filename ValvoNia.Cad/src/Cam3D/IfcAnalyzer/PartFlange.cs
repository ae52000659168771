namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    /// <summary>
    /// Flange letters of a macro name, as PartMacro.GetFlange returns them.
    /// </summary>
    internal static class PartFlange
    {
        /// <summary>Top flange.</summary>
        public const string Top = "T";

        /// <summary>Bottom flange.</summary>
        public const string Bottom = "B";
    }
}
