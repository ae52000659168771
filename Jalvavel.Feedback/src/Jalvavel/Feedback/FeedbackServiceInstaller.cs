/*
 * Sets the installed service's description, display name and service name all to
 * Jalvavel.FeedbackService; RunInstaller exposes it to installation tools.
 */
using TeldaRia;
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace Jalvavel.Feedback
{
    [RunInstaller(true)]
    public class FeedbackServiceInstaller : BaseServiceInstallerContainer
    {
        public FeedbackServiceInstaller()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            TeldaRiaInstaller.Description = "Jalvavel.FeedbackService";
            TeldaRiaInstaller.DisplayName = "Jalvavel.FeedbackService";
            TeldaRiaInstaller.ServiceName = "Jalvavel.FeedbackService";
        }
    }
}
