// Written for the header names that AngleConverter reads (CamLanguageFile.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Names of the CAM header entries that AngleConverter writes.
    /// </summary>
    internal static class CamLanguageFile
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam.CamLanguageFile", typeof(CamLanguageFile).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string strCat => ResourceManager.GetString("strCat", Culture);

        internal static string strProfil => ResourceManager.GetString("strProfil", Culture);

        internal static string strWeb => ResourceManager.GetString("strWeb", Culture);
    }
}
