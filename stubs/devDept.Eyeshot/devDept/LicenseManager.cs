// Stand-in for the devDept Eyeshot library (devDept.LicenseManager), which no registry serves.
namespace devDept
{
    /// <summary>The Eyeshot licence check. A stand-in licence server: it always refuses the key.</summary>
    public static class LicenseManager
    {
        public static string Organization { get; private set; }

        public static string Username { get; private set; }

        public static string Build { get; private set; }

        public static string Copyright { get; private set; }

        public static string ErrorMessage { get; private set; }

        public static void Unlock(string key)
        {
            Organization = null;
            Username = null;
            Build = null;
            Copyright = null;
            ErrorMessage = "The licence key was refused: no Eyeshot licence server is present.";
        }
    }
}
