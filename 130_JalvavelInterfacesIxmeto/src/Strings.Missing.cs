namespace Jalvavel.Interfaces.Ixmeto
{
    /// <summary>
    /// The texts of this plug-in, read by their names from its Strings resource (whose .resx did not come with the
    /// commit: a read fails until it is there), as 119's Strings does.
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

        internal static string ConfigManager => ResourceManager.GetString("ConfigManager", Culture);
        internal static string DataTableRows => ResourceManager.GetString("DataTableRows", Culture);
        internal static string EnregistrementLength => ResourceManager.GetString("EnregistrementLength", Culture);
        internal static string ExportFolder => ResourceManager.GetString("ExportFolder", Culture);
        internal static string IxmetoFeedbackExportName => ResourceManager.GetString("IxmetoFeedbackExportName", Culture);
        internal static string LastExport => ResourceManager.GetString("LastExport", Culture);
        internal static string LesEnregistrements => ResourceManager.GetString("LesEnregistrements", Culture);
        internal static string LinkExportInitialized => ResourceManager.GetString("LinkExportInitialized", Culture);
        internal static string Terminez => ResourceManager.GetString("Terminez", Culture);
        internal static string TextEncoding => ResourceManager.GetString("TextEncoding", Culture);
        internal static string XMLExtension => ResourceManager.GetString("XMLExtension", Culture);
        internal static string twelveHourNotationStandardString => ResourceManager.GetString("twelveHourNotationStandardString", Culture);
    }
}
