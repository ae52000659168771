// Written for the messages that CMacro reads by key (Nm.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Message texts by key, which the flange macros of group 3 compare the part's category with.
    /// </summary>
    internal static class Nm
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam.VMacroC.Nm", typeof(Nm).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string JMSGM(string key) => ResourceManager.GetString(key, Culture);
    }
}
