using System.Diagnostics;

namespace GarteVia.API.Helper
{
    /// <summary>
    /// The API's version that BackendApiController writes with a critical failure; no piece of this version holds it.
    /// It is the file version of this assembly, the one the version route (VersionController) answers.
    /// </summary>
    public static class AppVersion
    {
        public static string ApiApplicationVersion => FileVersionInfo.GetVersionInfo(typeof(AppVersion).Assembly.Location).FileVersion;
    }
}
