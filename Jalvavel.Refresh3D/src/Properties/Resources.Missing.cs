namespace Jalvavel.Refresh3D.Properties
{
    /// <summary>
    /// The texts the service program and its installer read; the resource that holds them did not come with the
    /// commit. The service name is the one Refresh3DServiceApp gives its service (InitializeComponent), which the
    /// installer registers under the same resource; the installer's display name and description each their name in
    /// words (chosen).
    /// </summary>
    internal static class Resources
    {
        internal static string ServiceName => "Jalvavel.Refresh3D";
        internal static string ServiceInstallerDisplayName => "Jalvavel 3D refresh";
        internal static string ServiceInstallerDescription => "Refreshes the 3D models of the PLM's parts";
    }
}
