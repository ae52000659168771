// Written for the category names that CMacro reads (DataNames.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Category names that the web macros of group 2 compare the part's category with.
    /// </summary>
    internal static class DataNames
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam.VMacroC.DataNames", typeof(DataNames).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string Bord => ResourceManager.GetString("Bord", Culture);

        internal static string Frame => ResourceManager.GetString("Frame", Culture);
    }
}
