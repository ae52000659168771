/*
 * Supplies the installation settings for the maintenance plan service.
 */
using System.ComponentModel;
using TeldaRia;
using ValvoNia.Base;

namespace Jalvavel.MaintenancePlan
{
    /// <summary>
    /// Installation tools such as installutil find and run this class because of this attribute.
    /// </summary>
    [RunInstaller(true)]
    public class MaintenancePlanServiceInstaller :  BaseServiceInstallerContainer
    {
        #region constructor
        public MaintenancePlanServiceInstaller()
        {
            // Fills in the description, display name and service name of TeldaRiaInstaller from
            // resource strings when the installer is built.
            this.InitializeInstaller();
        }
        #endregion constructor

        #region Private Methods
        private void InitializeInstaller()
        {
            TeldaRiaInstaller.Description = ResourceLoader.Lookup(39244);
            TeldaRiaInstaller.DisplayName = ResourceLoader.Lookup(38916);
            TeldaRiaInstaller.ServiceName = ResourceLoader.Lookup(39004);
        }
        #endregion Private Methods

    }
}
