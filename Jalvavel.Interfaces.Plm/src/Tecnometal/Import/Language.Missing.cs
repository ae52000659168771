namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
    /// <summary>
    /// The Tecnometal import's texts (its name, file filter and option labels), read by their names from the Language
    /// resource, whose .resx did not come with the commit: the name and labels each their name in words (chosen); the file
    /// filter is read from the resource, which fails until it is there.
    /// </summary>
    internal static class Language
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Tecnometal.Import.Language", typeof(Language).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string IMPORT_TECNOMETAL => "Tecnometal import";
        internal static string IMPORT_TECNOMETAL_FILEFILTER => ResourceManager.GetString("IMPORT_TECNOMETAL_FILEFILTER", Culture);
        internal static string TECNOMETAL_QUANTITY_ASSEMBLY => "Assembly quantity";
        internal static string TECNOMETAL_SUPPRESSION_MARQUE => "Delete the mark";
        internal static string MACHINEIMPORT_PREFIXE => "Prefix";
    }
}
