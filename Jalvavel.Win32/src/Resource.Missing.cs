using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Jalvavel.Win32
{
    /// <summary>
    /// The icon table "Resource" that ApplicationContext reads (the hidden form's icon and the tray icon); its designer
    /// class did not come with the commit: the accessors a resource designer writes. Resource.resx holds the two icons
    /// as the blank placeholder.
    /// </summary>
    internal static class Resource
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Win32.Resource", typeof(Resource).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon Null => (Icon)ResourceManager.GetObject("Null", Culture);

        internal static Icon applications_service_formulaires => (Icon)ResourceManager.GetObject("applications_service_formulaires", Culture);
    }
}
