/*
 * Installer hook that sets the inherited service installer's name, display name and description
 * for this backend service.
 */
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace GarteVia.Cn.API
{
	[RunInstaller(true)]
	public class BackendServiceInstaller : TeldaRia.BaseServiceInstallerContainer
	{
		public BackendServiceInstaller()
		{
			InitializeComponent();
		}

        private void InitializeComponent()
        {
            this.TeldaRiaInstaller.Description = "Service to host API requests for cn as a back end.";
            this.TeldaRiaInstaller.ServiceName = "Cydatia CNC Backend";
            this.TeldaRiaInstaller.DisplayName = "Cydatia CNC Backend";
        }
	}
}
