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
        Setup,
        // Another version's plug-in applications that QuavoRio's setup (017) writes menu files for; own values (chosen).
        Import4DPlugin = 6,
        SingleImportPlugin = 7,
        ExportPlugin = 8
    }
}
