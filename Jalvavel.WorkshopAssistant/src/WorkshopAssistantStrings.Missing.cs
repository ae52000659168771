// The program's text table that the production split dialog reads its title from, and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Written piece (no part holds it): the workshop assistant's texts, read by name. Its texts did not come with the
    /// commit: the table beside this file (WorkshopAssistantStrings.Missing.resx) holds the entries read here with empty
    /// values.
    /// </summary>
    internal static class WorkshopAssistantStrings
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.WorkshopAssistant.WorkshopAssistantStrings", typeof(WorkshopAssistantStrings).Assembly);
                }
                return resourceManager;
            }
        }

        internal static string DividingProduction => ResourceManager.GetString("DividingProduction", CultureInfo.CurrentUICulture);
    }
}
