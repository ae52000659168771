using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Data.Link.Properties
{
    /// <summary>
    /// The titles of the background import and export windows (BackgroundImport, BackgroundExport) that this
    /// namespace's Properties.Resources held. The texts did not come with the commit: Resources.resx holds them empty.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Forms.Data.Link.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string BackgroundExport => ResourceManager.GetString("BackgroundExport", Culture);

        internal static string BackgroundImport => ResourceManager.GetString("BackgroundImport", Culture);
    }
}
