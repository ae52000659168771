/*
 * Runs a modal dialog that asks for a name, checks that it is filled in and not already used by an
 * existing fabjob, then builds the fabjob with a FabjobCreator on the form's BackgroundWorker. The
 * constructor sets up required-field validation and the initial OK state, HandleEvents wires the
 * controls, the worker and the creator's progress event, and Load fills in a default name. The
 * creator's progress is forwarded through ReportProgress so the progress bar changes on the UI
 * thread. When the worker finishes, the dialog closes with OK, or with Cancel after showing the
 * error if the work threw.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Commons;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FormCreateMefManager : FormManager<FormCreateMef>
    {
        #region Private fields

        private ChampObligatoire mChampObligatoire;
        /// <summary>
        /// Names table loaded the first time NameIsUnique runs and reused on every later check.
        /// </summary>
        private Fabjob_Table mTableFabjob;
        private int mCarId = -1;
        private string mCarNam;
        private FabjobCreator mFabjobCreator;
        /// <summary>
        /// Parts given to the creator; when the caller passes null, DoWork queries them from mCarId
        /// on the worker thread and stores them here.
        /// </summary>
        private DataView mFabjobParts;

        #endregion

        #region Constructor

        public FormCreateMefManager(int carId, string carNam, DataView data)
        {
            this.mFabjobCreator = new FabjobCreator();
            this.mCarId = carId;
            this.mCarNam = carNam;
            this.mFabjobParts = data;

            // Load cuts the default name with this same MaxLength, so the suggestion always fits
            // the box.
            this.form.tbxMefNam.MaxLength = 31;
            this.mChampObligatoire = new ChampObligatoire();
            this.mChampObligatoire.ErrorProvider = this.form.errorProviderForm;
            this.mChampObligatoire.Add(new Control[] { this.form.tbxMefNam });

            #region Set basic form state
            this.SetFormState();
            #endregion
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Looks up the upper-cased text as a primary key in the cached table; btnOk_Click trims
        /// the text first, and DoWork upper-cases the same way, so the name checked is the name
        /// created.
        /// </summary>
        private bool NameIsUnique()
        {
            // Create fabjob names table
            if (this.mTableFabjob == null) this.mTableFabjob = Fabjob_Factory.GetOnlyNameIdAndCpyId();

            // Retrieve all names from field with new name value
            return this.mTableFabjob.FindPrimaryKey(this.form.tbxMefNam.Text.ToUpper()) == null;
        }

        /// <summary>
        /// While the worker runs this only requests cancellation and leaves the dialog open;
        /// otherwise it closes the dialog with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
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
            // Trimming before Verify makes a name of only spaces count as empty, so the
            // required-field check flags it.
            this.form.tbxMefNam.Text = this.form.tbxMefNam.Text.Trim();
            this.mChampObligatoire.Verify(true);
            if (this.form.errorProviderForm.HasError == false)
            {
                if (this.NameIsUnique() == false)
                {
                    this.form.errorProviderForm.SetError(this.form.tbxMefNam, Traduction.TradWord("Mef déjà existant"));
                }
                else
                {
                    this.form.pbProcess.Minimum = 0;
                    this.form.pbProcess.Maximum = 100;
                    this.form.tbxMefNam.Enabled = false;
                    this.form.Cursor = Cursors.WaitCursor;
                    this.form.pbProcess.Text = "Démarrage du processus";
                    this.form.pbProcess.Value = 0;
                    this.form.btnCancel.Enabled = false;
                    // The creator is handed to the worker as its argument and read back from
                    // e.Argument in DoWork.
                    this.form.bgwProcess.RunWorkerAsync(this.mFabjobCreator);
                    // IsBusy is now true, so this disables OK until the dialog closes.
                    this.SetFormState();
                } 
            }
        }

        private void tbxMefNam_TextChanged(object sender, EventArgs e)
        {
            this.SetFormState();
        }

        private void FormCreateMefManager_FormClosed(object sender, EventArgs e)
        {
            this.SetFormState();
        }

        private void campValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only indexer change notifications refresh the state; other property names are
            // ignored.
            if (e.PropertyName == "Item[]") this.SetFormState();
        }

        private void SetFormState()
        {
            // OK is enabled only when the name has text and no run is in progress, e.g. empty text
            // or a running worker both disable it.
            this.form.btnOk.Enabled = this.form.tbxMefNam.Text.Length > 0 && this.form.bgwProcess.IsBusy == false;
        }

        private void bgwProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Non-string user states are ignored. The download step switches the bar to marquee
            // because it carries no useful percentage; any other status shows as, for example,
            // "Status / 40 %".
            if (e.UserState is string)
                if ((string)e.UserState == "Téléchargement fichier d'usinage")
                {
                    this.form.pbProcess.Text = (string)e.UserState + "...";
                    this.form.pbProcess.ProgressType = eProgressItemType.Marquee;
                }
                else
                {
                    this.form.pbProcess.ProgressType = eProgressItemType.Standard;
                    this.form.pbProcess.Value = e.ProgressPercentage;
                    this.form.pbProcess.Text = (string)e.UserState + " / " + e.ProgressPercentage.ToString() + " %";
                }
        }

        private void bgwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.form.Cursor = Cursors.Default;
            // Error is set when DoWork throws; the exception is shown and the dialog ends with
            // Cancel instead of OK.
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
                this.form.DialogResult = DialogResult.Cancel;
            }
            else this.form.DialogResult = DialogResult.OK;
        }

        private void bgwProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            FabjobCreator creator = e.Argument as FabjobCreator;
            if (creator != null)
            {
                // The query result is stored in the field, so a later run reuses it.
                if (this.mFabjobParts == null) this.mFabjobParts = QueriesFactory.GetCarriagePartsForMefCreation(this.mCarId);

                // The name is trimmed and upper-cased to match the key used by NameIsUnique.
                FabjobCreatorArgs args = new FabjobCreatorArgs
                {
                    MefName = ((FormCreateMef)this.Form).tbxMefNam.Text.Trim().ToUpper(),
                    MefData = this.mFabjobParts
                };
                
                // Add queries to execute after last
                // Ajouter commande pour Mef & Lmf
                args.DbcExecAfterLastTable.Add(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetCommandUpdateLmfId(-1));
                // All three update commands are built with -1 and queued to run after the last
                // table, as the comment above states.
                args.DbcExecAfterLastTable.Add(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetCommandUpdatePkgLmfId(-1));
                args.DbcExecAfterLastTable.Add(NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.GetCommandUpdateLmfId(-1));

                // Process
                creator.Run(args);
            }
        }

        private void creator_ProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e)
        {
            // The creator raises this on the worker thread; ReportProgress carries percent and
            // status text to bgwProcess_ProgressChanged on the UI thread.
            this.form.bgwProcess.ReportProgress(e.Percent, e.StatusText);
        }

        private void FormCreateMef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Keys act only when the matching button is enabled, so the keyboard follows the
                // same rules as the buttons.
                if (form.btnOk.Enabled) btnOk_Click(form.btnOk, new EventArgs());
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (form.btnCancel.Enabled) btnCancel_Click(form.btnCancel, new EventArgs());
            }
        }

        private void FormCreateMefManager_FormClosing(object sender, EventArgs e)
        {
            this.SetFormState();
        }
        #endregion

        #region Overriden methods

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Form
            this.form.KeyDown += FormCreateMef_KeyDown;
            // Every subscription here is removed again in UnhandleEvents.
            this.mFabjobCreator.ProgressChanged += creator_ProgressChanged;

            // Controls
            this.form.tbxMefNam.TextChanged += tbxMefNam_TextChanged;
            this.form.btnCancel.Click += btnCancel_Click;
            this.form.btnOk.Click += btnOk_Click;

            // Events
            this.form.bgwProcess.DoWork += bgwProcess_DoWork;
            this.form.bgwProcess.RunWorkerCompleted += bgwProcess_RunWorkerCompleted;
            this.form.bgwProcess.ProgressChanged += bgwProcess_ProgressChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.mFabjobCreator.ProgressChanged -= creator_ProgressChanged;

            this.form.btnCancel.Click -= btnCancel_Click;
            this.form.btnOk.Click -= btnOk_Click;
            this.form.KeyDown -= FormCreateMef_KeyDown;
            this.form.bgwProcess.RunWorkerCompleted -= bgwProcess_RunWorkerCompleted;
            this.form.tbxMefNam.TextChanged -= tbxMefNam_TextChanged;
            this.form.bgwProcess.DoWork -= bgwProcess_DoWork;
            this.form.bgwProcess.ProgressChanged -= bgwProcess_ProgressChanged;
        }

        public override void Load()
        {
            base.Load();

            // Default name is the parameter prefix, an underscore and the upper-cased carriage
            // name, e.g. prefix P and name abc give P_ABC, limited by the box's MaxLength.
            this.form.tbxMefNam.Text = (Param.MefNamePrefix + "_" + this.mCarNam.ToUpper()).SP_Substring(0, this.form.tbxMefNam.MaxLength);
        }

        protected override void Trad()
        {
            base.Trad();
            this.form.Text = Traduction.TradWord(this.form.Text);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Setting the field to null after disposing means a second Dispose call skips the
            // creator.
            if (this.mFabjobCreator != null)
            {
                this.mFabjobCreator.Dispose();
                this.mFabjobCreator = null;
            }
        }
        #endregion
    }
}
