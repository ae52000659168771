using System.Globalization;
using System.Resources;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    /// <summary>
    /// The texts that this namespace's Resources held for the BeltaDex options and process (the inboard part codes, the
    /// process start and end texts). They did not come with the commit: Resources.resx holds them empty.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Processes.Base.Interfaces.BeltaDex.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string PartLeft => ResourceManager.GetString("PartLeft", Culture);

        internal static string PartRight => ResourceManager.GetString("PartRight", Culture);

        internal static string InitProcess => ResourceManager.GetString("InitProcess", Culture);

        internal static string ProcessCompleted => ResourceManager.GetString("ProcessCompleted", Culture);
    }
}
