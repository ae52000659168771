/*
 * Drives a dialog that edits the processing times of one workstation for a given id pair, where
 * the user either edits rows directly or spreads one overall duration across the rows by quantity.
 * Showing the form starts the grid's automatic load, which fetches a Processing_Table, adds it to
 * an SP_Database, hooks row-change tracking and caches the row count, total quantity and total
 * duration for the summary fields. Each edit of a row's unit time takes a lock on that row's id,
 * kept until the form closes, or rolls the row back if the lock is not granted. Confirming runs a
 * background worker that turns totals back into unit times and saves, and closing releases the
 * collected locks and waits for that worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Production;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Production
{
    public class FormEditWorkstationTimesManager : FormManager<FormEditWorkstationTimes>
    {
        #region Members

        /// <summary>
        /// Set by the grid's load handler; the other handlers here read it after that load has run.
        /// </summary>
        private Processing_Table mWorkstationProcessings;
        private readonly SP_Database mDataBase;
        /// <summary>
        /// Filter ids passed to the factory at load time; the -1 initializers are always
        /// overwritten by the constructor.
        /// </summary>
        private readonly int mMefId = -1, mWsId = -1;
        private LongTimeSpanEditColumn mColDuration;
        /// <summary>
        /// Locks acquired while editing, at most one per processing id because of the lookup in
        /// dgv_ListChanged; all of them are released on closing.
        /// </summary>
        private List<Lock> mLockes = new List<Lock>();

        /// <summary>
        /// Summary values captured at load: row count, summed PCS_QTY and summed PCS_TIM_TOT in
        /// seconds. Only the duration is refreshed after edits (MajCC); count and quantity stay as
        /// loaded, and that quantity is the divisor used when dispatching a duration.
        /// </summary>
        private int mCountCorrectResult;
        private int mTotalQtyCorrectResult;
        private double mTotalDurationSecondCorrectResult;

        #endregion

        #region Constructeur

        public FormEditWorkstationTimesManager(int mefID, int wsId)
        {
            mMefId = mefID;
            mWsId = wsId;

            // The loaded table is added to this object at load time, and the worker later calls
            // Save on it.
            mDataBase = new SP_Database(null);

            // Columns are built once here; the data only arrives when the form is shown.
            InitGrid();
        }

        #endregion

        #region Gestion des évènements

        /// <summary>
        /// Each subscription here is mirrored in UnhandleEvents so the handlers are detached
        /// symmetrically.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOK.Click += btnOK_Click;
            Form.btnCancel.Click += btnCancel_Click;
            Form.btnDispatch.Click += btnDispatchTimes_Click;
            Form.Shown += FormEditWorkstationTimesManager_Shown;
            Form.KeyDown += FormEditWorkstationTimesManager_KeyDown;
            Form.dgvTimes.BeginLoadDataAuto += dgvTimes_BeginLoadDataAuto;
            Form.dgvTimes.LoadingDataAuto += dgvTimes_LoadingDataAuto;
            Form.dgvTimes.LoadDataAutoCompleted += dgvTimes_LoadDataAutoCompleted;
            Form.FormClosing += FormEditWorkstationTimesManager_FormClosing;
            Form.bgwUpdate.DoWork += BgwUpdate_DoWork;
            Form.bgwUpdate.RunWorkerCompleted += BgwUpdate_RunWorkerCompleted;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOK.Click -= btnOK_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.btnDispatch.Click -= btnDispatchTimes_Click;
            Form.Shown -= FormEditWorkstationTimesManager_Shown;
            Form.KeyDown -= FormEditWorkstationTimesManager_KeyDown;
            Form.dgvTimes.BeginLoadDataAuto -= dgvTimes_BeginLoadDataAuto;
            Form.dgvTimes.LoadingDataAuto -= dgvTimes_LoadingDataAuto;
            Form.dgvTimes.LoadDataAutoCompleted -= dgvTimes_LoadDataAutoCompleted;
            Form.FormClosing -= FormEditWorkstationTimesManager_FormClosing;
            Form.bgwUpdate.DoWork -= BgwUpdate_DoWork;
            Form.bgwUpdate.RunWorkerCompleted -= BgwUpdate_RunWorkerCompleted;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        #endregion

        #region Mèthodes privées

        private void InitGrid()
        {
            Form.lblEntitiesCount.Text = string.Empty;
            Form.lblTotalQty.Text = string.Empty;

            // CUL_COD is added without a translated header, unlike the other columns.
            Form.dgvTimes.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CUL_COD", "string", true));

            var colCOD = SP_DataGridViewColumn.AddTextBoxColumn("RES_COD", "string", true);
            colCOD.HeaderText = Traduction.TradWord("Ressource");
            Form.dgvTimes.Columns.Add(colCOD);

            var colDES = SP_DataGridViewColumn.AddTextBoxColumn("RES_DES", "string", true);
            colDES.HeaderText = Traduction.TradWord("Libellé");
            colDES.Width = 130;
            Form.dgvTimes.Columns.Add(colDES);

            var colQTY = SP_DataGridViewColumn.AddTextBoxColumn("PCS_QTY", "string", true);
            colQTY.Width = 60;
            colQTY.HeaderText = Traduction.TradWord("Quantité");
            Form.dgvTimes.Columns.Add(colQTY);

            // The grid's editable column, bound to the unit time PCS_TIM; edits to it are what
            // dgv_ListChanged reacts to, and the completed load handler puts the current cell
            // here.
            mColDuration = new LongTimeSpanEditColumn();
            mColDuration.DataPropertyName = "PCS_TIM";
            mColDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            mColDuration.HeaderText = Traduction.TradWord("Temps unité");
            mColDuration.MinimumWidth = 100;
            mColDuration.EditSecond = false;
            mColDuration.SortMode = DataGridViewColumnSortMode.Automatic;
            Form.dgvTimes.Columns.Add(mColDuration);
        }

        /// <summary>
        /// Splits the duration typed in ltsDuration over all rows in proportion to their quantity,
        /// writing each row's total time. Example: 3600 s with a loaded total quantity of 6 gives
        /// 600 s per piece, so a row of quantity 2 gets 1200 s. The divisor is the total cached at
        /// load, not a fresh sum.
        /// </summary>
        private void ModifyDurationAll()
        {
            try
            {
                // Change tracking is detached while totals are rewritten, so these bulk writes do
                // not go through the lock logic; the finally block reattaches it even on the early
                // return or an exception.
                mWorkstationProcessings.ListChanged -= dgv_ListChanged;

                double processingSingleDuration;
                var duration = Form.ltsDuration.TimeSpanValue;

                // A zero total quantity would divide by zero, so nothing is dispatched.
                if (mTotalQtyCorrectResult == 0)
                    return;

                processingSingleDuration = duration.TotalSeconds / mTotalQtyCorrectResult;

                foreach (var row in mWorkstationProcessings)
                    row.PCS_TIM_TOT = row.PCS_QTY.ToInt32() * processingSingleDuration;
            }
            finally
            {
                mWorkstationProcessings.ListChanged += dgv_ListChanged;
            }

        }

        #endregion

        #region Gestion des évènements

        /// <summary>
        /// Evènement de fermeture de fiche
        /// </summary>
        /// <param name="sender">Objet ayant provoqué l'événement</param>
        /// <param name="e">Arguments de l'événement</param>
        private void FormEditWorkstationTimesManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every lock gathered during editing is released here, whether the dialog ends with OK
            // or Cancel.
            if (mLockes != null)
                mLockes.ForEach(lck => LockFonction.DelVerrou(lck));

            // If the save is still running, closing waits for the worker before the form goes
            // away.
            if (Form.bgwUpdate.IsBusy)
                Form.bgwUpdate.Join();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Editing is disabled and the wait animation shown before the save starts, so rows are
            // not changed while the worker reads them; the dialog result is only set when the
            // worker completes.
            Form.dgvTimes.EditGrid = false;
            Form.dgvTimes.EnableWaitAnim = true;
            Form.bgwUpdate.RunWorkerAsync();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void btnDispatchTimes_Click(object sender, EventArgs e)
        {
            try
            {
                ModifyDurationAll();
            }
            catch (Exception ex)
            {
                // Errors from dispatching are shown to the user instead of leaving the click
                // handler.
                MessageBox.Show(ex);
            }
        }

        private void dgvTimes_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // The times panel stays disabled until the completed handler re-enables it, after the
            // table and totals are in place.
            Form.pnlTimes.Enabled = false;
        }

        private void dgvTimes_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Filters by the two constructor ids with -1 as the third argument, whereas the
            // rollback path passes -1, -1 and a single processing id.
            mWorkstationProcessings = Processing_Factory.GetForFormEditTime(mMefId, mWsId, -1);

            e.DataSource = mWorkstationProcessings;

            // When the factory returns null the grid gets null as its source and the cached totals
            // keep their previous values, zero on the first load.
            if (mWorkstationProcessings != null)
            {
                mDataBase.Add(mWorkstationProcessings);

                mWorkstationProcessings.ListChanged += dgv_ListChanged;

                mCountCorrectResult = mWorkstationProcessings.Count;
                // Totals come from DataTable.Compute over the underlying table; an empty table
                // gives DBNull for these sums.
                mTotalQtyCorrectResult = mWorkstationProcessings.GetTable().Compute("Sum(PCS_QTY)", null).ToInt32();
                mTotalDurationSecondCorrectResult = mWorkstationProcessings.GetTable().Compute("Sum(PCS_TIM_TOT)", null).ToDouble();
            }
        }

        private void dgvTimes_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // Editing is only enabled when there are rows, and the cursor starts on the first
            // row's unit-time cell.
            if (Form.dgvTimes.Rows.Count > 0)
            {
                Form.dgvTimes.EditGrid = true;
                Form.dgvTimes.CurrentCell = Form.dgvTimes.Rows[0].Cells[mColDuration.Index];
            }

            // If the grid cannot take focus directly, it is made the form's active control
            // instead.
            if (!Form.dgvTimes.Focus())
                Form.ActiveControl = Form.dgvTimes;
            Form.lblEntitiesCount.Text = mCountCorrectResult.ToString();
            Form.lblTotalQty.Text = mTotalQtyCorrectResult.ToString();
            Form.dgvTimes.Refresh();
            // The duration field starts at the total duration in seconds, which ModifyDurationAll
            // later reads back as the amount to dispatch.
            Form.ltsDuration.BindableValue = mTotalDurationSecondCorrectResult;
            Form.pnlTimes.Enabled = true;
        }

        private void FormEditWorkstationTimesManager_Shown(object sender, EventArgs e)
        {
            // Loading waits for Shown, so the form is visible while the grid raises its begin,
            // loading and completed events.
            Form.dgvTimes.LoadDataAuto();
        }

        private void FormEditWorkstationTimesManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Form.btnCancel.RaiseClick();
            }
            else if (e.KeyData == Keys.Enter)
            {
                // Enter in the duration field dispatches it across rows; Enter anywhere else
                // confirms and saves.
                if (Form.ltsDuration.Focused)
                {
                    ModifyDurationAll();
                }
                else
                {
                    Form.btnOK.RaiseClick();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread, reading the rows while grid editing is disabled.
        /// </summary>
        private void BgwUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            // The per-unit time is stored as total divided by quantity; an empty total counts as 0
            // and an empty quantity as 1, and a zero quantity keeps its unit time. Example: 2700 s
            // for quantity 3 gives 900 s per unit.
            foreach (var processing in mWorkstationProcessings)
                if (processing.PCS_QTY.ToInt32(1) != 0)
                    processing.PCS_TIM = processing.PCS_TIM_TOT.ToDouble(0) / processing.PCS_QTY.ToInt32(1);

            // Save runs after the unit times are recomputed; an exception here reaches
            // RunWorkerCompleted as e.Error.
            mDataBase.Save();
        }

        private void BgwUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success the OK result ends the dialog; on error only the message is shown and the
            // dialog stays open with editing still disabled.
            if (e.Error == null)
            {
                Form.dgvTimes.EnableWaitAnim = false;
                Form.DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(e.Error);
        }

        private void dgv_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a change to the PCS_TIM property of an existing item is handled; additions,
            // deletions and other columns are ignored.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor != null)
                {
                    if (e.PropertyDescriptor.Name == "PCS_TIM")
                    {
                        Verrou v;
                        Processing_Row row;
                        Lock lockKey;
                        LockKey key;
                        Processing_Table cur;
                        int pcsId;

                        row = mWorkstationProcessings[e.NewIndex];
                        // A missing id becomes -1, which is then used as the lock key like any
                        // other id.
                        pcsId = row.PCS_ID.ToInt32(-1);

                        // Looks for a lock already held for this row, matched on Key1, so further
                        // edits of the same row do not request it again.
                        lockKey = mLockes.Find(lck => (lck.Key.Key1 == pcsId.ToString()));
                        if (lockKey == null)
                        {
                            key = LockKey.Key("", "", pcsId.ToString());
                            v = LockFonction.AddVerrou(Form.Name, "Processing_Table", key, out lockKey);
                            // Any result other than No or LockOk counts as a failure: the edit is
                            // undone, the cell is made read-only and the row is refreshed from the
                            // database.
                            if (v != Verrou.No && v != Verrou.LockOk)
                            {
                                try
                                {
                                    // Tracking is detached so the rollback writes below do not
                                    // re-enter this handler.
                                    mWorkstationProcessings.ListChanged -= dgv_ListChanged;

                                    row.CancelEdit();
                                    Form.dgvTimes.Rows[e.NewIndex].Cells[mColDuration.Index].ReadOnly = true;

                                    // Re-reads just this processing by id, with both filter ids
                                    // set to -1, and overwrites the row with the stored values;
                                    // any exception during rollback is swallowed and tracking is
                                    // still restored.
                                    cur = Processing_Factory.GetForFormEditTime(-1, -1, pcsId);
                                    if (cur.Count > 0)
                                        row.UpdateWithDataRow(cur[0].DataRow, true, null);
                                }
                                catch { }
                                finally
                                {
                                    mWorkstationProcessings.ListChanged += dgv_ListChanged;
                                }

                                return;
                            }

                            // After a granted lock the total is recomputed before the lock is
                            // recorded; later edits of the same row go straight to the recompute.
                            MajCC();

                            mLockes.Add(lockKey);
                        }
                        else
                            MajCC();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the summed total time in seconds, using 0 for an empty sum, and pushes it to
        /// the duration field; the count and quantity labels are not updated.
        /// </summary>
        private void MajCC()
        {
            mTotalDurationSecondCorrectResult = mWorkstationProcessings.GetTable().Compute("Sum(PCS_TIM_TOT)", null).ToDouble(0);
            Form.ltsDuration.BindableValue = mTotalDurationSecondCorrectResult;
        }

        #endregion
    }
}
