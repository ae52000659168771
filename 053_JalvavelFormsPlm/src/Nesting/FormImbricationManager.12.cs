using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using Jalvavel.Base.Core;
using Jalvavel.Business.Core.Utility.Base;
using Jalvavel.Business.Data.Base.Customers;
using Jalvavel.Business.Data.Base.Instance;
using Jalvavel.Business.Data.Base.Profiles;
using Jalvavel.Business.Data.Plm.Fabjob;
using Jalvavel.Business.Data.Plm.Job.Imbrications;
using Jalvavel.Business.Data.Plm.Job.Operations;
using Jalvavel.Business.Data.Plm.Job.Part;
using Jalvavel.Business.Data.Plm.Project;
using Jalvavel.Business.Data.Stock.Items;
using Jalvavel.Business.Logic;
using Jalvavel.Business.Logic.Base.Instance;
using Jalvavel.Business.Logic.Base.Modules;
using Jalvavel.Business.Tst;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.ProfBti;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Job.Imbrications;
using NormeLin.Plm.Job.Operations;
using NormeLin.Plm.Job.Parts;
using NormeLin.Plm.Project;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using ZalneBexs.Data.Base.Customers;
using ZalneBexs.Data.Base.Instances;
using ZalneBexs.Data.Base.Profiles;
using ZalneBexs.Data.Plm.FabJobs;
using ZalneBexs.Data.Plm.Imbrications;
using ZalneBexs.Data.Plm.Operation;
using ZalneBexs.Data.Plm.Projects;
using ZalneBexs.Data.Stock.Item;
using Jalvavel.Processes.Base.Instance;
using Jalvavel.Processes.Base.Modules;
using Jalvavel.Processes.Plm.Fabjob;
using Jalvavel.Toollys;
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
            // A filter tree selection from a different filter reloads the nesting tree for that
            // filter before any navigation, so the lookups below see its nodes.
            if (ztg != TvMefFilter.None && ztf.ID != e.FilterId)
                RefreshTvImbrication(e.FilterId);

            if (e.TypeData == MefTypeData.MefData)
            {
                // Only when the clicked job differs from the current row (or none is loaded) is
                // the job grid reloaded; a missing MEF_ID reads as -1 and so never matches.
                if (zsl == null || zsl.MEF_ID.ToInt32(-1) != e.MefID)
                {
                    // The job is fetched and loaded only if it is not already in the grid and the
                    // job level is not showing, since that level loads its own grid on selection.
                    if (CheckMefIdLoaded(e.MefID) == false && Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                        LoadMefFilter(Fabjob_Factory.GetByMefId(e.MefID,false).GetFirst());

                    // Changing the tab raises the level load itself; when the tab is already
                    // selected no change event fires, so the level is reloaded explicitly without
                    // a tree refresh.
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelComposition)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelComposition;
                    else
                        SelectLevelNav(false);

                }
                else
                {
                    if (Form.spTabStrip1.SelectedTab != Form.btnLevelComposition)
                        Form.spTabStrip1.SelectedTab = Form.btnLevelComposition;
                }
            }
            else if (e.TypeData == MefTypeData.NestingData)
            {
                if (zsl == null || zsl.MEF_ID.ToInt32(-1) != e.MefID)
                {
                    if (CheckMefIdLoaded(e.MefID) == false && Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                        LoadMefFilter(Fabjob_Factory.GetByMefId(e.MefID,false).GetFirst());

                    // Same navigation as the composition case, targeting the nesting level
                    // instead.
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
                // Nesting sheets sit one level below the root nodes; the first sheet whose Tag
                // equals the requested number is opened and the search stops there. If none
                // matches, nothing is opened.
                foreach (Node nesBons in Form.tvImbrication.Nodes)
                {
                    foreach (Node bonDebit in nesBons.Nodes)
                    {
                        if (bonDebit is NodeBonDebit nodeDebit)
                        {
                            // Convert.ToInt32 throws if a sheet node carries a Tag that is not
                            // numeric.
                            if (Convert.ToInt32(nodeDebit.Tag) == e.NesBon)
                            {
                                LoadMefNodeImbrication(nodeDebit);
                                return;
                            }
                        }
                    }
                }
            }
            else if (e.TypeData == MefTypeData.None)
            {
                // No job data: go back to the job level, reloading it directly when it is already
                // the selected tab.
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
            // The sender is expected to be a sheet node; any other sender becomes null and the
            // call does nothing.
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
            zsz = Form.tvImbrication.CurrentOptimizeCuttingNode;
            zta = Form.tvImbrication.CurrentOptimizeCuttingItemNode;
        }

        private void OnClick_btnCancelManager(object sender, EventArgs e)
        {
            zsf = false;
            RefreshWorkflowRoute();

            if (zvb != null)
                zvb.Focus();

            EnableNavigation(true);
        }

        private void OnClick_btnExecManager(object sender, EventArgs e)
        {
            // Pending loading is aborted before the route is refreshed in execution mode.
            if (zud != null)
                zud.AbordLoading();

            zsf = true;
            RefreshWorkflowRoute();
        }

        private void OnOthreadGanttLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The background result is only applied when it is a duration dictionary keyed by job
            // id; anything else is ignored.
            if (e.Result != null && e.Result is Dictionary<int, double>)
            {
                Dictionary<int, double> dicDurationCast = (Dictionary<int, double>) e.Result;
                if (dicDurationCast.Count > 0)
                {
                    try
                    {
                        // Binding updates are suspended while durations are written so the grid is
                        // not refreshed once per row; the finally block restores them even if a
                        // write throws.
                        base.SuspendBindingNormeLinBase = true;

                        foreach (var storedTim in dicDurationCast)
                        {
                            // Jobs no longer present in the loaded table are skipped.
                            Fabjob_Row currentRow = zsk.FindPrimaryKey(storedTim.Key);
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
            // The flag blocks navigation reloads entirely, so tab changes made while it is set
            // have no effect.
            if (zut)
                return;

            zvb = focusControl;

            // The nesting tree load is cancelled and the current nodes cleared before switching,
            // so a stale load cannot fill the new level.
            Form.tvImbrication.CancelLoading();
            zsz = null;
            zta = null;

            #region tabMef
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                // Recalculation and control actions have no job context on the filter level.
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
                // The control action is enabled only for a loaded job whose MEF_CHECK is 1; null
                // or unreadable values count as 0.
                Form.btnControl.Enabled = zsl != null && zsl.MEF_CHECK.ToInt32(0) == 1;
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelImbrication)
            {
                LoadMefImbrication();
                Form.btnControl.Enabled = zsl != null && zsl.MEF_CHECK.ToInt32(0) == 1;
            }
            #endregion

            if (withRefresh)
                RefreshTvImbrication();
        }

        private void LoadTabFilter()
        {
            #region Tab Filters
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
            if (Form.dgvMef.IsBusy == false)
                Form.dgvMef.LoadDataAuto();
        }

        private void LoadCompositionFilter()
        {
            Form.dgvComposition.LoadDataAuto();
        }

        private void LoadMefImbrication()
        {
            zsz = null;
            zta = null;
            bool stock;

            // With no job selected, -1 is passed as the job id.
            int mefId = zsl != null ? zsl.MEF_ID.ToInt32(-1) : -1;
            // Without the supplies module or company stock management, the stock toggle button
            // decides; otherwise stock is always included.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.SuppliesManagement) == false || CurrentCompany.StockManagement == false)
            {
                stock = Form.btnStock.Checked;
            }
            else
            {
                stock = true;
            }

            // The active filter button selects the filter mode; every mode but Any passes the
            // current filter id, and Any passes -1. If no button matches, the tree is left as is.
            if (zte == Form.btnAnyFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Any, -1, stock);
            }
            else if (zte == Form.btnProfileFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Profil, ztf.ID, stock);
            }
            else if (zte == Form.btnProjectFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Project, ztf.ID, stock);
            }
            else if (zte == Form.btnCustomerFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Customer, ztf.ID, stock);
            }
            else if (zte == Form.btnStatusFilter)
            {
                Form.tvImbrication.RefreshImbrication(mefId, CurrentCompany.ID, FilterMode.Status, ztf.ID, stock);
            }
        }

        private void RefreshTvImbrication()
        {
            // The tree is only reloaded once it exists.
            if (ztv != null)
                ztv.LoadTree(zsc, ztg, CurrentFilterId);
        }

        private void LoadMefNodeImbrication(NodeBonDebit node)
        {
            if (node != null)
            {
                if (node.Function != null)
                {
                    Function func = new Function(node.Function);
                    // A locked job opens the sheet read-only by removing create, delete and modify
                    // rights from this copy of the function, leaving the node's own rights
                    // unchanged.
                    if (zsl != null)
                    {
                        if (zsl.IsLock())
                        {
                            func.bCreation = false;
                            func.bDelete = false;
                            func.bModification = false;
                        }
                    }
                    // The sheet number travels as the parameter and is cleared once the form is
                    // opened, so later uses of the function do not reuse it.
                    func.Parameter = new[] { node.Tag };

                    CurrentEditNpsRow();

                    zsw = SendRibbonDroitManager(func);
                    if (zsw != null)
                    {
                        zsw.SpDisposing += OnDisposing_EmbeddedImbricationForm;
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
            // Loaded once per company on first use and cached afterwards.
            if (zto == null)
            {
                zto = ProfileBizLength_Factory.GetByCPY_ID(CurrentCompany.ID);
            }

            return zto;
        }

        private PlateBizLen_Table GetListPlateBizLen()
        {
            if (ztp == null)
            {
                ztp = PlateBizLen_Factory.GetByCpyId(CurrentCompany.ID);
            }

            return ztp;
        }
        private void OpenFabjobManager()
        {
            if (zsl != null)
            {
                // The job editor opens only while saving is possible and the job grid is not in
                // edit mode, so the editor does not compete with unsaved grid input.
                if (Form.tsBtnSave.Enabled)
                {
                    if (Form.dgvMef.EditGrid == false)
                    {
                        FormFabJobManager modal = new FormFabJobManager();
                        if (zsl.IsLock())
                        {
                            // A locked job is opened with an empty rights set.
                            modal.SetDroits(new Function());
                        }
                        else
                        {
                            modal.SetDroits(Function);
                        }

                        modal.FermetureSurAutreSaisie = true;
                        modal.FabJobTable = zsk;
                        modal.FabJobRow = zsl;
                        modal.LnkIdExport = zue;
                        modal.CanAddPart = Function != null && Function.bModification;

                        OpenModalManagedForm(modal, true, Traduction.TradWord("Gestion de Fiche"));
                        // The job route is reloaded only when the editor reports changes.
                        if (modal.NeedRefresh == true)
                            LoadFabjobRoute(zsl, true);
                    }
                }
            }
        }

        protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormLoad(formManager, managedForm);

            if (Variables.IsModeDebugTech)
            {
                // This dereferences the current job, so it assumes a job is loaded in technical
                // debug mode.
                formManager.SetTitleExtension(string.Format(" - [{0}]", zsl.MEF_ID.ToString()));
            }

            // A part editor opened from a single selected composition row keeps its keys as they
            // are and skips the company and job keys.
            if (managedForm is FormPartManager && Form.dgvComposition.SelectedRow.Count == 1)
            {
                return;
            }

            managedForm.SetCle0(CurrentCompany.Name, CurrentCompany.ID);
            // The job keys require a loaded job row.
            managedForm.SetCle1(zsl.MEF_NAM.ToString(), Convert.ToInt32(zsl.MEF_ID));
        }
        #endregion
    }
}
