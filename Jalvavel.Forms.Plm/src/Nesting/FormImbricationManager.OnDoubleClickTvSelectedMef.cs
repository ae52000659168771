/*
 * Drives navigation in the nesting manager. Double-clicks in the MEF explorer select the matching
 * fabjob, switch the ribbon tab and, for nesting nodes, open the matching cutting slip from the
 * nesting tree. SelectLevelNav reloads whichever grid or tree belongs to the selected tab. Several
 * fields are shared across these handlers: currentFabjob, filterElement, selectedButton, the
 * current bar nodes and focusedControl. A background Gantt worker writes computed durations back
 * into fabjobTable rows. Forms opened from here are handed the company and fabjob as their keys.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Plm.Fabjob;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using static System.Resources.ResXFileRef;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region Gestion des fonctions
        private void OnDoubleClickTvSelectedMef(object sender, NodeMefExplorerEventArgs e)
        {
            // When a specific filter is active and the clicked node belongs to a different filter,
            // the explorer tree is reloaded for the event's filter before anything is selected.
            if (mefFilter != TvMefFilter.AnyFilter && filterElement.ID != e.FilterId)
                RefreshTvImbrication(e.FilterId);

            if (e.TypeData == MefTypeData.Fabjob)
            {
                // The fabjob is re-selected only when none is current or the current one has
                // another MEF id; an unreadable id falls back to -1.
                if (currentFabjob == null || currentFabjob.MEF_ID.ToInt32(-1) != e.MefID)
                {
                    // If AutoSelectCurrentEntity reports no match and the MEF tab is not showing,
                    // the grid is positioned on the first fabjob fetched for that MEF id.
                    if (AutoSelectCurrentEntity(e.MefID) == false && Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                        RowPositionFab(Fabjob_Factory.GetByMefId(e.MefID,false).GetFirst());

                    // Assigning the tab that is already selected changes nothing, so in that case
                    // the level is reloaded directly, without refreshing the explorer tree.
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelComposition)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelComposition;
                    else
                        SelectLevelNav(false);

                }
                else
                {
                    // The same fabjob is already current, so only the tab is switched and no
                    // reload is forced.
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelComposition)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelComposition;
                }
            }
            else if (e.TypeData == MefTypeData.Nesting)
            {
                if (currentFabjob == null || currentFabjob.MEF_ID.ToInt32(-1) != e.MefID)
                {
                    if (AutoSelectCurrentEntity(e.MefID) == false && Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                        RowPositionFab(Fabjob_Factory.GetByMefId(e.MefID,false).GetFirst());

                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelImbrication)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelImbrication;
                    else
                        SelectLevelNav(false);

                }
                else
                {
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelImbrication)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelImbrication;
                }
                // Scans the two-level tree, top nodes then their children, and opens the first
                // NodeBonDebit whose Tag converts to e.NesBon, then returns; with no match nothing
                // opens.
                foreach (Node nesBons in Form.tvImbrication.Nodes)
                {
                    foreach (Node bonDebit in nesBons.Nodes)
                    {
                        if (bonDebit is NodeBonDebit nodeDebit)
                        {
                            if (Convert.ToInt32(nodeDebit.Tag) == e.NesBon)
                            {
                                LoadMefNodeImbrication(nodeDebit);
                                return;
                            }
                        }
                    }
                }
            }
            else if (e.TypeData == MefTypeData.Filter)
            {
                // Filter nodes always lead to the MEF level, reloading it when that tab is already
                // shown.
                if (Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                    Form.spTabStrip1.SelectedTab = Form.btnLevelMef;
                else
                    SelectLevelNav(false);
            }
        }

        private void OnClick_sbExcelBarreList(object sender, EventArgs e)
        {
            ExportExcelAuto();
        }

        private void OnClick_sbDirectExportExcel(object sender, EventArgs e)
        {
            // A sender that is not a NodeBonDebit becomes null here, and LoadMefNodeImbrication
            // then does nothing.
            LoadMefNodeImbrication(sender as NodeBonDebit);
        }

        private void OnCurrentCellChanged_dgvCellule(object sender, EntityChangedEventArgs e)
        {
        }

        private void OnClick_tbBackFabjob(object sender, EventArgs e)
        {
        }

        private void OnClick_btnFilter(object sender, EventArgs e)
        {
            // Stores the tree's current optimize-cutting node and item node; SelectLevelNav and
            // LoadMefImbrication clear both again.
            currentBarNode = Form.tvImbrication.CurrentOptimizeCuttingNode;
            currentBarItemNode = Form.tvImbrication.CurrentOptimizeCuttingItemNode;
        }

        private void OnClick_btnCancelManager(object sender, EventArgs e)
        {
            // Cancel leaves update mode, refreshes the route and then gives focus back to the
            // control saved by the last SelectLevelNav call.
            isUpdating = false;
            RefreshWorkflowRoute();

            if (focusedControl != null)
                focusedControl.Focus();

            EnableNavigation(true);
        }

        private void OnClick_btnExecManager(object sender, EventArgs e)
        {
            // Any loading still tracked by the progress monitor is aborted before update mode
            // starts.
            if (progressMonitorManager != null)
                progressMonitorManager.AbordLoading();

            isUpdating = true;
            RefreshWorkflowRoute();
        }

        private void OnOthreadGanttLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker result is expected to map fabjob primary keys to durations; any other
            // result type, or an empty map, leaves the rows unchanged.
            if (e.Result != null && e.Result is Dictionary<int, double>)
            {
                Dictionary<int, double> dicDurationCast = (Dictionary<int, double>) e.Result;
                if (dicDurationCast.Count > 0)
                {
                    try
                    {
                        // Bindings stay suspended while the durations are written, and the finally
                        // block resumes them even when an exception was logged.
                        base.SuspendBindingNormeLinBase = true;

                        foreach (var storedTim in dicDurationCast)
                        {
                            // Keys with no matching row in fabjobTable are skipped; each matching
                            // row receives the duration in MEF_TIM.
                            Fabjob_Row currentRow = fabjobTable.FindPrimaryKey(storedTim.Key);
                            if (currentRow != null)
                                currentRow.MEF_TIM = storedTim.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                    finally
                    {
                        base.SuspendBindingNormeLinBase = false;
                    }
                }
            }
        }
        /// <summary>
        /// Load ribbon navigation level and global refresh
        /// </summary>
        private void SelectLevelNav(bool withRefresh, Control focusControl = null)
        {
            // While locked, nothing is reloaded and the saved focus control is left as it was.
            if (isLocked)
                return;

            // Kept for OnClick_btnCancelManager, which refocuses this control.
            focusedControl = focusControl;

            // Pending tree loading is cancelled and the stored cutting nodes are cleared so that
            // no selection from the previous level survives.
            Form.tvImbrication.CancelLoading();
            currentBarNode = null;
            currentBarItemNode = null;

            #region tabMef
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                // At the filter level no fabjob context applies, so recalculation and control are
                // disabled.
                Form.btnRecalcTimes.Enabled = false;
                Form.btnControl.Enabled = false;
                LoadTabFilter();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelMef)
            {
                LoadMefFilter();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelComposition)
            {
                LoadCompositionFilter();
                // Control is enabled only for a current fabjob whose MEF_CHECK equals 1; a missing
                // value counts as 0.
                Form.btnControl.Enabled = currentFabjob != null && currentFabjob.MEF_CHECK.ToInt32(0) == 1;
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelImbrication)
            {
                LoadMefImbrication();
                Form.btnControl.Enabled = currentFabjob != null && currentFabjob.MEF_CHECK.ToInt32(0) == 1;
            }
            #endregion

            // The explorer tree is rebuilt only when the caller asks for it; the double-click
            // handler passes false.
            if (withRefresh)
                RefreshTvImbrication();
        }

        private void LoadTabFilter()
        {
            #region Tab Filters
            // Loads the grid of whichever filter tab is selected; any other tab loads nothing.
            if (Form.tsFilter.SelectedTab == Form.tiProjectFilter)
            {
                LoadProjectFilter();
            }
            else if (Form.tsFilter.SelectedTab == Form.tiProfileFilter)
            {
                LoadProfileFilter();
            }
            else if (Form.tsFilter.SelectedTab == Form.tiCustomerFilter)
            {
                LoadCustomerFilter();
            }
            else if (Form.tsFilter.SelectedTab == Form.tiStatusFilter)
            {
                LoadStatusFilter();
            }
            #endregion
        }

        private void LoadMefFilter()
        {
            // The MEF grid is not reloaded while it is still busy; the other grids reload
            // unconditionally.
            if (Form.dgvMef.IsBusy == false)
                Form.dgvMef.LoadDataAuto();
        }

        private void LoadCompositionFilter()
        {
            Form.dgvComposition.LoadDataAuto();
        }

        private void LoadMefImbrication()
        {
            currentBarNode = null;
            currentBarItemNode = null;
            bool stock;

            // Without a current fabjob, -1 is passed as the MEF id.
            int mefId = currentFabjob != null ? currentFabjob.MEF_ID.ToInt32(-1) : -1;
            // Stock follows the btnStock toggle when the supplies module is missing or the company
            // has no stock management; otherwise it is forced to true.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.SuppliesManagement) == false || CurrentCompany.StockManagement == false)
            {
                stock = Form.btnStock.Checked;
            }
            else
            {
                stock = true;
            }

            // The filter button currently selected decides the filter mode. The any-filter case
            // passes -1 instead of filterElement.ID. If no known button is selected, the tree is
            // not refreshed.
            if (selectedButton == Form.btnAnyFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Any, -1, stock);
            }
            else if (selectedButton == Form.btnProfileFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Profil, filterElement.ID, stock);
            }
            else if (selectedButton == Form.btnProjectFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Project, filterElement.ID, stock);
            }
            else if (selectedButton == Form.btnCustomerFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Customer, filterElement.ID, stock);
            }
            else if (selectedButton == Form.btnStatusFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Status, filterElement.ID, stock);
            }
        }

        private void RefreshTvImbrication()
        {
            // Nothing happens until the explorer exists; it is reloaded with the current company,
            // filter mode and filter id.
            if (mefExplorer != null)
                mefExplorer.LoadTree(companyElement, mefFilter, filterElement.ID);
        }

        private void LoadMefNodeImbrication(NodeBonDebit node)
        {
            if (node != null)
            {
                if (node.Function != null)
                {
                    // The rights are built from the node's function; for a locked fabjob,
                    // creation, deletion and modification are all turned off.
                    Function func = new Function(node.Function);
                    if (currentFabjob != null)
                    {
                        if (currentFabjob.IsLock())
                        {
                            func.bCreation = false;
                            func.bDelete = false;
                            func.bModification = false;
                        }
                    }
                    // The slip's Tag is the only parameter handed to the opened form.
                    func.Parameter = new[] { node.Tag };

                    CurrentEditNpsRow();

                    // Once a child form is opened, its disposal is routed to
                    // OnNestingFormDisposing and the parameter is cleared; if no form opens, it
                    // stays set.
                    childForm = SendRibbonDroitManager(func);
                    if (childForm != null)
                    {
                        childForm.SpDisposing += OnNestingFormDisposing;
                        func.Parameter = null;
                    }
                }
            }
        }

        #endregion

        #region Helpers
        private void LoadProfileFilter()
        {
            Form.dgvProfileFilter.LoadDataAuto();
        }

        private void LoadStatusFilter()
        {
            Form.dgvStatusFilter.LoadDataAuto();
        }

        private void LoadCustomerFilter()
        {
            Form.dgvCustomerFilter.LoadDataAuto();
        }

        private void LoadProjectFilter()
        {
            Form.dgvProjectFilter.LoadDataAuto();
        }

        private ProfileBizLength_Table GetProfileBizLengthList()
        {
            // Loaded from the current company on the first call; later calls return the cached
            // table.
            if (profileBizLengthTable == null)
            {
                profileBizLengthTable = ProfileBizLength_Factory.GetByCPY_ID(CurrentCompany.ID);
            }

            return profileBizLengthTable;
        }

        private PlateBizLen_Table GetListPlateBizLen()
        {
            // Cached the same way as the profile lengths: fetched once for the current company,
            // then reused.
            if (plateBizLenTable == null)
            {
                plateBizLenTable = PlateBizLen_Factory.GetByCpyId(CurrentCompany.ID);
            }

            return plateBizLenTable;
        }
        private void OpenFabjobManager()
        {
            // Opens only with a current fabjob, saving enabled and the MEF grid not in edit mode;
            // otherwise the call does nothing.
            if (currentFabjob != null)
            {
                if (Form.tsBtnSave.Enabled)
                {
                    if (Form.dgvMef.EditGrid == false)
                    {
                        FormFabJobManager modal = new FormFabJobManager();
                        // A locked fabjob gets an empty Function as its rights; otherwise the
                        // manager's own rights are passed on.
                        if (currentFabjob.IsLock())
                        {
                            modal.SetDroits(new Function());
                        }
                        else
                        {
                            modal.SetDroits(Function);
                        }

                        modal.FermetureSurAutreSaisie = true;
                        modal.FabJobTable = fabjobTable;
                        modal.FabJobRow = currentFabjob;
                        modal.LnkIdExport = stockLinkCount;
                        // Adding parts requires modification rights on the manager's function.
                        modal.CanAddPart = Function != null && Function.bModification;

                        OpenModalManagedForm(modal, true, Traduction.TradWord("Gestion de Fiche"));
                        // The route is reloaded only when the modal reports that it changed
                        // something.
                        if (modal.NeedRefresh == true)
                            LoadFabjobRoute(currentFabjob, true);
                    }
                }
            }
        }

        protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormLoad(formManager, managedForm);

            // In technical debug mode, the MEF id of the current fabjob is appended to the opened
            // form's title.
            if (Variables.IsModeDebugTech)
            {
                formManager.SetTitleExtension(string.Format(" - [{0}]", currentFabjob.MEF_ID.ToString()));
            }

            // A part manager opened with exactly one composition row selected returns before any
            // keys are set.
            if (managedForm is FormPartManager && Form.dgvComposition.SelectedRow.Count == 1)
            {
                return;
            }

            // Key 0 is the company name and id; key 1 is the current fabjob's name and MEF id.
            managedForm.SetCle0(CurrentCompany.Name, CurrentCompany.ID);
            managedForm.SetCle1(currentFabjob.MEF_NAM.ToString(), Convert.ToInt32(currentFabjob.MEF_ID));
        }
        #endregion
    }
}
