/*
 * Drives a dialog that runs a WeightJobBuilder over a non-empty phase-view table on the form's
 * BackgroundWorker. The constructor checks its arguments and creates the builder. HandleEvents
 * wires the controls, the worker and the builder to the handlers here. OK stores the current
 * inputs in a delegate and starts the worker; DoWork runs that delegate, builder progress is
 * relayed to the progress bar, and completion closes the dialog with a result. The OK button's
 * enabled state is recomputed whenever a watched input changes.
 */
using Controls = ElnoRa;
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Plm.PhaseView;

namespace Jalvavel.Forms.Plm
{
    public class FormWeightJobBuilderManager : FormManager<FormWeightJobBuilder>
    {
        /// <summary>
        /// Created once per manager and passed to the worker as its argument; it is disposed and
        /// cleared in Dispose.
        /// </summary>
        private WeightJobBuilder builder;
        private PhaseView_Table phaseViewTable;
        /// <summary>
        /// -1 marks "no company id"; valid ids are strictly positive, and Dispose restores -1.
        /// </summary>
        private int comId = -1;
        /// <summary>
        /// Replaced on every OK click, with that click's input values captured in the closure, and
        /// read only by bgwProcess_DoWork.
        /// </summary>
        private Action<WeightJobBuilder> build;

        /// <summary>
        /// A null table, an empty table, or a comId of zero or below is rejected before anything is
        /// stored.
        /// </summary>
        public FormWeightJobBuilderManager(PhaseView_Table phaseViewTable, int comId) : base()
        {
            if (phaseViewTable == null)
            {
                throw new ArgumentNullException();
            }

            if (phaseViewTable.Count == 0)
            {
                throw new ArgumentException();
            }

            if (comId <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            this.Form.Sizable = false;

            // UpdateOkButton reads only form controls, so it can run before the fields below are
            // assigned.
            this.UpdateOkButton();

            this.comId = comId;
            this.phaseViewTable = phaseViewTable;
            this.builder = new WeightJobBuilder(this.phaseViewTable, this.comId);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While the worker runs, this only requests cancellation; the dialog result is then
            // set by the completion handler.
            if (this.form.bgwProcess.IsBusy)
            {
                this.form.bgwProcess.CancelAsync();
            }
            else
            {
                this.form.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.form.pbProcess.Minimum = 0;

            // The progress range 0 to 100 matches the percentage values forwarded by
            // bgwProcess_ProgressChanged.
            this.form.pbProcess.Text = aps.aicm(51428);
            this.form.pbProcess.Maximum = 100;
            // The builder runs on the worker thread, so the weight, prefix, increment and
            // description values are read here on the UI thread, and those inputs are disabled
            // below to keep them fixed for the whole run.
            var jobWeight = this.form.tbmJobWeight.SP_Val;
            var prefix = this.form.tbPrefix.Text;
            var increment = this.form.iiIncrement.Value;
            var description = this.form.chbDescription.Checked;
            this.build = b => b.Build(jobWeight, prefix, increment, description);
            // The builder is passed as the worker argument and unpacked again in
            // bgwProcess_DoWork.
            this.form.bgwProcess.RunWorkerAsync(this.builder);

            this.form.btnCancel.Enabled = false;
            this.form.tbPrefix.Enabled = false;
            this.form.tbmJobWeight.Enabled = false;
            this.form.iiIncrement.Enabled = false;
            this.form.chbDescription.Enabled = false;

            this.form.pbProcess.Value = 0;
            // IsBusy is already true after RunWorkerAsync, so this call disables OK and a second
            // run cannot start.
            this.UpdateOkButton();
        }

        private void tbPrefix_TextChanged(object sender, EventArgs e)
        {
            this.UpdateOkButton();
        }

        private void OnInputChanged(object sender, EventArgs e)
        {
            this.UpdateOkButton();
        }

        private void tbmJobWeight_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only one property name of the weight control affects the OK state; other
            // notifications are ignored.
            if (e.PropertyName == aps.aicm(55137))
            {
                this.UpdateOkButton();
            }
        }

        /// <summary>
        /// OK is enabled only when the prefix is non-empty, no run is active, and either the weight
        /// is positive or the description box is checked. For example, prefix "J" with weight 0 and
        /// the box unchecked leaves OK disabled; checking the box enables it.
        /// </summary>
        private void UpdateOkButton()
        {
            this.form.btnOk.Enabled =
                this.form.tbPrefix.Text.Length > 0 &&
                !this.form.bgwProcess.IsBusy &&
                (this.form.tbmJobWeight.SP_Val > 0.0d || this.form.chbDescription.Checked);
        }

        private void bgwProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress reports whose state is not a string are ignored and leave the bar
            // unchanged.
            string text = e.UserState as string;

            if (text != null)
            {
                // One specific status text switches the bar to marquee with no percentage; any
                // other text shows standard progress with the reported percentage.
                if (text == aps.aicm(55160))
                {
                    this.form.pbProcess.ProgressType = eProgressItemType.Marquee;

                    this.form.pbProcess.Text = Traduction.TradWord(text) + aps.aicm(55113);
                }
                else
                {
                    this.form.pbProcess.ProgressType = eProgressItemType.Standard;
                    this.form.pbProcess.Value = e.ProgressPercentage;

                    this.form.pbProcess.Text = Traduction.TradWord(text) + aps.aicm(55117) + e.ProgressPercentage.ToString() + aps.aicm(55129);
                }
            }
        }

