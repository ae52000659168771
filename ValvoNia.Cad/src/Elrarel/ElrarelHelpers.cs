namespace ValvoNia.Cad.Elrarel
{
    /// <summary>
    /// Written piece (no part holds it): what 116's Elrarel import asks about the Elrarel files. The files are
    /// the .dat files that ElrarelFile writes by default (ElrarelFileExtension.DatFile).
    /// </summary>
    public static class ElrarelHelpers
    {
        /// <summary>The file dialog filter of the import: Elrarel .dat files, then any file.</summary>
        public static string GetFileFilter()
        {
            return "Elrarel *.dat|*.dat|Tous les fichiers|*.*";
        }
    }
}
