using System.Globalization;
using System.Resources;

namespace ValvoNia.Cn.Enum
{
    /// <summary>
    /// The texts of this assembly that ValvoNia.Services.Cad's ComputeScribingProcess reads (its display text). The text did
    /// not come with the commit: Intl.resx holds the entry with an empty value.
    /// </summary>
    public static class Intl
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ValvoNia.Cn.Enum.Intl", typeof(Intl).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string AutomaticMarking => ResourceManager.GetString("AutomaticMarking", Culture);
    }
}
