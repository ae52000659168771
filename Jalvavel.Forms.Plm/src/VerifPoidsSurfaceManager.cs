/*
 * Runs a check process for the current company on a background worker while this dialog is shown,
 * then lets the user accept the result or cancel. On load the worker starts and calls the
 * process's Run on its own thread. The process's progress events are relayed through the worker to
 * the UI thread, where they drive the progress bar. Cancel, or Escape while Cancel is enabled,
 * flags both the process and the worker. On completion the dialog either closes as cancelled or
 * enables OK.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes;
using ValvoNia.UI;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using System.Threading;
using System.ComponentModel;
using ElnoRa.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Core = ValvoNia;
using Thread = System.Threading.Thread;

namespace Jalvavel.Forms.Plm
{
    public class VerifPoidsSurfaceManager : FormManager<VerifPoidsSurface>
    {
        /// <summary>
        /// Created once in the constructor and shared between threads: Run executes on the worker
        /// thread, while CancelProcess and the Cancel flag are used from the UI thread.
        /// </summary>
        private CheckWeightAreaProcess verif = null;
        public VerifPoidsSurfaceManager()
            : base()
        {
            this.verif = new CheckWeightAreaProcess();
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Core.Base.Traduction.TradWord("Vérification poids des surfaces 2D");
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents, which works because
        /// delegates for the same method on the same instance compare equal; any new handler needs
        /// a removal there too.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.Load += new System.EventHandler(this.OnLoad);
            this.Form.KeyDown += new KeyEventHandler(FormManager_KeyDown);
            this.Form.btnOK.Click += new System.EventHandler(this.OnOK);
            this.verif.ProgressChanged += new Jalvavel.Processes.ProgressChangedEventHandler(verif_ProgressChanged);
            this.Form.bgwAffectation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HandleBgwAffectation_DoWork);
            this.Form.bgwAffectation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HandleBgwAffectation_RunWorkerCompleted);
            this.Form.bgwAffectation.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.HandleBgwAffectation_ProgressChanged);
            this.Form.btnCancel.Click += new System.EventHandler(this.HandleBtnCancel_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.Load -= new System.EventHandler(this.OnLoad);
            this.Form.KeyDown -= new KeyEventHandler(FormManager_KeyDown);
            this.Form.btnOK.Click -= new System.EventHandler(this.OnOK);
            this.verif.ProgressChanged -= new Jalvavel.Processes.ProgressChangedEventHandler(verif_ProgressChanged);
            this.Form.bgwAffectation.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.HandleBgwAffectation_DoWork);
            this.Form.bgwAffectation.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.HandleBgwAffectation_RunWorkerCompleted);
            this.Form.bgwAffectation.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(this.HandleBgwAffectation_ProgressChanged);
            this.Form.btnCancel.Click -= new System.EventHandler(this.HandleBtnCancel_Click);
        }
        /// <summary>
        /// Raised from inside Run on the worker thread, so this passes the percent and status text
        /// to ReportProgress, which raises the worker's ProgressChanged on the UI thread.
        /// </summary>
        void verif_ProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs args)
        {
            this.Form.bgwAffectation.ReportProgress(args.Percent, args.StatusText);
        }

        /// <summary>
        /// ReportProgress only works because WorkerReportsProgress is set before the worker starts.
        /// The progress bar is set up after RunWorkerAsync, but that is early enough: progress
        /// events are posted to the UI thread and run only after this handler returns.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            this.Form.btnOK.Enabled = false;
            this.Form.bgwAffectation.WorkerReportsProgress = true;
            this.Form.bgwAffectation.RunWorkerAsync();
            this.Form.pgbAffectation.Minimum = 0;
            this.Form.pgbAffectation.Maximum = 100;
            this.Form.pgbAffectation.TextVisible = true;
            this.Form.pgbAffectation.Value = 0;
            this.Form.btnCancel.Enabled = true;

        }

        /// <summary>
        /// KeyData must match exactly, so a key pressed with a modifier does nothing. Each key only
        /// acts while its button is enabled, so Return is ignored during the run and Escape is
        /// ignored afterwards.
        /// </summary>
        private void FormManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                if (this.Form.btnCancel.Enabled)
                {
                    this.Form.btnCancel.RaiseClick();
                }
            }
            else if (e.KeyData == Keys.Return)
            {
                if (this.Form.btnOK.Enabled)
                {
                    this.Form.btnOK.RaiseClick();
                }
            }
        }

        /// <summary>
        /// The completion handler reads the process's Cancel flag rather than the worker's
        /// cancellation state, so CancelProcess is what decides the dialog's outcome.
        /// </summary>
        private void HandleBtnCancel_Click(object sender, System.EventArgs e)
        {
            this.verif.CancelProcess();
            this.Form.bgwAffectation.CancelAsync();
        }

        private void OnOK(object sender, System.EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Runs on the worker thread. A failed thread registration is ignored, and an exception
        /// from Run is shown in a message box rather than reaching the completion handler's Error.
        /// </summary>
        private void HandleBgwAffectation_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // add thread
                ValvoNia.Base.Threading.ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Background);
            }
            catch { }

            try
            {
                // execute process
                this.verif.Run(Core.Base.CurrentCompany.ID);
            }
            catch (System.Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }

            ValvoNia.Base.Threading.ThreadPool.RemoveThread(Thread.CurrentThread);
        }

        /// <summary>
        /// Back on the UI thread. Setting DialogResult closes the modal dialog as cancelled.
        /// Otherwise, even after Run has failed, OK is enabled and Cancel disabled.
        /// </summary>
        private void HandleBgwAffectation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.verif.Cancel)
            {
                this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            this.Form.btnOK.Enabled = true;
            this.Form.btnCancel.Enabled = false;
        }

        /// <summary>
        /// UserState is the status text passed by verif_ProgressChanged.
        /// </summary>
        private void HandleBgwAffectation_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.Form.pgbAffectation.Value = e.ProgressPercentage;
            this.Form.pgbAffectation.Text = e.UserState.ToString();
        }
    }
}
