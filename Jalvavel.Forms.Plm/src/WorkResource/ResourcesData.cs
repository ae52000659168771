// The string table that WorkResource/FormResourceCategoryManager reads and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Resources
{
    /// <summary>
    /// The string table "ResourcesData" of the Jalvavel.Resources assembly, which is in no part: read by key, as the
    /// resource category screen names its lock. Its texts did not come with the commit: the table beside this file
    /// (ResourcesData.resx) holds the entries read here with empty values.
    /// </summary>
    internal static class ResourcesData
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Resources.ResourcesData", typeof(ResourcesData).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string GetString(string name)
        {
            return ResourceManager.GetString(name, Culture);
        }
    }
}
