namespace Jalvavel.SqlServerInstall.Resources
{
    /// <summary>
    /// Texts of the wizard, read from Strings.resx.
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.SqlServerInstall.Resources.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string DomainController => ResourceManager.GetString("DomainController", Culture);
        internal static string ThisMachineCanNotBeDomainController => ResourceManager.GetString("ThisMachineCanNotBeDomainController", Culture);
        internal static string Installed => ResourceManager.GetString("Installed", Culture);
        internal static string NotInstalled => ResourceManager.GetString("NotInstalled", Culture);
        internal static string SP => ResourceManager.GetString("SP", Culture);
        internal static string X86IsNotSupported => ResourceManager.GetString("X86IsNotSupported", Culture);
        internal static string SqlServerDownloaderMessage => ResourceManager.GetString("SqlServerDownloaderMessage", Culture);
    }
}
