namespace Jalvavel.Processes.Plm.Pni
{
    /// <summary>
    /// Another version's member that 093's web API sets (false) before a project export: whether the bars' notes go into
    /// their names, as PniJobExporterArgs.Note2BarName. This version's project export writes no bar names from notes and
    /// does not read it.
    /// </summary>
    public partial class PniPrjExporterArgs
    {
        public bool Note2BarName { get; set; }
    }
}
