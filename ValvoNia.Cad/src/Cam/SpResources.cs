// Written for the messages that FlatStdConverter reads (SpResources.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Messages of the flat-bar converter, read by key.
    /// </summary>
    internal static class SpResources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam.SpResources", typeof(SpResources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string GetString(string name) => ResourceManager.GetString(name, Culture);
    }
}
