using System;

namespace Jalvavel.Refresh3D.Properties
{
    /// <summary>
    /// The texts the service program and its installer read; the resource that holds them did not come with the
    /// commit. The service name is the one Refresh3DServiceApp gives its service (InitializeComponent), which the
    /// installer registers under the same resource; the installer's display name and description throw.
    /// </summary>
    internal static class Resources
    {
        internal static string ServiceName => "Jalvavel.Refresh3D";
        internal static string ServiceInstallerDisplayName => throw new NotSupportedException("Resources.ServiceInstallerDisplayName: the text did not come with the commit");
        internal static string ServiceInstallerDescription => throw new NotSupportedException("Resources.ServiceInstallerDescription: the text did not come with the commit");
    }
}
