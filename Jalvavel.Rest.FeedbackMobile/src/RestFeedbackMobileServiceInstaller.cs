/*
 * Installer run by the install tool: it names and describes the Windows service, then after
 * installation reserves the HTTP URL for the NetworkService account on the configured port.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Jalvavel.Rest.FeedbackMobile
{
    using TeldaRia;

    [RunInstaller(true)]
    public class RestFeedbackMobileServiceInstaller : BaseServiceInstallerContainer
    {
        public RestFeedbackMobileServiceInstaller()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.TeldaRiaInstaller.Description = "RestAPI Service for Jalvavel App";
            this.TeldaRiaInstaller.AfterInstall += new InstallEventHandler(TeldaRiaInstaller_AfterInstall);
            this.TeldaRiaInstaller.ServiceName = "SpFeedbackMobileRestAPIService";
            this.TeldaRiaInstaller.DisplayName = "SpFeedbackMobileRestAPIService";
        }

        private void TeldaRiaInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            try
            {
                Console.WriteLine("Install Jalvavel.Rest.FeedbackMobileService");                
                System.Console.WriteLine("Firewall permissions added");
                ValvoNia.Base.Tools.HttpACLHelper.EnsureReservation(ServiceAccount.NetworkService, portNumber);
            }
            catch (Exception ex)
            {                
                Console.WriteLine(ex.Message);
            }
        }
    }
}
