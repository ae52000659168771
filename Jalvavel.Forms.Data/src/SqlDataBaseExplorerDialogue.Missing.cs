// The string table that SqlDataBaseExplorerDialogue reads (its countdown label); no part holds it.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// The string table "LanguageString": the accessor a resource designer writes, reading the table by name. Its texts did
    /// not come with the commit, so no resource of that name is embedded and a read fails with MissingManifestResourceException
    /// until they come.
    /// </summary>
    internal static class LanguageString
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Forms.Data.LanguageString", typeof(LanguageString).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>The countdown label's format; {0} is the seconds left.</summary>
        internal static string SelectDBInfoLabel => ResourceManager.GetString("SelectDBInfoLabel", Culture);
    }
}
