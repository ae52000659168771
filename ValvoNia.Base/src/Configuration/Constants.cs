namespace ValvoNia.Base.Configuration
{
    /// <summary>
    /// Fixed values the library uses. The two file names are chosen here: the commit does not
    /// hold their original values. (ValvoNia.Base.Constants is the namespace of the style colours.)
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// The company id that stands for "all companies" (the supplier and price enquiry queries
        /// drop their company filter for this id).
        /// </summary>
        public const int IdMultiSociete = 99999;

        /// <summary>
        /// The name of the company table, as a key field's Table names it (the Company_Factory queries and the
        /// company screens' ecCle0.Table use "Company").
        /// </summary>
        public const string TableCompany = "Company";

        /// <summary>
        /// Appended to the program's name to give the name of its local settings file.
        /// </summary>
        public const string LocalSettingsFilename = ".LocalSettings.xml";

        /// <summary>
        /// The libraries beside the program that LocalSettingsHelper scans for settings services.
        /// </summary>
        public const string LocalSettingsPluginsFilenamePattern = "*.LocalSettings.dll";
    }
}
