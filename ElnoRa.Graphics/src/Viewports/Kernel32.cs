using System.IO;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Paths of the system's folders (ViewportEyeshot.ProceedAddCurrentRadialDimensioningPoint takes its label font from the application data). No part holds
    /// this class; its one member is written after its name.
    /// </summary>
    internal static class Kernel32
    {
        /// <summary>The path of the named folder in the user's application-data folder.</summary>
        internal static string GetFolderPathFromAppDataFolder(string folderName)
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), folderName);
        }
    }
}
