namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Names of the macro parameters that the IFC tooling analyzer reads and writes in
    /// PartMacro.Parameters.
    /// </summary>
    internal static class MacroParameter
    {
        /// <summary>Coping radius of the macro.</summary>
        public const string RG = "RG";

        /// <summary>Length parameter of the macro.</summary>
        public const string LP = "LP";

        /// <summary>Flange parameter of the macro.</summary>
        public const string EA = "EA";
    }
}
