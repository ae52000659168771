using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Tekla
{
    /// <summary>
    /// Unknown is 0 and is the default.
    /// </summary>
    public enum TeklaApplication
    {
        Unknown,
        ExportXML,
        ExportCAM3D,
        Import4D,
        TeklaLink,
        Setup
    }
}
