namespace Jalvavel.Interfaces.Ixmeto
{
    /// <summary>
    /// The texts of this plug-in, by their names in its Strings resource (whose .resx did not come with the commit): the
    /// log texts and the export's name each their own name in words (chosen); the file name's prefix, date format and
    /// extension and the text encoding are read from the resource, which fails until it is there.
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Ixmeto.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        // between the export's name and the screen's title
        internal static string ConfigManager => ": configuration: ";
        internal static string DataTableRows => "Data table rows: ";
        internal static string EnregistrementLength => "Record length: ";
        internal static string ExportFolder => "Export folder: ";
        internal static string IxmetoFeedbackExportName => "Ixmeto feedback export";
        internal static string LastExport => ", last export: ";
        internal static string LesEnregistrements => ResourceManager.GetString("LesEnregistrements", Culture);
        internal static string LinkExportInitialized => ": link export initialized";
        internal static string Terminez => "Done";
        internal static string TextEncoding => ResourceManager.GetString("TextEncoding", Culture);
        internal static string XMLExtension => ResourceManager.GetString("XMLExtension", Culture);
        internal static string twelveHourNotationStandardString => ResourceManager.GetString("twelveHourNotationStandardString", Culture);
    }
}
