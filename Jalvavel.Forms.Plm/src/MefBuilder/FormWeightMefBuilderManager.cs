/*
 * Runs a dialog that collects a job weight, an optional name prefix and a start index, then runs
 * WeightMefBuilder on a BackgroundWorker. The constructor creates the builder and sets the
 * starting enabled state of the controls. HandleEvents and UnhandleEvents attach and detach the
 * same handlers as mirror images. Clicking OK locks the inputs and starts the worker with the
 * builder as its argument. DoWork copies control values through Form.Invoke and calls Run; builder
 * progress goes through ReportProgress to the progress bar, and completion sets DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Processes.Plm.MefBuilder;
using Jalvavel.Processes;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin.Plm.MefBuilder;
using NormeLin;
using Jalvavel.Hmi;

namespace Jalvavel.Forms.Plm.MefBuilder
{
    public class FormWeightMefBuilderManager : FormBaseDialogManager<FormWeightMefBuilder>
    {
        /// <summary>
        /// Created in the constructor, passed to the worker as RunWorkerAsync's argument, and
        /// disposed in Dispose.
        /// </summary>
        private Jalvavel.Processes.Plm.MefBuilder.WeightMefBuilder m_WeightMefBuilder;

        private MefBuilderView_Table m_MefBuilderViewTable;

        /// <summary>
        /// After the builder is built, the two handlers are called with null arguments so the OK
        /// button and the prefix/increment controls start in a state that matches the checkboxes.
        /// </summary>
        public FormWeightMefBuilderManager(MefBuilderView_Table mefBuilderViewTable, UsinageInfos usiInfos,int ProjectId,int DrawingId, int ProfileId, int MaterialId)
        {
            m_MefBuilderViewTable = mefBuilderViewTable;
            m_WeightMefBuilder = new Jalvavel.Processes.Plm.MefBuilder.WeightMefBuilder(mefBuilderViewTable,usiInfos, ProjectId , DrawingId, ProfileId , MaterialId );
            Bt_Click_NameAuto(null, null);
            Bt_Click_ActiveName(null, null);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.tbPrefix.TextChanged += new System.EventHandler(this.Tbx_TextChange_NamePrefix);
            Form.btnOk.Click += new System.EventHandler(this.Bt_Click_Ok);
            Form.btnCancel.Click += new System.EventHandler(this.Bt_Click_Cancel);
            Form.chbNamePrefix.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.Chb_CheckedChanged_ActiveName);
            Form.bgwProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            Form.bgwProcess.DoWork += new DoWorkEventHandler(this.Bgw_DoWork);
            Form.bgwProcess.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            Form.tbmJobWeight.PropertyChanged += Bmt_PropertyChanged;
            // The builder raises this event while Run executes inside DoWork, so the handler sends
            // it on through ReportProgress rather than touching controls directly.
            m_WeightMefBuilder.ProgressChanged += new Jalvavel.Processes.ProgressChangedEventHandler(m_MefBuilder_ProgressChanged);
            Form.KeyDown += FormWeightMefBuilderManager_KeyDown;
        }

        /// <summary>
        /// KeyData must equal the key exactly, so Shift+Enter or Ctrl+Escape do nothing here. Each
        /// shortcut acts only when its button is enabled, so neither key does anything during
        /// processing, when Bt_Click_Ok has disabled both buttons.
        /// </summary>
        void FormWeightMefBuilderManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                if (Form.btnOk.Enabled == true)
                {
                    this.Bt_Click_Ok(Form.btnOk, new EventArgs());
                }
            }
            else if(e.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled == true)
                {
                    this.Bt_Click_Cancel(Form.btnCancel, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegate equality compares the target
        /// and the method, not the instance.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.tbPrefix.TextChanged -= new System.EventHandler(this.Tbx_TextChange_NamePrefix);
            Form.btnOk.Click -= new System.EventHandler(this.Bt_Click_Ok);
            Form.btnCancel.Click -= new System.EventHandler(this.Bt_Click_Cancel);
            Form.chbNamePrefix.CheckedChangedEx -= new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.Chb_CheckedChanged_ActiveName);
            Form.bgwProcess.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            Form.bgwProcess.DoWork -= new DoWorkEventHandler(this.Bgw_DoWork);
            Form.bgwProcess.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            Form.tbmJobWeight.PropertyChanged -= Bmt_PropertyChanged;
            m_WeightMefBuilder.ProgressChanged -= new Jalvavel.Processes.ProgressChangedEventHandler(m_MefBuilder_ProgressChanged);
            Form.KeyDown -= FormWeightMefBuilderManager_KeyDown;

        }

        /// <summary>
        /// The prefix and weight unit start from the values stored in Param.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Form.tbPrefix.Text = Param.MefNamePrefix;
            Form.tbmJobWeight.SP_Unite = Param.Unite;

        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        /// <summary>
        /// The controls' enabled state is updated first, then the OK button is re-evaluated.
        /// </summary>
        private void Chb_CheckedChanged_ActiveName(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            this.Bt_Click_ActiveName(null, null);
            this.Bt_Click_NameAuto(null, null);
        }

        /// <summary>
        /// The prefix and increment fields can be edited only while chbNamePrefix is checked.
        /// </summary>
        private void Bt_Click_ActiveName(object sender, EventArgs e)
        {
            Form.tbPrefix.Enabled = Form.chbNamePrefix.Checked;
            Form.iiIncrement.Enabled = Form.chbNamePrefix.Checked;
        }

        /// <summary>
        /// Sets the bar to 0–100 and locks every input, including Cancel, before the worker starts.
        /// Bt_Btn_Ok_Enabled runs after RunWorkerAsync, so it sees IsBusy as true and disables OK,
        /// which prevents a second start (RunWorkerAsync throws while busy).
        /// </summary>
        private void Bt_Click_Ok(object sender, System.EventArgs e)
        {
            Form.pbProcess.Minimum = 0;
            Form.pbProcess.Value = 0;
            Form.pbProcess.Maximum = 100;
            Form.pbProcess.Text = string.Empty;
            Form.tbmJobWeight.Enabled = false;
            Form.tbPrefix.Enabled = false;
            Form.iiIncrement.Enabled = false;
            Form.btnCancel.Enabled = false;
            Form.Cursor = Cursors.WaitCursor;
            Form.bgwProcess.RunWorkerAsync(m_WeightMefBuilder);
            Bt_Btn_Ok_Enabled();
        }             

        /// <summary>
        /// Passes the percentage and the state string through unchanged.
        /// </summary>
        private void m_MefBuilder_ProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e)
        {
            Form.bgwProcess.ReportProgress(e.Percent, e.UserState);
        }

        private void Bt_Click_NameAuto(object sender, System.EventArgs e)
        {
            Bt_Btn_Ok_Enabled();
        }

        /// <summary>
        /// OK requires an idle worker and a weight above zero, plus a non-empty prefix when
        /// chbNameAuto is unchecked. For example, with auto unchecked, weight 5 and prefix "", OK
        /// stays disabled; with auto checked and weight 0, it is also disabled.
        /// </summary>
        private void Bt_Btn_Ok_Enabled()
        {
            if (base.Form.chbNameAuto.Checked == true)
            {
                Form.btnOk.Enabled = (Form.bgwProcess.IsBusy == false) && Form.tbmJobWeight.SP_Val > 0;
            }
            else
            {
                Form.btnOk.Enabled = (Form.tbPrefix.Text.Length > 0) && (Form.bgwProcess.IsBusy == false) && Form.tbmJobWeight.SP_Val > 0; 
            }
        }

        /// <summary>
        /// Runs on the UI thread. The UserState string both selects the bar mode and is translated
        /// into the label. "UpdateMef" switches to a marquee with no percentage. Any other string
        /// shows the value, e.g. state "X" at 40 gives "&lt;X translated&gt; 40%...". A non-string
        /// UserState leaves the bar unchanged.
        /// </summary>
        private void Bgw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            string progressType = e.UserState as string;
            if (progressType != null)
            {
                if (progressType == "UpdateMef")
                {
                    Form.pbProcess.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
                    Form.pbProcess.Text = Traduction.TradWord(progressType) + "...";
                }
                else
                {
                    Form.pbProcess.ProgressType = DevComponents.DotNetBar.eProgressItemType.Standard;
                    Form.pbProcess.Value = e.ProgressPercentage;
                    Form.pbProcess.Text = Traduction.TradWord(progressType) + " "+ e.ProgressPercentage.ToString()+"%...";
                }
            }           
        }

        /// <summary>
        /// Runs on the UI thread once Run returns or throws. An error is shown and ends the dialog
        /// with Cancel; otherwise the result is OK.
        /// </summary>
        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Form.Cursor = Cursors.Default;

            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
                Form.DialogResult = DialogResult.Cancel;
            }
            else
            {
                Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs on the worker thread; the form controls are read on the UI thread through Invoke
        /// to fill the builder before Run.
        /// </summary>
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the m_WeightMefBuilder passed by Bt_Click_Ok.
            Jalvavel.Processes.Plm.MefBuilder.WeightMefBuilder mefBuilder = e.Argument as Jalvavel.Processes.Plm.MefBuilder.WeightMefBuilder;
            if (mefBuilder != null)
            {
                // Invoke blocks the worker until the delegate has run on the UI thread, so every
                // property is set before Run starts.
                Form.Invoke((System.Windows.Forms.MethodInvoker)delegate
                {
                    mefBuilder.MefWeight = Form.tbmJobWeight.SP_Val;

                    if (base.Form.chbNamePrefix.Checked == true)
                    {
                        mefBuilder.MefPrefix = Form.tbPrefix.Text.Trim();
                    }
                    else
                    {
                        // A null prefix is passed when the prefix checkbox is off.
                        mefBuilder.MefPrefix = null;
                    }
                    // StartIndex is copied whether or not the prefix option is on.
                    mefBuilder.StartIndex = Form.iiIncrement.Value;
                });

                mefBuilder.Run();
            }
        }

        private void Tbx_TextChange_NamePrefix(object sender, System.EventArgs e)
        {
            Bt_Btn_Ok_Enabled();
        }

        /// <summary>
        /// Only changes to SP_Val affect whether OK is enabled; other property notifications are
        /// ignored.
        /// </summary>
        private void Bmt_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName== "SP_Val") Bt_Btn_Ok_Enabled();
        }

        /// <summary>
        /// While the worker is busy, this only asks for cancellation and the dialog stays open;
        /// when idle, it closes the dialog with Cancel.
        /// </summary>
        private void Bt_Click_Cancel(object sender, System.EventArgs e)
        {
            if (Form.bgwProcess.IsBusy == true)
            {
                Form.bgwProcess.CancelAsync();
            }
            else
            {
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The base is disposed first, then the builder; setting the field to null makes a second
        /// Dispose skip the builder.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // Vérification de l'implantation de la classe, sinon elle est nulle
            if (m_WeightMefBuilder != null)
            {
                m_WeightMefBuilder.Dispose();
                m_WeightMefBuilder = null;
            }
        }
    }
}
