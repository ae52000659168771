namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Metadata keys that PartMilling writes. The commit does not hold them: the text is chosen here.
    /// </summary>
    internal static class Cam3DProperties
    {
        public const string TYPE = "MillingType";
    }
}
