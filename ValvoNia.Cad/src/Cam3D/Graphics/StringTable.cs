// Written for the string resources that the Cam3D graphics managers read (StringTable.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    /// <summary>
    /// String resources of the Cam3D graphics managers.
    /// </summary>
    internal static class StringTable
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam3D.Graphics.StringTable", typeof(StringTable).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string PlateProfileItemGraphicsManagerExceptions => ResourceManager.GetString("PlateProfileItemGraphicsManagerExceptions", Culture);
    }
}
