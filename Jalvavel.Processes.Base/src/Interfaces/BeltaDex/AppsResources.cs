using System.Globalization;
using System.Resources;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    /// <summary>
    /// The process texts that the BeltaDex process reads from AppsResources (its name and title, the cancelled and error
    /// texts). They did not come with the commit: AppsResources.resx holds them empty.
    /// </summary>
    internal static class AppsResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Processes.Base.Interfaces.BeltaDex.AppsResources", typeof(AppsResources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string BeltaDexName => ResourceManager.GetString("BeltaDexName", Culture);

        internal static string BeltaDexTitle => ResourceManager.GetString("BeltaDexTitle", Culture);

        internal static string Cancelled => ResourceManager.GetString("Cancelled", Culture);

        internal static string ProcessError => ResourceManager.GetString("ProcessError", Culture);
    }
}
