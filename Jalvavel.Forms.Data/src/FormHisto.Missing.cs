// The string table that FormHistoManager<T> (FormHisto.Designer.cs) reads and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Resources
{
    /// <summary>
    /// The string table "Resource" of the Jalvavel.Resources assembly, which is in no part: the accessors a resource designer
    /// writes, reading the table by name. Its texts did not come with the commit, so no resource of that name is embedded and
    /// each read fails with MissingManifestResourceException until they come.
    /// </summary>
    internal static class Resource
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Action => ResourceManager.GetString("Action", Culture);

        internal static string None => ResourceManager.GetString("None", Culture);

        internal static string Comment => ResourceManager.GetString("Comment", Culture);

        internal static string Created_by => ResourceManager.GetString("Created_by", Culture);
    }
}
