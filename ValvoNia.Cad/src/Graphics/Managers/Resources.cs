// Written for the string resources that the graphics managers read (Resources.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Texts of the argument errors of the part graphics managers.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Graphics.Managers.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string InvalidParameter => ResourceManager.GetString("InvalidParameter", Culture);

        internal static string InvalidProfileItem => ResourceManager.GetString("InvalidProfileItem", Culture);

        internal static string InvalidProfile => ResourceManager.GetString("InvalidProfile", Culture);

        internal static string InvalidModel => ResourceManager.GetString("InvalidModel", Culture);
    }
}
