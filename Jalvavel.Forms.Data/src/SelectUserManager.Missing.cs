// The string table that SelectUserManager reads (the names of its saved settings, of the domain list's column and of the
// exception's error id); no part holds it.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// The string table "Ressources": the accessors a resource designer writes, reading the table by name. Its texts did not
    /// come with the commit, so no resource of that name is embedded and a read fails with MissingManifestResourceException
    /// until they come.
    /// </summary>
    internal static class Ressources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Forms.Data.Ressources", typeof(Ressources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string SelectUserMode => ResourceManager.GetString("SelectUserMode", Culture);

        internal static string SelectUserDomain => ResourceManager.GetString("SelectUserDomain", Culture);

        internal static string SelectUserLogin => ResourceManager.GetString("SelectUserLogin", Culture);

        internal static string SelectUserLogins => ResourceManager.GetString("SelectUserLogins", Culture);

        internal static string SessionErrorID => ResourceManager.GetString("SessionErrorID", Culture);

        internal static string BddInfoNom => ResourceManager.GetString("BddInfoNom", Culture);
    }
}
