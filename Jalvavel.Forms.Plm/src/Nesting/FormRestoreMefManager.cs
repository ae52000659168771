/*
 * Runs an import of a user-chosen zip file from a dialog and keeps the dialog responsive while it
 * runs. When OK is clicked and the required zip path passes validation, Run starts a waiting task
 * that launches a PniJobImporter task. The importer's events drive the progress bar and let the
 * waiting task stop early. A continuation on the UI thread then cleans up and either closes the
 * dialog with OK or re-enables it. The token source, the reset event and the importer are shared
 * by the handlers, and a non-null token source marks a run in progress.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Jalvavel.Forms.Base;
    using Jalvavel.Forms.Data;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Plm.Pni;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MessageBox = ElnoRa.MessageBox;
    using Log = ValvoNia.UI.Log;
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    public class FormRestoreMefManager : FormManager<FormRestoreMef>
    {
        /// <summary>
        /// The progress bar stays hidden until a run starts. The zip path is the only required
        /// field, and its errors are shown through the form's error provider.
        /// </summary>
        public FormRestoreMefManager()
        {
            this.Form.pbAction.Visible = false;
            this.champsObligatoires = new ChampObligatoire();
            this.champsObligatoires.ErrorProvider = this.Form.errorProviderForm;
            this.champsObligatoires.Add(this.Form.ptbZipFile);
        }

        /// <summary>
        /// Translates the window title and the path box's directory error message.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
            this.Form.ptbZipFile.DirectoryErrorString = Traduction.TradWord(this.Form.ptbZipFile.DirectoryErrorString);
        }

        /// <summary>
        /// Keys act only on enabled buttons. During a run OK is disabled, so Return does nothing,
        /// while Escape still reaches Cancel and stops the import.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyData == Keys.Escape) && this.Form.btnCancel.Enabled)
            {
                this.Form.btnCancel.RaiseClick();
            }
            if ((e.KeyData == Keys.Return) && this.Form.btnOk.Enabled)
            {
                this.Form.btnOk.RaiseClick();
            }
        }

        /// <summary>
        /// While an import is running the button cancels it instead of closing the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);
            if (this.taskCancellationTokenSource != null)
            {
                this.Cancel();
            }
            else
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);

            try
            {
                // Verify flags empty required fields on the error provider, and the HasError check
                // stops the run.
                this.champsObligatoires.Verify(true);
                if (this.Form.errorProviderForm.HasError)
                {
                    return;
                }

                this.EnableControl(false);
                this.Form.PnlPrincipal.Cursor = Cursors.WaitCursor;
                // Lets the disabled controls and the wait cursor repaint before the tasks start.
                Application.DoEvents();
                this.Run();
            }
            catch (Exception ex)
            {
                // Only errors raised while starting the run are caught here. Errors from the
                // import itself are shown by the continuation in Run.
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Must be called on the UI thread, because the final continuation is bound to the
        /// synchronization context current at this call.
        /// </summary>
        private void Run()
        {
            // A new token source and event are made for each run, and the continuation disposes
            // them at the end.
            this.taskCancellationTokenSource = new CancellationTokenSource();
            this.signalInvokeRunPniImport = new ManualResetEvent(false);
            // Created unstarted. The waiting task starts it so that the wait can begin right away.
            var taskRunPniImport = new Task(() =>
            {
                this.objectToExecute = new PniJobImporter();
                this.objectToExecute.ProgressChanged += this.ProgressChanged;
                this.objectToExecute.Completed += this.Completed;
                this.objectToExecute.Aborted += this.Aborted;
                PniJobImporterResult result = null;
                result = this.objectToExecute.Run(this.GetParameters());
                if (result != null)
                {
                    if (result.ImportInfos != null)
                    {
                        // If the importer returns null or no import infos, CreatedMefIds keeps its
                        // previous value.
                        this.CreatedMefIds = result.ImportInfos.GetAllMefIds();
                    }
                }
            });

            // The token passed here only stops the task from starting if it is already cancelled.
            // Once the task is running, cancellation is noticed only after the wait returns.
            var taskWaitPniImport = new Task(() =>
            {
                taskRunPniImport.Start();
                int timeoutExecution = 1;
                if (Variables.IsModeDebugTech)
                {
                    timeoutExecution = 10;
                }

                // The wait ends when Completed or Cancel sets the event, when the import task ends,
                // or after 1 minute (10 minutes in debug mode). A timeout is not treated as a
                // failure here: the continuation still runs, and it closes with OK unless the
                // importer reports Cancel.
                int signaled = WaitHandle.WaitAny(new WaitHandle[] { this.signalInvokeRunPniImport, ((IAsyncResult)taskRunPniImport).AsyncWaitHandle }, TimeSpan.FromMinutes(timeoutExecution));

                if (this.taskCancellationTokenSource != null)
                {
                    this.taskCancellationTokenSource.Token.ThrowIfCancellationRequested();
                }

                if (signaled != WaitHandle.WaitTimeout)
                {
                    // Completed may be raised before Run returns, so the result is awaited here;
                    // an exception thrown by Run faults this task.
                    taskRunPniImport.Wait(TimeSpan.FromMinutes(timeoutExecution));
                }
            }, this.taskCancellationTokenSource.Token);

            // Runs on the default scheduler. If the waiting task was cancelled, because the token
            // was cancelled before it started or because ThrowIfCancellationRequested threw with
            // that same token, it asks the importer to stop.
            taskWaitPniImport.ContinueWith(t =>
            {
                if (t.IsCanceled && this.objectToExecute != null)
                {
                    this.objectToExecute.CancelProcess();
                }
            }).ContinueWith(t =>
            {
                // The fields are nulled so that Cancel, Completed and btnCancel_Click see that no
                // run is active.
                this.taskCancellationTokenSource.Dispose();
                this.taskCancellationTokenSource = null;
                this.signalInvokeRunPniImport.Dispose();
                this.signalInvokeRunPniImport = null;
                if (taskWaitPniImport.IsFaulted)
                {
                    MessageBox.Show(taskWaitPniImport.Exception.GetBaseException());
                }

                if (this.objectToExecute != null)
                {
                    this.objectToExecute.ProgressChanged -= this.ProgressChanged;
                    this.objectToExecute.Completed -= this.Completed;
                    this.objectToExecute.Aborted -= this.Aborted;
                    // After a cancellation or an import error the dialog stays open with its
                    // controls re-enabled so the user can retry. Any other outcome closes the
                    // dialog and returns OK.
                    if (this.objectToExecute.Cancel || taskWaitPniImport.IsFaulted)
                    {
                        this.Form.btnCancel.Enabled = true;
                        this.Form.PnlPrincipal.Cursor = null;
                        this.EnableControl(true);
                        Application.DoEvents();
                    }
                    else
                    {
                        this.Form.DialogResult = DialogResult.OK;
                    }
                }

                // Cleared so that a later run starts with a new importer.
                this.objectToExecute = null;
            }, TaskScheduler.FromCurrentSynchronizationContext());
            taskWaitPniImport.Start();
        }

        private void Cancel()
        {
            // Does nothing when no run is active.
            if (this.taskCancellationTokenSource != null)
            {
                // Cancelling does not stop the importer directly. The waiting task throws once it
                // wakes, and the first continuation then calls CancelProcess.
                this.taskCancellationTokenSource.Cancel();

                ////Pour avertir System.Threading.ManualResetEvent de sortir de l'attente
                if (this.signalInvokeRunPniImport != null)
                {
                    this.signalInvokeRunPniImport.Set();
                }

                // Disabled so a second click does nothing until the continuation enables the
                // button again.
                this.Form.btnCancel.Enabled = false;
            }
        }

        /// <summary>
        /// The error is shown right away if the current thread has a synchronization context, and
        /// otherwise through Invoke on the form. Cancel is then run on the form's thread, which
        /// ends the wait early.
        /// </summary>
        private void Aborted(object sender, AbortedEventArgs e)
        {
            System.Action showAborted = () => MessageBox.Show(e.Exception);
            if (SynchronizationContext.Current != null)
            {
                showAborted();
            }
            else
            {
                this.Form.Invoke(showAborted);
            }

            this.Form.Invoke((System.Action)this.Cancel);
        }

        /// <summary>
        /// Wakes the waiting task so it can await the import result. The null check covers a call
        /// after the continuation has cleared the event.
        /// </summary>
        private void Completed(object sender, CompletedEventArgs e)
        {
            if (this.signalInvokeRunPniImport != null)
            {
                this.signalInvokeRunPniImport.Set();
            }
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Form.Invoke((System.Action)(() =>
            {
                // A negative percent is shown as 0. For example, -5 shows 0 and sets the bar to 0.
                int value = e.Percent;
                if (value < 0)
                {
                    value = 0;
                }

                if (!string.IsNullOrWhiteSpace(e.StatusText))
                {
                    // The last non-blank status text is kept in Tag. A later event with only a
                    // percent, for example 40, still shows that status followed by the formatted
                    // 40.
                    this.Form.pbAction.Tag = e.StatusText;
                }

                if (this.Form.pbAction.Tag != null)
                {
                    this.Form.pbAction.Text = this.Form.pbAction.Tag.ToString() + string.Format(aps.aicm(376923), value);
                }
                else
                {
                    this.Form.pbAction.Text = string.Format(aps.aicm(377000), value);
                }

                this.Form.pbAction.Value = value;
            }));
        }

        /// <summary>
        /// Only the zip file path is passed to the importer.
        /// </summary>
        private PniJobImporterArgs GetParameters()
        {
            return new PniJobImporterArgs()
            {
                ZipFilePath = this.Form.ptbZipFile.Text
            };
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.KeyDown += this.Form_KeyDown;
            this.Form.btnOk.Click += this.btnOk_Click;
            this.Form.btnCancel.Click += this.btnCancel_Click;
        }

        /// <summary>
        /// Removes the same three handlers that HandleEvents adds.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnCancel.Click -= this.btnCancel_Click;
            this.Form.KeyDown -= this.Form_KeyDown;
            this.Form.btnOk.Click -= this.btnOk_Click;
        }

        /// <summary>
        /// The progress bar is shown exactly while the path box and OK are disabled. Cancel is left
        /// as it is, so a running import can still be cancelled.
        /// </summary>
        private void EnableControl(bool enable)
        {
            this.Form.ptbZipFile.Enabled = enable;
            this.Form.pbAction.Visible = !enable;
            this.Form.btnOk.Enabled = enable;
        }

        private ChampObligatoire champsObligatoires;

        /// <summary>
        /// Non-null only from the start of Run until its final continuation.
        /// </summary>
        private CancellationTokenSource taskCancellationTokenSource;
        private PniJobImporter objectToExecute;
        /// <summary>
        /// Set by Completed or Cancel to end the wait in the waiting task.
        /// </summary>
        private ManualResetEvent signalInvokeRunPniImport;

        /// <summary>
        /// Written on the import task's thread from the importer result, and left unchanged when
        /// there is no result.
        /// </summary>
        public System.Collections.Generic.List<int> CreatedMefIds { get; private set; }
    }
}
