using System.Globalization;
using System.Resources;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// The export's message texts (Export.Run's error box). They did not come with the commit: Wording.resx holds them empty.
    /// </summary>
    internal static class Wording
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Interfaces.Bravedex.ExportDivalto.Wording", typeof(Wording).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ExportTitle => ResourceManager.GetString("ExportTitle", Culture);

        internal static string ErrorTitleInformation => ResourceManager.GetString("ErrorTitleInformation", Culture);
    }
}
