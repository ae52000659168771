namespace Jalvavel.SqlServerInstall.OSVersionInfo
{
    /// <summary>
    /// Product type as Windows reports it (VER_NT_WORKSTATION = 1, VER_NT_DOMAIN_CONTROLLER = 2,
    /// VER_NT_SERVER = 3); Unknown on any other system.
    /// </summary>
    public enum OSProductType
    {
        Unknown = 0,
        Workstation = 1,
        DomainController = 2,
        Server = 3
    }
}
