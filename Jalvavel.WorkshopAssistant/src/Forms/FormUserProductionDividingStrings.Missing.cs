// The text table that the production split dialog reads its column headers, button captions and their keys from, and
// that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (no part holds it): the split dialog's texts, read by name. Its texts did not come with the commit:
    /// the table beside this file (FormUserProductionDividingStrings.Missing.resx) holds the entries read here with
    /// empty values.
    /// </summary>
    internal static class FormUserProductionDividingStrings
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.WorkshopAssistant.Forms.FormUserProductionDividingStrings", typeof(FormUserProductionDividingStrings).Assembly);
                }
                return resourceManager;
            }
        }

        internal static string NameEmployee => ResourceManager.GetString("NameEmployee", CultureInfo.CurrentUICulture);

        internal static string QuantityHourseMinute => ResourceManager.GetString("QuantityHourseMinute", CultureInfo.CurrentUICulture);

        internal static string Abort => ResourceManager.GetString("Abort", CultureInfo.CurrentUICulture);

        internal static string Validation => ResourceManager.GetString("Validation", CultureInfo.CurrentUICulture);
    }
}
