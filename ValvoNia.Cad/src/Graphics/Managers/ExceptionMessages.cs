// Written for the string resources that the graphics managers read (ExceptionMessages.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Texts put into the errors of entities that could not be created.
    /// </summary>
    internal static class ExceptionMessages
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Graphics.Managers.ExceptionMessages", typeof(ExceptionMessages).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string CreationOfBrepEntityFailed => ResourceManager.GetString("CreationOfBrepEntityFailed", Culture);

        internal static string CreationOfPlanarEntityFailed => ResourceManager.GetString("CreationOfPlanarEntityFailed", Culture);
    }
}
