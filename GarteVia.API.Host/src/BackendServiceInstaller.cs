/*
 * Sets the description, display name and service name that the installer registers for the backend
 * Windows service.
 */
using System.ComponentModel;
using System.ServiceProcess;
using TeldaRia;

namespace GarteVia.API
{

    [RunInstaller(true)]
    public class BackendServiceInstaller : BaseServiceInstallerContainer
    {
        public BackendServiceInstaller()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            // 
            // TeldaRiaInstaller
            //
            TeldaRiaInstaller.Description = "Backend that serves the database to other applications securely for the TelreBex fleet management";
            TeldaRiaInstaller.DisplayName = "Backend Service";
            TeldaRiaInstaller.ServiceName = "BradaRia.GenieBackendServer";
        }
    }
}
