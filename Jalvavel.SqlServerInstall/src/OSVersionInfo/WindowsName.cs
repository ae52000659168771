namespace Jalvavel.SqlServerInstall.OSVersionInfo
{
    /// <summary>
    /// Windows releases that the edition checks compare against; Unknown is any other system.
    /// </summary>
    public enum WindowsName
    {
        Unknown,
        Windows2000,
        WindowsXP,
        WindowsServer2003,
        WindowsVista,
        WindowsServer2008,
        Windows7,
        WindowsServer2008R2,
        Windows8,
        WindowsServer2012,
        Windows81,
        WindowsServer2012R2,
        Windows10,
        WindowsServer10
    }
}
