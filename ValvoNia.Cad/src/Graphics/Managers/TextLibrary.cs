// Written for the string resources that the graphics managers read (TextLibrary.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Warning texts of the plate graphics manager.
    /// </summary>
    internal static class TextLibrary
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Graphics.Managers.TextLibrary", typeof(TextLibrary).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string W3020_Settings => ResourceManager.GetString("W3020_Settings", Culture);
    }
}
