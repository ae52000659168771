// The string table that Plm/ExportSelectManager reads and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Resources
{
    /// <summary>
    /// The string table "ApplicationResources" of the Jalvavel.Resources assembly, which is in no part: the accessors a
    /// resource designer writes, reading the table by name. Its texts did not come with the commit: the table beside this
    /// file (ApplicationResources.resx) holds the entries read here with empty values.
    /// </summary>
    internal static class ApplicationResources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Resources.ApplicationResources", typeof(ApplicationResources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>The title of the licence error of an export.</summary>
        internal static string LicenseInterfaceExport => ResourceManager.GetString("LicenseInterfaceExport", Culture);

        /// <summary>The progress text of one export: a format of the link's rank, the count of links and its name.</summary>
        internal static string ProjectExport => ResourceManager.GetString("ProjectExport", Culture);
    }
}
