/*
 * Shows a grid of priority rows for the current company and, on OK, writes the selected rows'
 * priorities to their fabjob rows in a background worker. Rows whose FAB_MEF_SPEC_SETUP is 1 also
 * have their nesting rows mapped to that priority, and each distinct positive LIN_ID found for
 * them is exported. Both the save phase and the export phase report progress through bgwUpdate
 * using the shared threadCount counter, which is reset between them. The dialog closes with OK
 * when the worker succeeds, stays open and reloads when cancelled, and shows an error message when
 * it fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Extensions;
using Traduction = ValvoNia.Base.Traduction;
using LinkHelper = Jalvavel.Processes.Base.Link.LinkHelper;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormMefPrioritiesManager : FormManager<FormMefPriorities>
    {
        /// <summary>
        /// Shared with exportThreadingManager, so link exports report through the same worker and
        /// progress window as the priority save.
        /// </summary>
        protected BackGroundWorkerForm bgwUpdate;

        private MultiThreading multiThreading;
        private SP_Database spDatabase;
        /// <summary>
        /// A 1-based progress step counter rather than a number of threads; the save phase and the
        /// export phase each reset it to 1 before counting.
        /// </summary>
        private int threadCount = 1;
        /// <summary>
        /// Number of fabjob rows loaded for the save; it is the divisor for the save-phase
        /// percentage.
        /// </summary>
        private int updateRowCount;
        
        /// <summary>
        /// Rebuilt on every run from the selected grid rows, mapping FAB_MEF_ID to
        /// FAB_MEF_PRIORITY.
        /// </summary>
        private Dictionary<int, int> mefIdsPriorities;
        private ExportThreadingManager exportThreadingManager;

        public event MefPrioritiesUpdateEventHandler MefPrioritiesUpdate;

        public FormMefPrioritiesManager()
        {
            bgwUpdate = new BackGroundWorkerForm(false, false, false);
            bgwUpdate.Text = Traduction.TradWord(395848);
            bgwUpdate.WorkerSupportsCancellation = true;
            bgwUpdate.WorkerReportsProgress = true;
            bgwUpdate.TradStatusText = false;
            
            exportThreadingManager = new ExportThreadingManager(bgwUpdate);
            multiThreading = new MultiThreading(Form.dgvMEF);

            Init();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            bgwUpdate.DoWork += bgwUpdate_DoWork;
            Form.KeyDown += FormMefPrioritiesManager_KeyDown;
            Form.FormClosing += FormMefPrioritiesManager_FormClosing;
            Form.dgvMEF.LoadingDataAuto += dgvMEF_LoadingDataAuto;
            Form.dgvMEF.LoadDataAutoCompleted += dgvMEF_LoadDataAutoCompleted;
            Form.dgvMEF.BeginLoadDataAuto += dgvMEF_BeginLoadDataAuto;
            Form.btnCancel.Click += btnCancel_Click;
            Form.Shown += FormMefPrioritiesManager_Shown;
            bgwUpdate.RunWorkerCompleted += bgwUpdate_RunWorkerCompleted;
            Form.btnOK.Click += btnOK_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            
            Form.KeyDown -= FormMefPrioritiesManager_KeyDown;
            Form.Shown -= FormMefPrioritiesManager_Shown;
            Form.dgvMEF.BeginLoadDataAuto -= dgvMEF_BeginLoadDataAuto;
            Form.btnOK.Click -= btnOK_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            bgwUpdate.RunWorkerCompleted -= bgwUpdate_RunWorkerCompleted;
            Form.dgvMEF.LoadingDataAuto -= dgvMEF_LoadingDataAuto;
            bgwUpdate.DoWork -= bgwUpdate_DoWork;
            Form.dgvMEF.LoadDataAutoCompleted -= dgvMEF_LoadDataAutoCompleted;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }
        
        private void FormMefPrioritiesManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync only requests cancellation; the worker is then disposed so it is not
            // reused once the form is closing.
            if (bgwUpdate.IsBusy)
                bgwUpdate.CancelAsync();

            bgwUpdate.Dispose();
        }

        private void FormMefPrioritiesManager_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a bare Return or Escape matches; the button is
            // clicked only when it is enabled.
            if (e.KeyData == Keys.Return)
            {
                if (Form.btnOK.Enabled)
                    Form.btnOK.RaiseClick();
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled)
                    Form.btnCancel.RaiseClick();
            }
        }

        private void FormMefPrioritiesManager_Shown(object sender, EventArgs e)
        {
            // Loading raises LoadingDataAuto, which supplies the table; if Focus fails,
            // ActiveControl makes the grid active instead.
            Form.dgvMEF.LoadDataAuto();
            if (!Form.dgvMEF.Focus())
                Form.ActiveControl = Form.dgvMEF;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection the dialog closes at once without saving; otherwise DialogResult
            // is set later by bgwUpdate_RunWorkerCompleted.
            if (Form.dgvMEF.SelectedRow.Count > 0)
            {
                Form.dgvMEF.EnableWaitAnim = true;
                bgwUpdate.RunWorkerAsync();
            }
            else
            {
                Form.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void Init()
        {
            // The column names match the field names read back in bgwUpdate_DoWork, so renaming
            // one breaks the row lookups there.
            var col = ElnoRa.SP_DataGridViewColumn.AddImageColumn("FAB_MEF_ID",
                ElnoRa.SP_ImageColumnType.Download, true, ValvoNia.Base.Traduction.TradWord("Télécharger les programmes"));
            Form.dgvMEF.Columns.Add(col);

            var colRef = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("FAB_MEF_REF", "cRight");
            colRef.Width = 130;
            Form.dgvMEF.Columns.Add(colRef);

            // A segmented bar: each of the four value columns is drawn in its colour as a share of
            // FAB_MEF_CALC_TOT.
            var colCalc = new ElnoRa.SP_100ProgressBarColumn();
            {
                colCalc.Name = "FAB_MEF_GLOBAL_CALC";
                colCalc.HeaderText = Traduction.TradWord("Calculé"); 
                colCalc.ActiveTooltip = true;
                colCalc.TooltipType = SPTooltipMessageColumn.IgnoreTooltipOnDisable;
                colCalc.TotalColumn = "FAB_MEF_CALC_TOT";
                colCalc.AddColumnValue(System.Drawing.Color.Green, "FAB_MEF_CALC_REA", Traduction.TradWord("Unité(s) calculée"));
                colCalc.AddColumnValue(System.Drawing.Color.Orange, "FAB_MEF_CALC_PRG", Traduction.TradWord("Programmes à recalculer"));
                colCalc.AddColumnValue(System.Drawing.Color.Red, "FAB_MEF_CALC", Traduction.TradWord("Unité(s) à calculer"));
                colCalc.AddColumnValue(System.Drawing.Color.Blue, "FAB_MEF_CALC_SHORT", Traduction.TradWord("Non calculés"));
            }
            Form.dgvMEF.Columns.Add(colCalc);

            Form.dgvMEF.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("FAB_MEF_PRIORITY", "cRight"));

            var colDes = new DataGridViewTextBoxColumn();
            {
                colDes.ReadOnly = true;
                colDes.Name = "FAB_MEF_DES";
                colDes.DataPropertyName = "FAB_MEF_DES";
                colDes.HeaderText = Traduction.TradWord("Code client");
                colDes.Width = 140;
            }
            Form.dgvMEF.Columns.Add(colDes);

            
            var colTotNES = new DataGridViewTextBoxColumn();
            { 
                colTotNES.ReadOnly = true;
                colTotNES.Name = "FAB_MEF_TOT_NES";
                colTotNES.DataPropertyName = "FAB_MEF_TOT_NES";
                colTotNES.HeaderText = Traduction.TradWord("Total");
                colTotNES.Width = 130;
            }
            Form.dgvMEF.Columns.Add(colTotNES);
        }

        private void dgvMEF_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
        }

        private void dgvMEF_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // Every load queries the current company, so a reload after cancellation shows fresh
            // priorities.
            var dt = Fabjob_Factory.GetMefPriorities(CurrentCompany.ID);
            e.DataSource = dt;
        }

        private void dgvMEF_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
        }

        private void bgwUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception escaping this block, including the rethrown SP_SQLDatabaseException,
            // reaches bgwUpdate_RunWorkerCompleted as e.Error.
            try
            {
                var mefWithSetUp = new List<int>();
                mefIdsPriorities = new Dictionary<int, int>();
                
                foreach (DataGridViewRow gridRow in Form.dgvMEF.SelectedRow)
                {
                    var row = gridRow.DataBoundItem as System.Data.DataRowView;
                    // Grid rows not bound to a DataRowView are skipped and contribute neither a
                    // priority nor a set-up ID.
                    if (row == null)
                        continue;

                    // Dictionary.Add throws on a repeated key, so each selected row must carry a
                    // distinct FAB_MEF_ID.
                    mefIdsPriorities.Add(row["FAB_MEF_ID"].ToInt32(0), row["FAB_MEF_PRIORITY"].ToInt32(0));
                    
                    if (row["FAB_MEF_SPEC_SETUP"].ToInt32(0) == 1)
                        mefWithSetUp.Add(row["FAB_MEF_ID"].ToInt32(0));
                }

                // Raised before anything is saved, even when no selected row is flagged, so
                // listeners always get the list, possibly empty.
                OnMefPrioritiesUpdate(mefWithSetUp);

                if (mefIdsPriorities.Count <= 0)
                    return;
                
                spDatabase = new SP_Database();
                // The fabjob rows are registered with spDatabase so that Save writes the priority
                // changes; RowUpdated is hooked on this new instance only.
                var fjbTable = Fabjob_Factory.GetByMefIds(mefIdsPriorities.Keys.ToArray());
                spDatabase.Add(fjbTable);
                updateRowCount = fjbTable.Count;
                threadCount = 1;
                spDatabase.RowUpdated += SpDatabase_RowUpdated;
                
                foreach (Fabjob_Row fjb in fjbTable)
                {
                    // Every fabjob row takes the priority of its own ID; the indexer throws if a
                    // returned row's MEF_ID is not among the selected keys.
                    fjb.MEF_PRI = mefIdsPriorities[fjb.MEF_ID.ToInt32(0)];
                }

                spDatabase.Save();

                // Only flagged IDs go on to the nesting and export phase.
                if (mefWithSetUp.Count <= 0)
                    return;

                var nesTable = Nesting_Factory.GetByMefIdsSansProvisoire(mefWithSetUp.ToArray());

                // The save phase used threadCount against the updated row count; the export phase
                // restarts both the bar and the counter so its percentage is computed against the
                // number of links instead.
                bgwUpdate.ReportProgress(0);
                threadCount = 1;

                var nesPriorities = new Dictionary<int, int>();
                List<int> bradavanMefId = new List<int>();

                foreach (int mefId in mefWithSetUp)
                {
                    var nesIds = new List<int>();
                    // The same table is re-filtered for each ID, so the enumeration below sees
                    // only that ID's nesting rows.
                    nesTable.Filter = $"NES_MEF_ID={mefId}";

                    if (nesTable.Count > 0)
                    {
                        foreach (var nesRow in nesTable)
                        {
                            nesIds.Add(nesRow.NES_ID.ToInt32(0));
                            
                            // Keyed by NES_BON with the owning ID's priority; a NES_BON repeated
                            // among these rows makes Add throw.
                            nesPriorities.Add(nesRow.NES_BON.ToInt32(0), mefIdsPriorities[mefId]);
                        }
                    }

                    // Only positive LIN_ID values are kept, and Contains stops duplicates across
                    // IDs: links [3, 5] for one ID and [5, 7] for another give [3, 5, 7], so link
                    // 5 is exported once.
                    using (System.Data.Common.DbDataReader dr = Processing_Factory.GetWsWithExportOrFeedBack(mefId, nesIds, true))
                    {
                        while (dr.Read())
                        {
                            var linId = dr["LIN_ID"].ToInt32(0);
                            if (linId > 0)
                            {
                                if (!bradavanMefId.Contains(linId))
                                    bradavanMefId.Add(linId);
                            }
                        }
                    }
                }

                foreach (int lin in bradavanMefId)
                {
                    ExportProgram(lin, nesPriorities);

                    // Computed before the increment, so with 3 links the bar reports 33, 67 and
                    // then 100.
                    var progress = (int)Math.Round((double)threadCount / bradavanMefId.Count * 100);
                    threadCount++;

                    bgwUpdate.ReportProgress(progress);
                }
            }
            catch (SP_SQLDatabaseException)
            {
                throw;
            }
        }

        private void SpDatabase_RowUpdated(object sender, EventArgs e)
        {
            // Runs once per updated row during Save; with 4 fabjob rows the bar reaches 25,
            // 50, 75, 100.
            var progress = (int)Math.Round((double)threadCount / Math.Max(updateRowCount, 1) * 100);
            progress = Math.Min(progress, 100);
            threadCount++;
            
            bgwUpdate.ReportProgress(progress);
        }

        /// <summary>
        /// Receives the NES_BON-keyed priority map, applies it through CamBuilderBarUpdate, then
        /// exports the first link row with that ID through the shared exportThreadingManager.
        /// </summary>
        private void ExportProgram(int linId, Dictionary<int, int> mefIdsprio)
        {
            Link_Row link = Link_Factory.GetById(linId).GetFirst();

            new CamBuilderBarUpdate(mefIdsprio).Build();
            LinkHelper.RunLinkExport(exportThreadingManager, link, null);
        }

        private void bgwUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a successful, uncancelled run closes the dialog; a cancelled run clears the
            // wait animation and reloads the grid so it shows the stored priorities.
            if (e.Error == null)
            {
                Form.dgvMEF.EnableWaitAnim = false;

                if (!e.Cancelled)
                {
                    Form.DialogResult = DialogResult.OK;
                    return;
                }

                Form.dgvMEF.LoadDataAuto();
            }
            else
            {
                // The exception message is passed as the detail text under the translated summary.
                ElnoRa.MessageBox.Show(Traduction.TradWord("Erreur d'actualisation en tâche de fond"),
                    Form.Text, SP_Message_Image.Error, e.Error.Message);
            }
        }

        /// <summary>
        /// Called from bgwUpdate_DoWork, so handlers run on the worker thread and must marshal any
        /// UI work themselves.
        /// </summary>
        private void OnMefPrioritiesUpdate(List<int> bradavanMefIds)
        {
            if (MefPrioritiesUpdate != null)
                MefPrioritiesUpdate(this, new MefPrioritiesUpdateEventArgs(bradavanMefIds));
        }
    }
}
