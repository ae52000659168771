using System.Globalization;
using System.Resources;

namespace Jalvavel.Fnc.Properties
{
    /// <summary>
    /// The strings of this assembly's Properties.Resources. The .resx did not come with the commit,
    /// so reading one fails with MissingManifestResourceException.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Fnc.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ARGUMENT_NULL => ResourceManager.GetString("ARGUMENT_NULL", Culture);
    }
}
