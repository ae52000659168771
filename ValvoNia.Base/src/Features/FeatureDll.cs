namespace ValvoNia.Base
{
    /// <summary>
    /// One import/export interface dll a feature licenses, as NormeLin.Base Link matches it against a link's
    /// dll entries (assembly file, direction and interface ordinal).
    /// </summary>
    public class FeatureDll
    {
        public string FileName { get; set; }
        /// <summary>Direction: Feature.ImpExpType.Import or Export.</summary>
        public int ImpExpType { get; set; }
        public int ItfOrd { get; set; }
    }
}
