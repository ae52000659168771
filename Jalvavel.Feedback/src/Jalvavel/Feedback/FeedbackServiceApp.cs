/*
 * Hosts FeedbackService through BaseServiceApp, typed with its contract and parameter classes, and
 * names the Windows service with the same string as FeedbackService.ServiceName; Dispose releases
 * the designer container before the base cleanup.
 */
using ValvoNia.Base;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using System.ComponentModel;
using ValvoNia.Base.Tools;
using System.ServiceProcess;

namespace Jalvavel.Feedback
{
    public class FeedbackServiceApp : BaseServiceApp<FeedbackService, SolveVanFeedbackService, FeedbackServiceParams>
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Defaults to port 8001 with an empty ip, which the base constructor receives in port, ip
        /// order.
        /// </summary>
        public FeedbackServiceApp(string ip = "", int port = 8001) : base(port, ip)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code générer par le concepteur de composant



        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ServiceName = "Jalvavel.FeedbackService";
        }

        #endregion
    }
}
