using ObvaTec.Helpers;

namespace GarteVia.Service
{
    public static partial class Program
    {
        /// <summary>
        /// Installs the application as a Windows Service.
        /// </summary>
        private static void InstallService()
        {
            try
            {
                _nLog?.Info("Installing service...");
                ServiceHelper.InstallService(System.Environment.ProcessPath!, ProgramName, [], ObvaTec.Enums.ServiceAccount.NetworkService, ServiceDescription);
            }
            catch (Exception e)
            {
                _nLog?.Error(e, "Failed to install service");
                throw new InvalidOperationException("Failed to install service", e);
            }
        }
    }
}
