// Written for the string resources that the graphics managers read (Messages.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Message texts of the beam graphics manager.
    /// </summary>
    internal static class Messages
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Graphics.Managers.Messages", typeof(Messages).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string l1325 => ResourceManager.GetString("l1325", Culture);

        internal static string l1331 => ResourceManager.GetString("l1331", Culture);

        internal static string l1333 => ResourceManager.GetString("l1333", Culture);
    }
}
