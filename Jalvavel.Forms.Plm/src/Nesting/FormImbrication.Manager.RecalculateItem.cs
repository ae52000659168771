/*
 * Runs the recalculation command for nesting orders (Fabjob_Row rows). It locks the selected
 * orders, or the current one, and may show a revision dialog. It then runs the nesting check on
 * orders with MEF_CHECK = 1 and a time calculation on every locked order, releasing the lock in a
 * finally block. The same part also shows or hides the additional-information columns and starts
 * late loading for the active tab's grid, and it decides from status and parameters whether an
 * order or its setup may be deleted. It also opens a component search whose callback,
 * SelectFabjob, clears the tree and state filters so that the chosen order can be selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Base.Lock;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.TimeCalculation;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        /// <summary>
        /// The selected rows are used when the order tab is active, and currentFabjob is used on
        /// any other tab. bradavanMefs gathers the ID of every locked order for the time
        /// calculation, and bradavanFabjob gathers only the rows that go to the nesting check.
        /// </summary>
        private void RecalculateItem(object sender, EventArgs e)
        {
            // When ForceUserToSave returns false, the handler returns before any lock exists, so
            // the finally block has nothing to release.
            if (!ForceUserToSave()) return;

            LockRequete lockRequest = null;
            List<int> bradavanMefs = null;
            // Unlike bradavanMefs, this list starts out non-null, so its count alone decides
            // whether the nesting check runs.
            List<Fabjob_Row> bradavanFabjob = new List<Fabjob_Row>();

            try
            {
                if (Form.spTabStrip1.SelectedTab == Form.btnLevelMef)
                {
                    // With no selected row on the order tab, both lists stay empty and only the
                    // finally block does any work.
                    if (Form.dgvMef.SelectedRow.Count > 0)
                    {
                        if (Form.dgvMef.SelectedRow.Count == 1)
                        {
                            Fabjob_Row fabjob = Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;

                            if (fabjob != null)
                            {
                                // A single order is locked before anything else; when the lock
                                // cannot be taken, bradavanMefs stays null and nothing further is done
                                // for this order.
                                lockRequest = new LockRequete("RevisionOnCalculateNestingList", Fabjob_Factory.GetLockRequestFabjob(new List<int> { fabjob.MEF_ID.ToInt32(0) }), Form.Name);
                                // Add(true) returning false leaves lockRequest set but not held;
                                // the IsSet test in the finally block keeps Delete from running in
                                // that case.
                                if (lockRequest.Add(true))
                                {
                                    if (bradavanMefs == null) bradavanMefs = new List<int>();

                                    bradavanMefs.Add(fabjob.MEF_ID.ToInt32(0));

                                    // An order with MEF_CHECK other than 1 is still recalculated
                                    // through bradavanMefs but skips the revision review and the
                                    // nesting check.
                                    if (fabjob.MEF_CHECK.ToInt32(0) == 1)
                                    {
                                        // NES_CTRL only decides whether the revision dialog
                                        // appears; the order is added to bradavanFabjob either
                                        // way.
                                        if (fabjob.NES_CTRL.ToInt32(0) == 1)
                                        {
                                            if (Param.MefGestionRevision)
                                            {
                                                var rm = new RevisionMefManager(new List<int> { fabjob.MEF_ID.ToInt32(0) });

                                                rm.Load();

                                                // The dialog is modal, so the check and the time
                                                // calculation wait until it is closed.
                                                rm.ShowDialog();

                                                rm.Dispose();
                                            }
                                        }

                                        bradavanFabjob.Add(fabjob); // Attention le nb d'heure sur le MEF est recalculé apres !
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With several rows, the flags are read and the IDs collected first,
                            // and all orders are then locked in one request, whereas the
                            // single-row path locks before reading any flag.
                            List<int> bradavanMefForRevision = new List<int>();

                            for (int rows = 0; rows < Form.dgvMef.SelectedRow.Count; rows++)
                            {
                                Fabjob_Row fab = (Form.dgvMef.SelectedRow[rows].DataBoundItem as Fabjob_Row);

                                // Rows that are not bound to a Fabjob_Row are skipped and
                                // contribute no ID.
                                if (fab == null) continue;

                                if (bradavanMefs == null) bradavanMefs = new List<int>();
                                if (fab.MEF_CHECK.ToInt32(0) == 1)
                                {
                                    if (fab.NES_CTRL.ToInt32(0) == 1)
                                        bradavanMefForRevision.Add(fab.MEF_ID.ToInt32(0));
                                    bradavanFabjob.Add(fab);
                                }
                                // Every bound row's ID is added whatever its flags are. For
                                // example, three rows with MEF_CHECK values 1, 0 and 1 give three
                                // IDs in bradavanMefs and two rows in bradavanFabjob.
                                bradavanMefs.Add(fab.MEF_ID.ToInt32(0));
                            }

                            lockRequest = new LockRequete("RevisionOnCalculateNestingList", Fabjob_Factory.GetLockRequestFabjob(bradavanMefs), Form.Name);

                            if (lockRequest.Add(true))
                            {
                                // Only rows with both MEF_CHECK = 1 and NES_CTRL = 1 reach the
                                // revision dialog, and they all appear in a single dialog.
                                if (bradavanMefForRevision.Count > 0)
                                {
                                    if (Param.MefGestionRevision)
                                    {
                                        var rm = new RevisionMefManager(bradavanMefForRevision);

                                        rm.Load();

                                        rm.ShowDialog();

                                        rm.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                // When the group lock fails, both lists are cleared, so neither
                                // the check nor the time calculation runs for any of the rows: the
                                // selection is processed completely or not at all.
                                bradavanFabjob.Clear();
                                if (bradavanMefs != null) bradavanMefs.Clear();

                            }
                        }
                    }
                }
                else
                {
                    // This path never shows the revision dialog, even when NES_CTRL is 1 on the
                    // current order.
                    if (currentFabjob != null)
                    {
                        lockRequest = new LockRequete("RevisionOnCalculateNestingList", Fabjob_Factory.GetLockRequestFabjob(new List<int> { currentFabjob.MEF_ID.ToInt32(0) }), Form.Name);
                        if (lockRequest.Add(true))
                        {
                            if (bradavanMefs == null) bradavanMefs = new List<int>();
                            bradavanMefs.Add(currentFabjob.MEF_ID.ToInt32(0));

                            if (currentFabjob.MEF_CHECK.ToInt32(0) == 1)
                                bradavanFabjob.Add(currentFabjob);
                        }
                    }
                }

                // Ni ça ni le temps ne peut se faire en asynchrone puisque l'on manipule l'objet courant
                if (bradavanMefs != null && bradavanMefs.Count > 0)
                {
                    // Checking requires a non-empty bradavanFabjob, while the time calculation needs
                    // only bradavanMefs; an order with MEF_CHECK = 0 therefore gets times but no check.
                    if (bradavanFabjob.Count > 0)
                        CheckNestingOperation(bradavanFabjob, true);

                    // Calcul Temps
                    using (var process = new FormProcess(new MultiTimeCalcProcess(bradavanMefs, true), false, true, false, false))
                    {
                        try
                        {
                            // The completion handler is attached before the worker starts, so that
                            // it is in place for the completion event.
                            process.RunWorkerCompleted += Form_RunWorkerCompleted;
                            process.RunWorkerAsync();
                        }
                        catch (Exception ex) { MessageBox.Show(ex); }
                        finally
                        {
                            // Detaching in finally removes the handler even when starting the
                            // worker throws.
                            process.RunWorkerCompleted -= Form_RunWorkerCompleted;
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex); }
            finally
            {
                // The lock is released only after the time calculation call returns, so the orders
                // stay locked while their times are recalculated and are unlocked even when an
                // exception was raised.
                if (lockRequest != null && lockRequest.IsSet)
                    lockRequest.Delete();
            }
        }

        /// <summary>
        /// The additional-information button is toggled only when the save button is disabled and
        /// the order information has not been loaded yet.
        /// </summary>
        private void Excel(object sender, EventArgs e)
        {
            if (!Form.tsBtnSave.Enabled)
                if (!m_MefInfosLoaded)
                    Form.btnAdditionalsInformations.Checked = !Form.btnAdditionalsInformations.Checked;
        }

        /// <summary>
        /// Column visibility follows the button's Checked state on the grid of the active tab only;
        /// on any other tab the columns are left alone, and the load call below also does nothing.
        /// </summary>
        private void BtnAdditionalsInformation_Click(object sender, EventArgs e)
        {
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelMef)
                DisplayAdditionnalsInformations(Form.dgvMef, Form.btnAdditionalsInformations.Checked);
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelComposition)
                DisplayAdditionnalsInformations(Form.dgvComposition, Form.btnAdditionalsInformations.Checked);

            // The load step tests Checked again, so unchecking the button only hides the columns
            // and starts no loading.
            LoadAdditionalsInformation();
        }

        private void LoadAdditionalsInformation()
        {
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelMef)
                LoadMefDetailInfos();
            else
                if (Form.spTabStrip1.SelectedTab == Form.btnLevelComposition)
                LoadNestDetailInfos();
        }

        private void LoadMefDetailInfos()
        {
            // Loading starts only when the button is checked and the order table exists; a null
            // table is skipped silently.
            if (Form.btnAdditionalsInformations.Checked)
                if (fabjobTable != null)
                    lateLoadingManager.StartLoading(fabjobTable);
        }

        private void LoadNestDetailInfos()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (nestdetTable != null)
                    lateLoadingManager.StartLoading(nestdetTable);
        }

        /// <summary>
        /// Each of the four columns is optional, and a column that is missing from the grid is
        /// skipped, which lets the same method serve both the order grid and the composition grid;
        /// a null grid does nothing.
        /// </summary>
        public void DisplayAdditionnalsInformations(SP_DataGridView dataGridView, bool bVisible)
        {
            if (dataGridView != null)
            {

                if (dataGridView.Columns.Contains("LastRecalculationDate"))
                    dataGridView.Columns["LastRecalculationDate"].Visible = bVisible;

                if (dataGridView.Columns.Contains("CreationUser"))
                    dataGridView.Columns["CreationUser"].Visible = bVisible;

                if (dataGridView.Columns.Contains("LastModificationUser"))
                    dataGridView.Columns["LastModificationUser"].Visible = bVisible;

                if (dataGridView.Columns.Contains("UserLiberate"))
                    dataGridView.Columns["UserLiberate"].Visible = bVisible;

                dataGridView.Refresh();
            }
        }

        /// <summary>
        /// This is a single-order time recalculation, with no lock and no nesting check, that
        /// returns silently when no order is current; it disposes the process in finally instead of
        /// through a using block.
        /// </summary>
        private void ReCalculate()
        {
            if (currentFabjob == null)
                return;

            FormProcess process = new FormProcess(new MultiTimeCalcProcess(new List<Int32> { currentFabjob.MEF_ID.ToInt32(0) }, true), false, true, false, false);

            try
            {
                process.RunWorkerCompleted += Form_RunWorkerCompleted;

                process.RunWorkerAsync();
            }
            catch (Exception ex) { MessageBox.Show(ex); }
            finally
            {
                process.RunWorkerCompleted -= Form_RunWorkerCompleted;

                process.Dispose();
            }
        }

        // Impossibilité de supprimer la dernière operation setup si une machine a ete programmée
        private bool CheckDeleteFabjobSetup()
        {
            // Returns true only when MEF_TIM, with 0d as its fallback, is 0 or less and the status
            // permits deletion. For example, Approvisionnement with MefApproTmp = 2 gives true,
            // while Termine with MefProdTmp = 1 gives false.
            bool bDeleteOk = false;

            if (currentFabjob != null)
                if (currentFabjob.MEF_TIM.ToDouble(0d) <= 0d)
                {
                    var sta = (MefStatusFilter)currentFabjob.MEF_STA.ToInt32(0);

                    if (sta == MefStatusFilter.Approvisionnement)
                        if (Param.MefApproTmp == 2)
                            bDeleteOk = true;

                    // Termine and Enproduction share the MefProdTmp rule, which is tested only
                    // when the Approvisionnement rule has not already allowed deletion.
                    if (!bDeleteOk &&
                        ((sta == MefStatusFilter.Termine) || (sta == MefStatusFilter.Enproduction)) &&
                        (Param.MefProdTmp == 2))
                        bDeleteOk = true;
                }

            return bDeleteOk;
        }

        // Impossibilité de supprimer le fabjob si il a des ops prog.
        private Boolean IsFabjobNotDeleable(Fabjob_Row fabjobSelected)
        {
            // The result starts as true, meaning the order cannot be deleted, and a null row keeps
            // it true. It becomes false only for Approvisionnement with MefApproTmp = 0 or for
            // Termine/Enproduction with MefProdTmp = 0, which is the value 0 rather than the 2
            // tested for setups.
            Boolean fabjobSetuped = true;
            if (fabjobSelected != null)
            {
                var sta = (MefStatusFilter)fabjobSelected.MEF_STA.ToInt32(0);
                if (sta == MefStatusFilter.Approvisionnement)
                    if (Param.MefApproTmp == 0)
                        fabjobSetuped = false;

                if (fabjobSetuped &&
                    ((sta == MefStatusFilter.Termine) || (sta == MefStatusFilter.Enproduction)) &&
                    (Param.MefProdTmp == 0))
                    fabjobSetuped = false;
            }

            return fabjobSetuped;
        }

        private void ComponentSearchTool_Click(object sender, EventArgs e)
        {
            // SelectFabjob is passed to the search form as its callback, and the form is disposed
            // in finally even when Load or ShowDialog throws.
            var fcs = new FormComponentSearchManager(SelectFabjob);

            try
            {
                fcs.Load();
                fcs.ShowDialog();
            }
            finally
            {
                if (fcs != null) fcs.Dispose();
            }
        }

        private void formImbrication_CurrentRowChanged(object sender, EventArgs e)
        {
            if (Form.dgvComposition.CurrentRow != null)
            {
                Nestdet_Row nestDet = Form.dgvComposition.CurrentRow.DataBoundItem as Nestdet_Row;

                if (nestDet != null)
                {
                    // Deletion is allowed only when adding is allowed and the row reports
                    // CanDeleteObject; a current row that is not a Nestdet_Row leaves the setting
                    // unchanged.
                    Form.dgvComposition.AllowUserToDeleteRows = Form.dgvComposition.AllowUserToAddRows && nestDet.CanDeleteObject();
                }
            }
        }

        public void SelectFabjob(Element fabjob)
        {
            if (fabjob != null)
            {
                // A null element or an ID of 0 or less is ignored.
                if (fabjob.ID > 0)
                {
                    bool reloadMef = false;

                    // Any tree filter could hide the target order, so the filter is reset and
                    // mefId records which order to select once the list is reloaded.
                    if (mefFilter != TvMefFilter.AnyFilter)
                    {
                        mefId = fabjob.ID;
                        ResetTreeViewFilter();
                        reloadMef = true;

                        if (selectedButton != (ButtonItem)Form.btnAnyFilter)
                            selectedButton = (ButtonItem)Form.btnAnyFilter;
                    }

                    if (Param.DrawingStatus)
                    {
                        // With DrawingStatus on, the multi-value fabjob state selector is reset to
                        // All; otherwise the archive selector is reset, and only one of the two is
                        // checked.
                        if (!Form.fabjobStateFilterSelector.GetSelectedValues().Contains(MefStatusFilter.All))
                        {
                            mefId = fabjob.ID;

                            // The change handler is detached while the value is set, so the reset
                            // does not start its own reload; the reload happens once, further
                            // down.
                            Form.fabjobStateFilterSelector.ValueChanged -= OnFabjobStateFilterChanged;
                            Form.fabjobStateFilterSelector.Value = MefStatusFilter.All;
                            Form.fabjobStateFilterSelector.ValueChanged += OnFabjobStateFilterChanged;

                            reloadMef = true;
                        }
                    }
                    else if (Form.mefStateFilterSelector.Value != MefArchiveStatusFilter.All)
                    {
                        mefId = fabjob.ID;

                        Form.mefStateFilterSelector.ValueChanged -= OnMefStateFilterChanged;
                        Form.mefStateFilterSelector.Value = MefArchiveStatusFilter.All;
                        Form.mefStateFilterSelector.ValueChanged += OnMefStateFilterChanged;

                        reloadMef = true;
                    }

                    // When another tab is active, only the tab is switched here. SelectLevelNav is
                    // called directly only when the order tab was already active and a filter was
                    // reset.
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelMef;
                    else if (reloadMef) SelectLevelNav(false, null);

                    // When no filter reset set mefId, the order is visible already and is
                    // selected straight in the tree.
                    if (mefId <= -1)
                        SelectFirstNode(fabjob.ID);
                }
            }
        }
    }
}
