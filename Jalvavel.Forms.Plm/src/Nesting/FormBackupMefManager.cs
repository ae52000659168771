/*
 * Runs a dialog that backs up either one MEF job or several, picked by which constructor is used,
 * into archive files in a folder the user chooses. OK validates the folder and file name, locks
 * the inputs and runs a PniJobExporter on a BackgroundWorker, while the UI thread keeps pumping
 * messages and polling for a cancel request. GetPniJobExporterArgs lazily builds one argument set
 * per job, and the worker feeds each one to the exporter in turn. Progress events are passed back
 * onto the form to drive the progress bar. At the end the dialog either closes with OK or, if the
 * exporter reports a cancel, becomes editable again.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using ValvoNia.UI;
    using Jalvavel.Forms.Data;
    using Jalvavel.Pni;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Plm.Pni;
    using Jalvavel.Resources;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using MessageBox = ElnoRa.MessageBox;
    using Log = ValvoNia.UI.Log;
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    public class FormBackupMefManager : FormManager<FormBackupMef>, IMethodInvoker
    {
        /// <summary>
        /// Built once when the manager is created, so every archive written by one dialog shares
        /// the same timestamp and version suffix.
        /// </summary>
        private readonly string defaultBackupName = "MMoEF_" + DateTime.Now.ToString("FORMAT_DATE_TIME") + "_(JJJ v" + Variables.VersionApplication.ToString() + ")";

        /// <summary>
        /// A value above zero selects single-job mode; the dictionary constructor leaves it at -1,
        /// which Load, SetValidateMode and GetPniJobExporterArgs all read as "not a single job".
        /// </summary>
        private int mefId = -1;

        private string mefName;

        private Dictionary<int, string> mefDictNameId;

        private readonly ChampObligatoire obligatoire;

        /// <summary>
        /// Non-null only while DoPniExport is running, because it is created there and set back to
        /// null in its finally block; BtnCancel_Click relies on this to tell "cancel the export"
        /// from "close the dialog".
        /// </summary>
        private System.ComponentModel.BackgroundWorker worker;

        /// <summary>
        /// Has the same lifetime as worker: it is created, wired, unwired and disposed inside
        /// DoPniExport.
        /// </summary>
        private PniJobExporter pniExporter;

        private ManualResetEvent pniResetEvent;

        /// <summary>
        /// Single-job mode: the file name is editable, so both the folder and the file name are
        /// registered as required fields.
        /// </summary>
        public FormBackupMefManager(int mefId, string mefName)
            : base()
        {
            this.mefId = mefId;
            this.mefName = mefName;

            Form.pbAction.Visible = false;

            obligatoire = new ChampObligatoire();
            obligatoire.ErrorProvider = Form.errorProviderForm;
            obligatoire.Add(Form.tbBackupFolder, Form.tbBackupFilename);
        }
        /// <summary>
        /// Multi-job mode: each archive name comes from the dictionary values, so only the folder
        /// is required and the file name box just shows the shared suffix.
        /// </summary>
        public FormBackupMefManager(Dictionary<int, string> dict)
    : base()
        {
            this.mefId = -1;
            this.mefName = string.Empty;
            this.mefDictNameId = dict;

            Form.pbAction.Visible = false;

            obligatoire = new ChampObligatoire();
            obligatoire.ErrorProvider = Form.errorProviderForm;
            obligatoire.Add(Form.tbBackupFolder);
        }

        public override void Close()
        {
            base.Close();
        }
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }
        /// <summary>
        /// Every handler added here must also be removed in UnhandleEvents, or a reopened form
        /// would run handlers twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.tbBackupFilename.KeyPress += TbBackupFilename_KeyPress;
            Form.Load += FormBackupMefManager_Load;
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;

            Form.KeyDown += FormBackupMefManager_KeyDown;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
            Form.tbBackupFilename.KeyPress -= TbBackupFilename_KeyPress;
            Form.Load -= FormBackupMefManager_Load;
            Form.KeyDown -= FormBackupMefManager_KeyDown;
        }

        /// <summary>
        /// Single-job mode prefills the job name plus the default suffix and lets the user edit it;
        /// multi-job mode shows only the suffix and makes the box read-only and disabled.
        /// </summary>
        private void FormBackupMefManager_Load(object sender, EventArgs e)
        {
            if (mefId > 0)
            {
                Form.tbBackupFilename.Text = GetBackupName;
                Form.tbBackupFilename.ReadOnly = false;
                Form.tbBackupFilename.Enabled = true;
            }
            else
            {
                Form.tbBackupFilename.Text = defaultBackupName;
                Form.tbBackupFilename.ReadOnly = true;
                Form.tbBackupFilename.Enabled = false;
            }
        }
        /// <summary>
        /// Escape and Enter act only while the matching button is enabled, so Enter does nothing
        /// during an export (btnOk is disabled) and Escape does nothing once a cancel has been
        /// asked for.
        /// </summary>
        private void FormBackupMefManager_KeyDown(object sender, KeyEventArgs e)
        {
            //Keys.Escape
            if (e.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled is true)
                {
                    Form.btnCancel.RaiseClick();
                    return;
                }
            }
            //Keys.Enter
            if (e.KeyData == Keys.Return)
            {
                if (Form.btnOk.Enabled is true)
                {
                    Form.btnOk.RaiseClick();
                    return;
                }
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            // While an export runs, Cancel asks the worker to stop instead of closing the dialog.
            if (worker != null)
            {
                CancelPniExport();
            }
            else
            {
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // Any failed check reported through the error provider stops here, before any
                // export work starts.
                obligatoire.Verify(true);
                if (Form.errorProviderForm.HasError is true)
                {
                    return;
                }
                //Do not backup in production folder (Prevent Edm Max size of 256 exceeded)
                if (Form.tbBackupFolder.Text.ToUpperInvariant().StartsWith(StringFunctions.AddSlashToDirectory(Param.sBaseFolder).ToUpperInvariant()))
                {
                    Form.errorProviderForm.SetError(Form.tbBackupFolder, Traduction.TradWord("CANNOT_BACKUP_IN_ROOT_DIRECTORY"));
                    return;
                }
                //Backup filename contains invalid char?
                if (Form.tbBackupFilename.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    Form.errorProviderForm.SetError(Form.tbBackupFilename, Traduction.TradWord("BackupNameContainsInvalidCharacters"));
                    return;
                }
                //Add Extension if not present
                if (mefId > 0)
                {
                    // Path.ChangeExtension replaces any existing extension instead of appending
                    // one, so "job" becomes "job.mef" and "job.zip" also becomes "job.mef";
                    // multi-job names are left unchanged.
                    Form.tbBackupFilename.Text = Path.ChangeExtension(Form.tbBackupFilename.Text, ".mef");
                }

                SetValidateMode(false);
                // Lets the disabled controls and the shown progress bar repaint before DoPniExport
                // blocks this click handler in its polling loop.
                Application.DoEvents();
                Form.PnlPrincipal.Cursor = Cursors.WaitCursor;
                DoPniExport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Work arround to lock the control into Background Thread.
        /// Backup failed when user changes folder or file name during backup operation.
        /// </summary>
        private void SetValidateMode(bool mode)
        {
            Form.tbBackupFolder.Enabled = mode;
            // In multi-job mode the file name box stays disabled even when the inputs are unlocked
            // again.
            Form.tbBackupFilename.Enabled = mode && mefId > 0;
            Form.pbAction.Visible = !mode;
            Form.btnOk.Enabled = mode;
        }

        /// <summary>
        /// Builds the single-job argument set; only this path asks for a preview.
        /// </summary>
        private PniJobExporterArgs CreatePniJobExporterArgs()
        {
            return new PniJobExporterArgs()
            {
                MefId = mefId,
                ExportZipFilePath = Path.Combine(Form.tbBackupFolder.Text, Form.tbBackupFilename.Text),
                PartExportFormat = PartExportFormat.CNCPart,
                WithPreview = true,
                MethodInvoker = this
            };
        }
        /// <summary>
        /// The sequence is lazy and is enumerated inside Worker_DoWork, so it reads the text boxes
        /// at export time; that is why SetValidateMode keeps them locked. A non-null dictionary
        /// takes precedence over mefId, and if neither is set the sequence is empty and no export
        /// runs.
        /// </summary>
        private IEnumerable<PniJobExporterArgs> GetPniJobExporterArgs()
        {
            if (mefDictNameId != null)
            {
                foreach (var item in mefDictNameId)
                {
                    yield return new PniJobExporterArgs()
                    {
                        MefId = item.Key,
                        ExportZipFilePath = Path.Combine(Form.tbBackupFolder.Text, StringFunctions.ReplaceInvalidFileChars(item.Value) + defaultBackupName),
                        PartExportFormat = PartExportFormat.CNCPart,
                        WithPreview = false,
                        MethodInvoker = this
                    };
                }
                yield break;
            }
            if (mefId > 0)
            {
                yield return CreatePniJobExporterArgs();
                yield break;
            }
        }
        private void DoPniExport()
        {
            pniExporter = new PniJobExporter();
            pniExporter.ProgressChanged += PniExporter_ProgressChanged;
            pniExporter.Completed += PniExporter_Completed;
            pniExporter.Aborted += PniExporter_Aborted;
            try
            {
                worker = new System.ComponentModel.BackgroundWorker();
                worker.WorkerSupportsCancellation = true;
                worker.DoWork += Worker_DoWork;
                try
                {
                    worker.RunWorkerAsync();
                    // Blocks the caller but keeps the UI responsive by pumping messages every 100
                    // ms; once CancelAsync has set CancellationPending, CancelProcess is called on
                    // every later poll until the worker finishes.
                    while (worker.IsBusy is true)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                        if (worker.CancellationPending is true)
                        {
                            pniExporter.CancelProcess();
                        }
                    }
                }
                finally
                {
                    worker.Dispose();
                    worker = null;
                }
            }
            finally
            {
                // Handlers are always detached, even if the export threw, so the disposed exporter
                // keeps no reference to this manager.
                pniExporter.ProgressChanged -= PniExporter_ProgressChanged;
                pniExporter.Completed -= PniExporter_Completed;
                pniExporter.Aborted -= PniExporter_Aborted;
                // When the exporter reports a cancel, the dialog stays open: Cancel is re-enabled,
                // the cursor is reset and the inputs are unlocked. In every other case the dialog
                // closes with OK.
                if (pniExporter.Cancel is true)
                {
                    Form.btnCancel.Enabled = true;
                    Form.PnlPrincipal.Cursor = null;
                    SetValidateMode(true);
                }
                else
                {
                    Form.DialogResult = DialogResult.OK;
                }
                pniExporter.Dispose();
                pniExporter = null;
            }
        }
        private void CancelPniExport()
        {
            if (worker != null)
            {
                worker.CancelAsync();
                // Disabling Cancel stops repeated requests and, through KeyDown, also stops Escape
                // until DoPniExport re-enables the button.
                Form.btnCancel.Enabled = false;
            }
        }

        /// <summary>
        /// An aborted export is shown to the user and then turned into a cancel, so DoPniExport's
        /// cleanup puts the form back into edit mode when the exporter reports the cancel.
        /// </summary>
        private void PniExporter_Aborted(object sender, AbortedEventArgs e)
        {
            MessageBox.Show(e.Exception);
            CancelPniExport();
        }
        private void PniExporter_Completed(object sender, CompletedEventArgs e)
        {
            if (pniResetEvent != null)
            {
                pniResetEvent.Set();
            }
        }
        private void PniExporter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The exporter runs inside Worker_DoWork on the background thread, so the updates are
            // marshalled onto the form's thread. The last non-blank status is kept in Tag, so a
            // status "Export" at 40 shows "Export (40%)", a later blank status at 55 shows "Export
            // (55%)", and with no status ever given it shows "55%".
            Form.Invoke(new System.Action(() =>
            {
                if (string.IsNullOrWhiteSpace(e.StatusText) is false)
                {
                    Form.pbAction.Tag = e.StatusText;
                }
                if (Form.pbAction.Tag is not null)
                {
                    Form.pbAction.Text = Form.pbAction.Tag + string.Format(" ({0}%)", e.Percent);
                }
                else
                {
                    Form.pbAction.Text = string.Format("{0}%", e.Percent);
                }

                Form.pbAction.Value = e.Percent;
            }));
        }

        /// <summary>
        /// Prevent filename from containing invalid chars
        /// </summary>
        private void TbBackupFilename_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is exempt because control characters are among the invalid file name
            // characters, and swallowing it would stop deletion; marking any other invalid key as
            // handled drops it before it reaches the box.
            if ((new char[] { '\b' }).Contains(e.KeyChar) is false)
            {
                e.Handled = Path.GetInvalidFileNameChars().Contains(e.KeyChar);
            }
        }

        private string GetBackupName
        {
            get
            {
                return mefName + defaultBackupName;
            }
        }

        /// <summary>
        /// This manager is passed as MethodInvoker in every argument set; the call is forwarded to
        /// the form's InvokeMethod.
        /// </summary>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            Form.InvokeMethod(methodInvoker);
        }
        /// <summary>
        /// Jobs are exported one after another on the worker thread, in dictionary enumeration
        /// order in multi-job mode.
        /// </summary>
        private void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            foreach (var item in GetPniJobExporterArgs())
            {
                pniExporter.Run(item);
            }
        }
    }
}
