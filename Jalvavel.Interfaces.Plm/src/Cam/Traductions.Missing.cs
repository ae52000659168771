namespace ValvoNia.Base
{
    /// <summary>
    /// The 3DCUT export's texts (Cam/Export.cs, another version, where ValvoNia.Base's Traductions was a resource class), read by
    /// their names from the Traductions resource (whose .resx did not come with the commit): the export's name and the unknown
    /// entity's message each their name in words (chosen); the translation keys the export hands to TradWord are read from the
    /// resource, which fails until it is there. Only this export reads them; here ValvoNia.Base.Traductions is a namespace (141's TradDataPlm,
    /// which 053, 085 and 141 import), so the class stays internal to this part, where a type in source wins over the imported
    /// namespace (warning CS0437), and is not written in 108, where it would clash with that namespace in those parts.
    /// </summary>
    internal static class Traductions
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ValvoNia.Base.Traductions", typeof(Traductions).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string _3DCUT => "3DCUT";

        internal static string CANNOT_ACCESS_EXPORT_FILE => ResourceManager.GetString("CANNOT_ACCESS_EXPORT_FILE", Culture);

        internal static string EXPORT_FILE_ERROR_CANNOT_MOVE_3DCUT => ResourceManager.GetString("EXPORT_FILE_ERROR_CANNOT_MOVE_3DCUT", Culture);

        internal static string FIL_GEN_EXPORT_ENTITE_INCONNUE => "Unknown entity in the export: {0}";

        internal static string FIL_EXPORT_FILE_EXISTS => ResourceManager.GetString("FIL_EXPORT_FILE_EXISTS", Culture);

        internal static string FIL_GEN_CONFIRM_OVERWRITE => ResourceManager.GetString("FIL_GEN_CONFIRM_OVERWRITE", Culture);
    }
}
