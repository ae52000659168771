namespace System.ServiceProcess
{
    /// <summary>
    /// The name a service installer registers when the service's own installer gives none.
    /// </summary>
    internal static class DeviceHelper
    {
        internal const string serviceName = "Spectum Service";
    }
}