        private void bgwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown by the builder is shown to the user and the dialog closes as
            // cancelled; a run that ends without an error closes it with OK.
            if (e.Error != null)
            {
                Controls.Data.MessageBox.Show(e.Error);

                this.form.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs on the worker thread, so it must not touch form controls; the inputs it needs come
        /// from the closure in build.
        /// </summary>
        private void bgwProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            WeightJobBuilder builder = e.Argument as WeightJobBuilder;

            if (builder != null)
            {
                this.build(builder);
            }
        }

        private void builder_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the builder's progress through the worker, so bgwProcess_ProgressChanged
            // updates the bar on the UI thread.
            this.form.bgwProcess.ReportProgress(e.ProgressPercentage, e.UserState);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must match exactly, so Enter or Escape pressed with a modifier key does
            // nothing here. Each key acts only while its button is enabled, matching a mouse
            // click.
            if (e.KeyData == Keys.Return)
            {
                if (this.form.btnOk.Enabled)
                {
                    this.btnOk_Click(this.form.btnOk, new EventArgs());
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (this.form.btnCancel.Enabled)
                {
                    this.btnCancel_Click(this.form.btnCancel, new EventArgs());
                }
            }
        }

        private void OnIncrementChanged(object sender, EventArgs e)
        {
            this.UpdateOkButton();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.form.btnCancel.Click += this.btnCancel_Click;
            this.form.btnOk.Click += this.btnOk_Click;
            this.form.bgwProcess.ProgressChanged += this.bgwProcess_ProgressChanged;
            this.form.tbmJobWeight.PropertyChanged += this.tbmJobWeight_PropertyChanged;
            this.form.bgwProcess.RunWorkerCompleted += this.bgwProcess_RunWorkerCompleted;
            this.form.tbPrefix.TextChanged += this.tbPrefix_TextChanged;
            this.form.chbDescription.CheckedChanged += this.OnInputChanged;
            this.form.KeyDown += this.Form_KeyDown;
            this.builder.ProgressChanged += this.builder_ProgressChanged;
            this.form.bgwProcess.DoWork += this.bgwProcess_DoWork;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removes each of the handlers that HandleEvents adds, including the one on the
            // builder.
            this.form.bgwProcess.RunWorkerCompleted -= this.bgwProcess_RunWorkerCompleted;
            this.form.tbPrefix.TextChanged -= this.tbPrefix_TextChanged;
            this.form.chbDescription.CheckedChanged -= this.OnInputChanged;
            this.form.bgwProcess.DoWork -= this.bgwProcess_DoWork;
            this.builder.ProgressChanged -= this.builder_ProgressChanged;
            this.form.KeyDown -= this.Form_KeyDown;
            this.form.bgwProcess.ProgressChanged -= this.bgwProcess_ProgressChanged;
            this.form.tbmJobWeight.PropertyChanged -= this.tbmJobWeight_PropertyChanged;
            this.form.btnOk.Click -= this.btnOk_Click;
            this.form.btnCancel.Click -= this.btnCancel_Click;
        }

        public override void Load()
        {
            base.Load();

            // Sets the default prefix, so OK can be enabled from the start once a weight is
            // entered or the box is checked.
            this.form.tbPrefix.Text = aps.aicm(55184);
            this.form.tbmJobWeight.SP_Unite = Param.Unite;
        }

        protected override void Trad()
        {
            base.Trad();
            this.form.Text = Traduction.TradWord(this.form.Text);
        }

        public override void Dispose()
        {
            base.Dispose();

            // The null check keeps a second Dispose call from disposing the builder again.
            if (this.builder != null)
            {
                this.builder.Dispose();
                this.builder = null;
            }

            this.phaseViewTable = null;
            this.comId = -1;
        }
    }
}
