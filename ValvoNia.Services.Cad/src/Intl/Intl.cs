using System.Globalization;
using System.Resources;

namespace ValvoNia.Services.Cad.Intl
{
    /// <summary>
    /// The texts of this assembly that ComputeScribingProcess reads (its name, log and error texts). The texts did not come
    /// with the commit: Intl.resx holds each entry with an empty value.
    /// </summary>
    internal static class Intl
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ValvoNia.Services.Cad.Intl.Intl", typeof(Intl).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Assembly => ResourceManager.GetString("Assembly", Culture);

        internal static string ComputeScribingProcess => ResourceManager.GetString("ComputeScribingProcess", Culture);

        internal static string ComputeScribingProcess2 => ResourceManager.GetString("ComputeScribingProcess2", Culture);

        internal static string FailedExecut => ResourceManager.GetString("FailedExecut", Culture);

        internal static string Process => ResourceManager.GetString("Process", Culture);

        internal static string StartProcess => ResourceManager.GetString("StartProcess", Culture);
    }
}
