/*
 * Reacts to user and worker events on a production dispatch form. Choosing a group row filters the
 * workstation and path views and redraws the layout. Ribbon, layout and menu clicks open function
 * windows: the caller first has to get past a save prompt, then the method fills
 * Function.Parameter, opens the window through SendRibbonDroitManager, hooks its close and dispose
 * events, and clears the parameter. A background worker loads the data and then hands display back
 * to the UI thread. A change of workstation in the layout re-filters the rows and refreshes the
 * process tree and its info display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Plm.Nesting;
using ElnoRa.Data.Alridex.Production;
using NormeLin.Plm.Nestdet;
using ElnoRa;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Fabjob;
using ElnoRa.Data.Alridex.LayoutGamme;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Solrozo.Base.Helpers;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region Private Fields

        /// <summary>
        /// Prefix of a DataView.RowFilter expression; ctsDataRequired appends the numeric type code
        /// to it.
        /// </summary>
        private const string NestingTypeFilter = "NES_TYP = ";

        private Nesting_Table _nestingTable;
        private NestDetViewTable _nestDetViewTable;
        private Function _function_Postes_Gabarit;
        private Function _function_Postes_Donnees;
        /// <summary>
        /// Checked as a guard: the nesting and fabric functions only run when it is above zero, and
        /// the background load sets b_ModelLoading when it is positive.
        /// </summary>
        private int _fabJobCount;
        private Fabjob_Row _fabJobRowSelected;
        private NestDetViewRow _rowNestDetSelected;
        private ManagedForm form_Function;
        /// <summary>
        /// Set when the background load fails. The manager then closes the next time a function
        /// window is closed.
        /// </summary>
        private bool b_Quit;
        /// <summary>
        /// True while layout_ViewLoaded rebuilds workstation state. Any FillInfoEntity call made
        /// during that time does nothing.
        /// </summary>
        private bool b_WServiceNotAccessible;
        private bool b_ModelLoading;
        private List<ProductionEntity> listProductionEntity;

        #endregion

        #region Function Management

        /// <summary>
        /// Runs only when the row really changes, so selecting the same row again causes no redraw.
        /// Painting is suspended while both view tables get their new filter, so the layout is
        /// repainted once rather than after each filter assignment.
        /// </summary>
        private void GrpFabTableView_SelectedChanged(NormeLin.Plm.Nestdet.NestDetViewRow value)
        {
            if (selectedNestDetViewRow != value)
            {
                //suspend Painting Layout
                GetSelectedLayout().SuspendPainting = true;

                selectedNestDetViewRow = value;

                if (selectedNestDetViewRow != null)
                {
                    // Looks up the group that owns the selected row by its GRP_ID. The same group
                    // row is then set as the filter on both tables, which keeps the workstation
                    // and path views in step.
                    NormeLin.Plm.GrpFab.GrpFab_Row grpFab_Row = wsPathViewTable.GrpFabTable.FindPrimaryKey(selectedNestDetViewRow.GRP_ID);

                    workstationViewTable.GrpFabFilter = grpFab_Row;
                    wsPathViewTable.GrpFabFilter = grpFab_Row;
                }
                else
                {
                    // A null selection clears both filters, so every workstation and path shows
                    // again.
                    wsPathViewTable.GrpFabFilter = null;
                    workstationViewTable.GrpFabFilter = null;
                }

                //Resume Painting to update Scheme
                GetSelectedLayout().SuspendPainting = false;

                // Explicit refresh after painting resumes, so the scheme shows the new filters.
                GetSelectedLayout().Refresh();

                FillWorkstationEntity();
            }
        }

        /// <summary>
        /// Supplies the table behind a ribbon button. The plate button gets rows filtered with
        /// "NES_TYP = 2", the linear button gets "NES_TYP = 1", and any other button gets a copy of
        /// the whole table. With no source table the result is null.
        /// </summary>
        private void ctsDataRequired(object sender, DataRequiredEventArgs e)
        {
            if (mefNestingTable != null)
            {
                DataTable dt = null;

                using (DataView dv = new DataView(mefNestingTable.GetTable()))
                {
                    if (e.ButtonItem == Form.btnPlateNesting)
                        dv.RowFilter = NestingTypeFilter + 2.ToString();
                    else if (e.ButtonItem == Form.btnLinearNesting)
                        dv.RowFilter = NestingTypeFilter + 1.ToString();

                    // ToTable copies the filtered rows, so the result stays usable after the
                    // DataView is disposed at the end of the using block.
                    dt = dv.ToTable();
                }

                e.DataTable = dt;
            }
            else
                e.DataTable = null;
        }

        private void ctsElementClicked(object sender, ElementClicEventArgs e)
        {
            // If unsaved changes exist, the user is asked to save. Enabled is tested again
            // afterwards, so if the user leaves changes unsaved no window opens.
            if (Form.tsBtnSave.Enabled) ForceUserToSave();

            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = null;

                // The plate button maps to _function_Postes_Donnees and the linear button maps to
                // _function_Postes_Gabarit. Any other button leaves function null and nothing
                // happens.
                if (e.ButtonItem == Form.btnPlateNesting)
                    function = _function_Postes_Donnees;
                else if (e.ButtonItem == Form.btnLinearNesting)
                    function = _function_Postes_Gabarit;

                if (function != null)
                {
                    // The clicked element id is passed as the only parameter. It is reset to null
                    // after the window opens, so it cannot leak into a later call of the same
                    // Function.
                    function.Parameter = new object[] { e.Id };

                    PrepareFunctionForm();

                    ApplyFunctionSecurity();

                    formFunction = SendRibbonDroitManager(function);

                    #region Event Closed

                    if (formFunction != null)
                    {
                        formFunction.SpDisposing += formFunction_SpDisposing;
                        formFunction.Closed += formFunction_Closed;
                    }

                    #endregion

                    //Clear parameter
                    function.Parameter = null;
                }
            }
        }

        /// <summary>
        /// Returns silently if there is no selected fab job row, no fab jobs, no function, or the
        /// function lacks creation rights. Otherwise it loads the detail rows for the job's MEF_ID
        /// (-1 if not convertible) and the given nesting type.
        /// </summary>
        private void ExecuteLinearNesting(Function function, NestingType nestingType)
        {
            if (fabjobRow == null)
                return;

            if (_fabJobCount <= 0)
                return;

            if (function == null)
                return;

            if (function.bCreation == false)
                return;

            Nestdet_Table nestDet_Table =
                Nestdet_Factory.GetNestDetTableForNesting(
                    fabjobRow.MEF_ID.ToInt32(-1),
                    NestingType.Definition
                    , nestingType,
                    -1, true, false);

            // Stops with a translated message if no detail rows exist, since the opened window
            // needs at least one.
            if (nestDet_Table.Count <= 0)
            {
                MessageBox.Show(Traduction.TradWord("Vous devez créer au moins une nomenclature de profilés."), "", SP_Message_Image.Question);
                return;
            }

            // Parameter order is id, name, then the detail table; the receiving function depends
            // on that order.
            function.Parameter = new object[] { fabjobRow.MEF_ID, fabjobRow.MEF_NAM, nestDet_Table };

            PrepareFunctionForm();

            ApplyFunctionSecurity();

            formFunction = SendRibbonDroitManager(function);

            #region Event Closed

            if (formFunction != null)
            {
                formFunction.SpDisposing += formFunction_SpDisposing;
                formFunction.Closed += formFunction_Closed;
            }

            #endregion

            //Clear parameter
            function.Parameter = null;
        }

        private void ExecuteFabricFunction(Function function)
        {
            // Runs only when the detected manager version, cast to int, equals 1000, and a fab job
            // row exists with a positive count. The job id is passed, with 0 if it cannot be
            // converted.
            if (function != null && (int)ActcutManager.DetectedVersion == 1000)
            {
                if (fabjobRow != null)
                {
                    if (_fabJobCount > 0)
                    {
                        // Manage_Creation_Production
                        function.Parameter = new object[] { fabjobRow.MEF_ID.ToInt32(0) };

                        PrepareFunctionForm();

                        ApplyFunctionSecurity();

                        formFunction = SendRibbonDroitManager(function);

                        if (formFunction != null)
                        {
                            formFunction.SpDisposing += formFunction_SpDisposing;
                            formFunction.Closed += formFunction_Closed;
                        }

                        //Clear parameter
                        function.Parameter = null;
                    }
                }
            }
        }

        #endregion

        #region Layout Event Handlers

        private void ctsLayout_EndProcess(object sender, EventArgs e)
        {
            OnEndProgressBar();
        }

        private void ctsLayout_PerformProcess(object sender, EventArgs e)
        {
            OnPerformProgressBar();
        }

        private void ctsLayout_StartProcess(object sender, StartDisplayWsEventArgs e)
        {
            // Starts the progress bar with the layout's occurrence count; each PerformProcess
            // event advances it and EndProcess closes it.
            OnStartProgressBar(e.NbOccur, 5, false);
        }

        /// <summary>
        /// Same save gate as ctsElementClicked. The clicked node supplies both the Function to open
        /// and its Tag, which is passed as the single parameter.
        /// </summary>
        private void ctsLayout_ObjectClicked(NodeBonDebit nodeBonDebit)
        {
            if (Form.tsBtnSave.Enabled) ForceUserToSave();

            if (Form.tsBtnSave.Enabled == false)
            {
                if (nodeBonDebit != null)
                {
                    if (nodeBonDebit.Function != null)
                    {
                        nodeBonDebit.Function.Parameter = new object[] { nodeBonDebit.Tag };

                        #region Show window

                        PrepareFunctionForm();

                        ApplyFunctionSecurity();

                        formFunction = SendRibbonDroitManager(nodeBonDebit.Function);

                        if (formFunction != null)
                        {
                            formFunction.SpDisposing += formFunction_SpDisposing;
                            formFunction.Closed += formFunction_Closed;
                        }

                        #endregion

                        //Clear parameter
                        nodeBonDebit.Function.Parameter = null;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the manager if the background load failed. It then unhooks itself and drops
        /// formFunction so the next click can open a fresh window.
        /// </summary>
        private void formFunction_Closed(object sender, EventArgs e)
        {
            if (b_Quit)
                CloseAction();

            formFunction.Closed -= formFunction_Closed;
            formFunction = null;
        }

        /// <summary>
        /// DoEvents lets pending UI messages run first. The part tab is then made active and the
        /// workflow layout is rebuilt to show what the closed window changed.
        /// </summary>
        private void formFunction_SpDisposing(object sender, EventArgs e)
        {
            Application.DoEvents();

            if (Form.tabStripEntity.SelectedTab != Form.tiPart)
                Form.tabStripEntity.SelectedTab = Form.tiPart;

            UpdateLayoutWorkflow();

            formFunction.SpDisposing -= formFunction_SpDisposing;
        }

        #endregion

        #region Component Event Handlers

        /// <summary>
        /// Unhooks both worker handlers so reusing the worker does not run them twice. On error the
        /// message is shown and b_Quit is set, so closing a function window later also closes the
        /// manager.
        /// </summary>
        private void backgroundWorkerForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (sender is BackGroundWorkerForm backgroundWorkerForm)
            {
                backgroundWorkerForm.DoWork -= BackgroundWorkerForm_DoWork;
                backgroundWorkerForm.RunWorkerCompleted -= backgroundWorkerForm_RunWorkerCompleted;
            }

            if (e.Error != null)
            {
                MessageBox.Show(e.Error);
                b_Quit = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread. The loaded data is displayed through InvokeMethod, which
        /// keeps DisplayLoadedData off this thread.
        /// </summary>
        private void BackgroundWorkerForm_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_fabJobCount > 0)
                b_ModelLoading = true;

            //Load Nesting Fabjob Selected
            LoadSendToProductionData((BackGroundWorkerForm)sender);

            base.InvokeMethod(new MethodInvoker(DisplayLoadedData));
        }

        /// <summary>
        /// Does nothing until nestDetViewTable exists. A wait cursor covers the rebuild, and
        /// FilterWsId is -1 when the layout has no current workstation item, otherwise that
        /// workstation's WS_ID (-1 if not convertible).
        /// </summary>
        private void layout_ViewLoaded(ElnoRa.Data.Alridex.LayoutGamme.Layout layoutControlBase)
        {
            if (nestDetViewTable != null)
            {
                Form.btnFabError.Checked = false;

                Form.layout.Cursor = Cursors.WaitCursor;

                ResetWorkstationInfo();

                b_WServiceNotAccessible = true;

                if (layoutControlBase.CurrentWorksation != null
                    && layoutControlBase.CurrentWorksation.WorkstationItem != null)
                {
                    nestDetViewTable.FilterWsId = layoutControlBase.CurrentWorksation.WorkstationItem.WorkstationViewRow.WS_ID.ToInt32(-1);
                }
                else
                {
                    nestDetViewTable.FilterWsId = -1;
                }

                #region Process Entity associated to WORKSTATION 

                if (layoutControlBase.CurrentWorksation != null
                && layoutControlBase.CurrentWorksation.WorkstationItem != null)
                {
                    // When the workstation already shows info, the first selected production
                    // entity becomes the tree's default selection.
                    if (layoutControlBase.CurrentWorksation.WorkstationItem.WorkstationViewRow.DisplayedInfo != null)
                        Form.processProductionTreeView.DefaultSelectedProductionEntity = selectedProductionEntities[0];

                    // The tree title is only reset when no info is displayed or the workstation
                    // changed. For example, a filter of 7 against a tree WsId of 3 sets WsId to 7
                    // and retitles it with that workstation's name, or an empty title if no row
                    // has that key.
                    if (layoutControlBase.CurrentWorksation.WorkstationItem.WorkstationViewRow.DisplayedInfo == null ||
                        nestDetViewTable.FilterWsId != Form.processProductionTreeView.WsId)
                    {

                        Form.processProductionTreeView.WsId = nestDetViewTable.FilterWsId;

                        Ws_Row ws_Row = workstationViewTable.WsTable.FindPrimaryKey(Form.processProductionTreeView.WsId);
                        if (ws_Row != null)
                        {
                            Form.processProductionTreeView.SetTitle(ws_Row.WS_NAM.ToString());
                        }
                        else
                        {
                            Form.processProductionTreeView.SetTitle(string.Empty);
                        }
                    }
                }
                else
                {
                    Form.processProductionTreeView.WsId = -1;
                    Form.processProductionTreeView.SetTitle(string.Empty);
                }

                #endregion

                // Cleared before FillInfoEntity, because the guard would otherwise skip the info
                // refresh.
                b_WServiceNotAccessible = false;

                FillInfoEntity();

                Form.layout.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Only the DisplayedInfo property triggers a resize, since the info shown changes the
        /// space the layout needs.
        /// </summary>
        private void workstationViewTable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DisplayedInfo")
            {
                CalculateLayoutSize();
            }
        }

        private void FillInfoEntity()
        {
            if (!b_WServiceNotAccessible)
                workstationViewTable.SetInfoDisplay(selectedProductionEntities, true);
        }

        /// <summary>
        /// Empties the selection, then replays the click handler of the active tab to rebuild it;
        /// the bar tab also runs its refresh. Info and workstation entities are filled last, from
        /// that rebuilt selection.
        /// </summary>
        private void RefreshProductionEntities(object sender)
        {
            selectedProductionEntities.Clear();

            if (Form.tabStripEntity.SelectedTab == Form.tiBundle)
            {
                tiBundle_Click(sender, new EventArgs());
            }
            else if (Form.tabStripEntity.SelectedTab == Form.tiBar)
            {
                tiBar_Click(sender, new EventArgs());
                tiBar_Refresh(sender, new EventArgs());
            }
            else if (Form.tabStripEntity.SelectedTab == Form.tiPart)
            {
                tiPart_Click(sender, new EventArgs());
            }

            FillInfoEntity();

            FillWorkstationEntity();
        }

        #endregion
    }
}
