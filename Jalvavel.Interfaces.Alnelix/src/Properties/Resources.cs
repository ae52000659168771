using System.Globalization;
using System.Resources;

namespace Jalvavel.Interfaces.Alnelix.Properties
{
    /// <summary>
    /// This part's resources: the tool list text of the project import's options (ImportOptions). It did not come with the
    /// commit: Resources.resx holds it empty.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Interfaces.Alnelix.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Tools => ResourceManager.GetString("Tools", Culture);
    }
}
