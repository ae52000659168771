namespace GarteVia.Cn.API
{
    /// <summary>
    /// Written from BackendService, which names its service and its log file by Tokens.ServiceName: the name its installer
    /// (BackendServiceInstaller) registers the service under, which the service control manager starts it by.
    /// </summary>
    internal static class Tokens
    {
        public static string ServiceName => "Cydatia CNC Backend";
    }
}
