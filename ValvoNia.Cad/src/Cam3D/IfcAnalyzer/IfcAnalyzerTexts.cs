namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    /// <summary>
    /// Fixed texts the IFC analyzer puts into its exception messages.
    /// </summary>
    internal static class IfcAnalyzerTexts
    {
        /// <summary>Separator between an exception's type name and its message.</summary>
        public const string TXN01 = ": ";
    }
}
