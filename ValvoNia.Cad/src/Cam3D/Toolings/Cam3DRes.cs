namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Metadata keys that PartMacro writes. The commit does not hold them: the texts are chosen here.
    /// </summary>
    internal static class Cam3DRes
    {
        public const string MacroMetadataKeyName = "MacroName";
        public const string MacroMetadataKeyType = "MacroType";
    }
}
