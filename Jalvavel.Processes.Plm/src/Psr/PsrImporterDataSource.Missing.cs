namespace Jalvavel.Processes.Plm.Psr
{
    /// <summary>
    /// What PsrImporterArgs hands the importer: report files or loaded report objects. The enum did not come with the commit;
    /// its values are the ones PsrImporter's OnRun switches on (1 files, 2 objects; 0 is neither).
    /// </summary>
    public enum PsrImporterDataSource : short
    {
        FilePath = 1,
        Object = 2
    }
}
