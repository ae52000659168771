/*
 * Shows a dialog where the user maps employees for the current company. An employee equivalence
 * table is loaded on a background worker and shown in an editable grid, with a search column that
 * looks up all employees. Loading starts when the form is shown. When it finishes, the table is
 * bound to the grid, and its ListChanged event updates the _save flag that, with the worker being
 * idle, enables OK. OK copies the table's result into Result and closes with DialogResult.OK.
 * Cancel, Escape and user closes all go through _OnCanCancel, which during a load asks the
 * connection manager to cancel the worker thread's command and waits for the worker to stop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using NormeLin;
using NormeLin.Base.Employee;
using Jalvavel.Processes.Plm.Feedback;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    public sealed class FormConsolidEmployeeCslManager : FormBaseDialogManager<FormConsolidEmployeeCsl>
    {
        /// <summary>
        /// Thread running _OnDoWork, kept so a cancel can target its command; reset to null when
        /// the load completes.
        /// </summary>
        private System.Threading.Thread _thr;
        private Employee_Table _employees;
        /// <summary>
        /// True when the loaded table reports it has to be saved; OK is enabled only when this is
        /// true and the worker is idle.
        /// </summary>
        private bool _save;
        /// <summary>
        /// Set only by OK, so it stays null after a cancel.
        /// </summary>
        private EmpEquiv[] _result;
        private EmpEquivTable _namesMan;

        public EmpEquiv[] Result { get { return _result; } }

        public FormConsolidEmployeeCslManager() { }


        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.Shown += _OnShown;
            this.Form.FormClosing += _OnFormClosing;
            this.Form.KeyDown += new KeyEventHandler(_OnKeyDown);
            this.Form.btnCancel.Click += _OnClickBtnCancel;
            this.Form.btnOk.Click += _OnClickBtnOk;

            this.Form.bgwLoad.DoWork += _OnDoWork;
            this.Form.bgwLoad.RunWorkerCompleted += _OnRunWorkerCompleted;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.Shown -= _OnShown;
            this.Form.FormClosing -= _OnFormClosing;
            // Removing a new delegate instance works because delegates compare equal when their
            // target and method match.
            this.Form.KeyDown -= new KeyEventHandler(_OnKeyDown);
            this.Form.btnCancel.Click -= _OnClickBtnCancel;
            this.Form.btnOk.Click -= _OnClickBtnOk;

            this.Form.bgwLoad.DoWork -= _OnDoWork;
            this.Form.bgwLoad.RunWorkerCompleted -= _OnRunWorkerCompleted;
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord("Consolidation des employés");
            this.Form.dgvData.EditGrid = true;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Loaded once and reused as the lookup table of the search column below.
            _employees = Employee_Factory.GetAll(null);

            DataGridViewTextBoxColumn colCode = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Code SpiritPlm", "Employee_Id", true, true, false);
            colCode.HeaderText = Traduction.TradWord("Code SpiritPlm");
            this.Form.dgvData.Columns.Add(colCode);

            DbSearchTextBoxColumn col = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("EmpEquiv_EmpCod", "Employee_Id", false, true, 15);
            col.Table = "Employee";
            col.ChampCle = "EmpEquiv_EmpCod";
            col.ChampAffiche = "Label";
            col.SPTable = _employees;
            col.HeaderText = Traduction.TradWord("Code correspondant");
            this.Form.dgvData.Columns.Add(col);
        }

        private void _OnShown(object sender, EventArgs e)
        {
            // OK starts disabled because _save is still false, and it stays disabled while the
            // worker is busy.
            _RefreshProperties();
            this.Form.bgwLoad.RunWorkerAsync();
            this.Form.dgvData.EnableWaitAnim = true;
        }

        private void _OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Form.btnCancel.RaiseClick();
            }
        }

        private void _OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons are not checked.
                e.Cancel = !_OnCanCancel();
            }
        }

        private void _OnClickBtnOk(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);
            if (this.Form.btnOk.Enabled)
            {
                // _namesMan is set here, because OK can only be enabled after a successful load
                // has bound the table.
                _result = _namesMan.GetResult();
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        private void _OnClickBtnCancel(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);
            if (_OnCanCancel())
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void _OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Captured on the worker thread itself, so _OnCanCancel can pass it to
            // CancelThreadCommand.
            _thr = System.Threading.Thread.CurrentThread;
            try
            {
                EmpEquivTable table = EmpEquivTable.LoadForCompany(CurrentCompany.ID);
                e.Result = table;
            }
            catch
            {
                // A failure while cancellation is pending is taken as the effect of the cancel and
                // swallowed. Any other exception is rethrown and reaches _OnRunWorkerCompleted as
                // e.Error.
                e.Result = null;
                if (this.Form.bgwLoad.CancellationPending == false)
                {
                    throw;
                }
            }
            finally
            {
                // Runs in finally so the Cancelled flag reflects a pending cancel whether the load
                // succeeded or failed.
                e.Cancel = this.Form.bgwLoad.CancellationPending;
            }
        }

        private void _OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a load that succeeded and was not cancelled binds data; every other outcome
            // empties the grid.
            if (e.Error == null && e.Cancelled == false)
            {
                _namesMan = e.Result as EmpEquivTable;

                if (_namesMan != null)
                {
                    // Edits in the grid raise ListChanged, which re-evaluates _save and the OK
                    // button.
                    _namesMan.ListChanged += _OnListChanged;

                    _save = _namesMan.HaveToSave();
                    this.Form.dgvData.DataSource = _namesMan;
                }
                else
                {
                    this.Form.dgvData.DataSource = null;
                }
            }
            else
            {
                this.Form.dgvData.DataSource = null;
            }
            this.Form.dgvData.EnableWaitAnim = false;

            // Cleared so a later cancel does not target a thread that is no longer loading.
            _thr = null;

            _RefreshProperties();

            if (e.Error != null)
                ElnoRa.MessageBox.Show(e.Error);
        }

        private void _OnListChanged(object sender, ListChangedEventArgs e)
        {
            EmpEquivTable list = sender as EmpEquivTable;
            _save = false;
            if (list != null)
            {
                _save = list.HaveToSave();
            }

            _RefreshProperties();
        }

        private void _RefreshProperties()
        {
            // For example, if the load is finished and the table needs saving, OK is enabled;
            // while the worker is busy it is disabled whatever _save holds.
            this.Form.btnOk.Enabled = this.Form.bgwLoad.IsBusy == false && _save;
        }

        private bool _OnCanCancel()
        {
            if (this.Form.btnCancel.Enabled)
            {
                if (this.Form.bgwLoad.IsBusy)
                {
                    // Disabling Cancel makes a second Escape or close during the wait loop return
                    // false instead of starting another wait.
                    this.Form.btnCancel.Enabled = false;
                    if (_thr != null)
                    {
                        //on demande à annuler
                        //si la requete est toujours en cours => on l'annule "brutallement"
                        ConnexionManager.PlmMain.CancelThreadCommand(_thr);

                        //on attend la fin du thread asynchrone
                        this.Form.bgwLoad.CancelAsync();

                        // IsBusy only clears when the worker's completion is processed on the UI
                        // thread, so the loop has to pump messages with DoEvents, or it would
                        // never end.
                        while (true == this.Form.bgwLoad.IsBusy)
                        {
                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }
                    }
                }

                // Also reached when no load is running, or when _thr is not yet set, in which case
                // the close goes ahead without waiting.
                return true;
            }

            return false;
        }
    }
}
