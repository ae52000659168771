using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Jalvavel.Edition.Properties
{
    /// <summary>
    /// The icons of this assembly's Properties.Resources that the parameter prompts read. The images did not come
    /// with the commit: Resources.resx points both at one blank placeholder icon.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Edition.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon blankIcon => (Icon)ResourceManager.GetObject("blankIcon", Culture);

        internal static Icon errorProviderIcon => (Icon)ResourceManager.GetObject("errorProviderIcon", Culture);
    }
}
