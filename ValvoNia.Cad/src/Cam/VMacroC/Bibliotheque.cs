// Written for the library texts that CMacro reads by name (Bibliotheque.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// The library's texts, which the macros of group 4 compare the part's category with.
    /// </summary>
    internal static class Bibliotheque
    {
        internal static class Resource
        {
            private static ResourceManager resourceManager;

            internal static ResourceManager ResourceManager =>
                resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam.VMacroC.Bibliotheque", typeof(Bibliotheque).Assembly);

            internal static CultureInfo Culture { get; set; }

            internal static string Get_String(string name) => ResourceManager.GetString(name, Culture);
        }
    }
}
