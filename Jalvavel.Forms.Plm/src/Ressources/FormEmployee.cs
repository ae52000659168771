// The string class Ressources.FormEmployee that the employee screen's designer reads its texts through; it is in no
// part. Its texts did not come with the commit: the table beside this file (FormEmployee.resx) holds the entries
// read here with empty values.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ressources
{
    internal static class FormEmployee
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ressources.FormEmployee", typeof(FormEmployee).Assembly);
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string tiWorkstation => ResourceManager.GetString(nameof(tiWorkstation), Culture);

        internal static string chbOperationsText => ResourceManager.GetString(nameof(chbOperationsText), Culture);

        internal static string chbFeedbackText => ResourceManager.GetString(nameof(chbFeedbackText), Culture);

        internal static string elementStyle2Name => ResourceManager.GetString(nameof(elementStyle2Name), Culture);
    }
}
