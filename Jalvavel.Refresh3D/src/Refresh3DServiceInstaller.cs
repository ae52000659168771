using System.ComponentModel;



using System.ServiceModel;

using System.Configuration.Install;
using TeldaRia;



namespace Jalvavel.Refresh3D
{
    /// <summary>
    /// RunInstaller(true) lets installation tools find and run this installer when the assembly is
    /// installed.
    /// </summary>
    [RunInstaller(true)]
    /// <summary>
    /// Represents the Refresh3D service installer
    /// </summary>
    public class Refresh3DServiceInstaller : BaseServiceInstallerContainer
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="Refresh3DServiceInstaller"/> class.
        /// </summary>
        public Refresh3DServiceInstaller()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// The installer's service name comes from the same resource as the program's ServiceName,
        /// so registration and runtime use the same name.
        /// </summary>
        private void InitializeComponent()
        {
            TeldaRiaInstaller.DisplayName = Properties.Resources.ServiceInstallerDisplayName;
            TeldaRiaInstaller.ServiceName = Properties.Resources.ServiceName;
            TeldaRiaInstaller.Description = Properties.Resources.ServiceInstallerDescription;
        }

        #endregion
    }


}
