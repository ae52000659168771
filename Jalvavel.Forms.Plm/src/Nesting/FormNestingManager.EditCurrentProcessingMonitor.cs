/*
 * Implements part of the nesting manager's bar-grid behaviour: reopening the processing monitor
 * editor, and setting up the optimize-cutting popup from the rows selected in dgvOptimizeCutting.
 * The popup handler reads each selected OptimizeCutting, works out local flags for button
 * visibility and for the workstation query, then passes the collected bar GUIDs to an overload of
 * the same name. SetCbSelectBarMaterialEnabled and the two virtual hooks let derived managers
 * supply material combo loading and tool-path visibility; the base versions of both hooks return
 * false. After the monitor dialog is confirmed, nestBarMonitorTable is rebuilt from the stored
 * monitors before the grid is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Minosse;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Classe di gestione del processo di Nesting: tramite questa classe viene configurato correttamente il nesting a seconda delle impostazioni inserite
    /// </summary>
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        #region Methods


        /// <summary>
        /// Salva il monitor attuale per poi visualizzarne una schermata riassuntiva di tutti gli eventi/qty
        /// </summary>
        /// <param name="monitorID"></param>
        private void EditCurrentProcessingMonitor(int monitorID = -1)
        {
            // The monitor dialog opens only when ForceUserToSave returns false; when it returns
            // true, nothing else happens.
            if (!ForceUserToSave())
            {
                // The dialog receives the current company, the nesting row's MEF_ID and NES_ID,
                // and monitorID, which defaults to -1 when the caller names no monitor.
                using (var frm = new FormNestingMonitorManager(CurrentCompany.ID,
                    nestingRow.MEF_ID.ToInt32(), ((Nesting_Base_Row)nestingRow).NES_ID.ToInt32(), monitorID))
                {
                    frm.Load();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the monitors are read again by NES_ID, so the local table is
                        // rebuilt from that result rather than patched row by row.
                        Processing_Monitor_Table monitors = Processing_Monitor_Factory.GetByNesId(((Nesting_Base_Row)nestingRow).NES_ID.ToInt32());

                        // Between BeginProcess and EndProcess the existing rows are deleted and
                        // that deletion is accepted before the fetched monitors are added, so old
                        // and new rows are not mixed.
                        nestBarMonitorTable.BeginProcess();
                        this.nestBarMonitorTable.Delete(false);
                        nestBarMonitorTable.AcceptChanges();

                        nestBarMonitorTable.AddRowFromTable(monitors);

                        nestBarMonitorTable.EndProcess();

                        // The update runs after the table rebuild and before Refresh, so the
                        // redraw shows the updated bars.
                        this.UpdateCurrentOptimizeCutting();
                        this.dgvOptimizeCutting.Refresh();
                    }
                }
            }
        }
       

        /// <summary>
        /// Returns true when the manager is editable, the nesting is not VERTICAL_BAR_ROW and at
        /// least two selected grid rows are bound to OptimizeCutting. Counting stops at the second
        /// match, and rows bound to other types are ignored: one OptimizeCutting row plus one row
        /// bound to something else yields false.
        /// </summary>
        private bool bConditionMatrix()
        {
            if (!isReadOnly &&
                nestingType != NestingType.VERTICAL_BAR_ROW)
            {
                int bmckd = 0;
                foreach (System.Windows.Forms.DataGridViewRow selrow in this.dgvOptimizeCutting.SelectedRow)
                {
                    if (selrow.DataBoundItem is OptimizeCutting)
                    {
                        if (++bmckd > 1)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// All'apertura del popup viene caricato il cbo delle workstation in base alle barre selezionate sul datagrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCmbOptimizeCuttingPopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Simulation, tool-path and workstation controls are reset first, so with no selected
            // rows they stay hidden or disabled.
            Form.btnStartSimulation.Visible = false;
            #region Ridefinisco le variabili per l'ottimo
            string sRibMaxKey = "";
            string sRibMax = sRibMaxKey;
            string sTranslate;
            // b1 latches a bar produced in real time (multi-selection only), b2 latches a bar
            // whose NBM_FIN_ICON is 0, b3 marks a T piece without a macro haunch, bihv drives the
            // rib-max button and bcd the material combo.
            bool b1 = false, b2 = false, b3 = false;
            bool selectOptimizeButton = true;
            bool bCanGotoNestBar = false;
            bool bihv = false;
            bool bcd;
            bool bCanValidate = false;
            bool bHaveMacroHaunch = false;
            bool haveProductionManagerModule = false;
            bool isfinished = false;
            bool useBarevolution3x = false;

            // lPceID collects distinct piece IDs for the workstation query; lBarGuid receives one
            // GUID per selected bound bar for the closing overload call.
            List<Int32> lPceID = new List<Int32>();
            List<String> lBarGuid = new List<String>();
            OptimizeCutting optimizeCutting;
            #endregion

            Form.btnToolPath.Visible = false;
            Form.cbSelectBarWorkstation.Enabled = false;
            Form.cbSelectBarWorkstation.SelectedIndex = -1;

            // btnEditBars appears only for a selection of at least two bars, as decided by
            // bConditionMatrix.
            Form.btnEditBars.Visible = bConditionMatrix();

            // A single selection drives most buttons from that bar's own state. A selection of
            // zero rows falls through both branches and keeps the defaults.
            if (dgvOptimizeCutting.SelectedRow.Count == 1)
            {
                optimizeCutting = dgvOptimizeCutting.SelectedRow[0].DataBoundItem as OptimizeCutting;
                if (optimizeCutting != null)
                {
                    Form.btnCheckNesting.Visible = optimizeCutting.CheckStateEnabled;
                    // Validate is offered only when checking is no longer enabled and the bar is
                    // CheckedAndValid, so it and btnCheckNesting are never visible together here.
                    Form.btnValidateNesting.Visible = (!optimizeCutting.CheckStateEnabled &&
                        optimizeCutting.CheckState == NestBarCheckState.CheckedAndValid);
                    Form.btnStartSimulation.Visible = (nestingType != NestingType.VERTICAL_BAR_ROW && Variables.LocalSettings.GlobalOptions.UseSimulationRobot3D
                        && MinosseRobotSimulation.CanUseForNesting(optimizeCutting));

                    Form.btnToolPath.Visible = ToolPathButtonVisible();
                    // Optimize is enabled only when the manager is editable and the tool-path
                    // button is hidden, so this depends on the ToolPathButtonVisible result just
                    // above.
                    Form.btnOptimize.Enabled = isReadOnly == false && !Form.btnToolPath.Visible;

                    haveProductionManagerModule = ModuleManager.Manager.HaveModule(Features.ProductionManager);
                    // isfinished is true when NBM_FIN_ICON converts to 0; later it decides whether
                    // btnOptimize is visible.
                    isfinished = optimizeCutting.NBM_FIN_ICON.ToInt32() == 0;

                    // The feedback monitor button is enabled only with the ProductionManager
                    // module, some quantity still left to process, a positive BAR_EXP and a BAR_ID
                    // above zero.
                    useBarevolution3x = haveProductionManagerModule
                                          && optimizeCutting.GetNestBarLeftQty() > 0     //se ho 0 da lavorare (per esempio messi tutti su report CAM)
                                          && optimizeCutting.NestBarRow.BAR_EXP.ToInt32() > 0   // se la barra è espulsa 
                                          && optimizeCutting.NestBarRow.BAR_ID.ToInt32(-1) > 0;

                    // The rib-max button appears only for bars not cut to length, outside
                    // VERTICAL_BAR_ROW, whose bar rib max differs from the profile's. The
                    // comparison uses exact double equality, and the caption shows the profile
                    // value in the current unit.
                    if (!optimizeCutting.IsCutToLength && nestingType != NestingType.VERTICAL_BAR_ROW)
                    {
                        double selectedMax = optimizeCutting.GetProfileRibMax();

                        if (optimizeCutting.GetBarRibMax() != selectedMax)
                        {
                            var sUnit = new UnitConverter() { SP_Unite = Param.Unite };
                            bihv = optimizeCutting.NBM_FIN_ICON.ToInt32() == 0;
                            sTranslate = Traduction.TradWord(sRibMaxKey);
                            sRibMax = string.Format("{0}: {1} {2}", sTranslate, sUnit.SetVal(selectedMax), sUnit.sLibUnit());
                        }
                    }

                    // Choosing a workstation is allowed only before production, when the bar has
                    // no monitor rows and the manager is editable.
                    Form.cbSelectBarWorkstation.Enabled = !nestingAfterProduction && optimizeCutting.NestBarMonitorRows.Count == 0 && !isReadOnly;
                    if (Form.cbSelectBarWorkstation.Enabled)
                    {
                        bcd = optimizeCutting.BAR_STATE == BarState.ProducedInRealTime;

                        // Each distinct PCE_ID is collected once. For a bar produced in real time,
                        // the macro-haunch flag and the T-without-macro-haunch flag latch true
                        // from the first new piece that shows them.
                        foreach (OptimizeCuttingItem oc in optimizeCutting.ChildRows)
                        {
                            if (lPceID.IndexOf(Convert.ToInt32(oc.NestDetRow.PCE_ID)) == -1)
                            {
                                lPceID.Add(Convert.ToInt32(oc.NestDetRow.PCE_ID));
                                if (bcd)
                                {
                                    if (bHaveMacroHaunch == false)
                                        bHaveMacroHaunch = oc.NestDetRow.MacroHaunch != null;

                                    if (b3 == false)
                                        b3 = (oc.NestDetRow.MacroHaunch == null) && oc.NestDetRow.IsT();
                                }
                            }
                        }
                    }

                    lBarGuid.Add(optimizeCutting.BAR_GUID.ToString());
                    bCanGotoNestBar = true;
                    // The material combo is offered only for VERTICAL_BAR_ROW nesting with
                    // NBM_FIN_ICON equal to 0; a selected row not bound to OptimizeCutting hides
                    // it.
                    SetCbSelectBarMaterialEnabled(nestingType == NestingType.VERTICAL_BAR_ROW && optimizeCutting.NBM_FIN_ICON.ToInt32() == 0);
                }
                else
                {
                    SetCbSelectBarMaterialEnabled(false);
                }
            }
            else if (dgvOptimizeCutting.SelectedRow.Count > 1)
            //se ho selezionato più righe
            {
                // With several rows, bihv starts from the nesting type and is later narrowed by
                // b2. bcd starts true only for VERTICAL_BAR_ROW and stays true while every bound
                // bar has NBM_FIN_ICON 0.
                bihv = nestingType != NestingType.VERTICAL_BAR_ROW;
                sRibMax = Traduction.TradWord(sRibMaxKey);
                selectOptimizeButton = true;
                b1 = false;
                b2 = false;
                bCanValidate = false;
                bcd = nestingType == NestingType.VERTICAL_BAR_ROW;
                for (int i = 0; i < dgvOptimizeCutting.SelectedRow.Count; i++)
                {
                    optimizeCutting = dgvOptimizeCutting.SelectedRow[i].DataBoundItem as OptimizeCutting;
                    if(optimizeCutting != null)
                    {
                        // Validate and check become visible together if any selected bar has
                        // checking enabled.
                        if (optimizeCutting.CheckStateEnabled)
                        {
                            bCanValidate = true;
                        }
                        if (b2 == false)
                        {
                            // b2 latches true at the first bar whose NBM_FIN_ICON is 0, so
                            // isfinished means any such bar. For two bars with values 0 and 1
                            // outside VERTICAL_BAR_ROW, b2, isfinished and bihv end true, while
                            // bcd ends false.
                            b2 = (optimizeCutting.NBM_FIN_ICON.ToInt32() == 0);
                        }
                        isfinished = b2;

                        // None of the terms combined here change between rows, so
                        // selectOptimizeButton is fixed by the nesting type and
                        // nestingAfterProduction. It stays true if no selected row is bound.
                        selectOptimizeButton = selectOptimizeButton && nestingType != NestingType.VERTICAL_BAR_ROW && !nestingAfterProduction;

                        if (selectOptimizeButton)
                        {
                            if (b1 == false)
                            {
                                // b1 latches, so once a bar produced in real time is met, the
                                // haunch flags are also checked for the children of every later
                                // bar. Here they are checked for every child, not only for new
                                // piece IDs.
                                b1 = (optimizeCutting.BAR_STATE == BarState.ProducedInRealTime);
                            }

                            foreach (OptimizeCuttingItem oc in optimizeCutting.ChildRows)
                            {
                                if (lPceID.IndexOf(Convert.ToInt32(oc.NestDetRow.PCE_ID)) == -1)
                                {
                                    lPceID.Add(Convert.ToInt32(oc.NestDetRow.PCE_ID));
                                }
                                if (b1)
                                {
                                    if (bHaveMacroHaunch == false)
                                    {
                                        bHaveMacroHaunch = oc.NestDetRow.MacroHaunch != null;
                                    }
                                    if (b3 == false)
                                    {
                                        b3 = oc.NestDetRow.MacroHaunch == null && oc.NestDetRow.IsT();
                                    }
                                }
                            }
                        }

                        lBarGuid.Add(optimizeCutting.BAR_GUID.ToString());
                        bcd = bcd && optimizeCutting.NBM_FIN_ICON.ToInt32() == 0;
                    }
                   
                }
                bihv = bihv && b2;

                Form.cbSelectBarWorkstation.Enabled = selectOptimizeButton && !isReadOnly;
                Form.btnValidateNesting.Visible = bCanValidate;
                Form.btnCheckNesting.Visible = bCanValidate;

                // When bcd is true, the material combo is loaded from the first selected row only.
                SetCbSelectBarMaterialEnabled(bcd);
            }


            //carico listview Workstation
            if (Form.cbSelectBarWorkstation.Enabled)
            {
                Form.lblSelectBarWorkstation.Visible = true;
                Form.cbSelectBarWorkstation.Visible = true;

                // The workstation list is replaced only when at least one piece ID was collected;
                // with none, the combo is shown with the items it already had.
                if (lPceID.Count > 0)
                {
                    // The query is filtered by company, nesting type, piece IDs and the T and
                    // macro-haunch flags, and each returned Ws_Row becomes an item.
                    Ws_Table wsSource = Ws_Factory.GetWsByCpyIDForTypeAndPart(CurrentCompany.ID, nestingType,
                        lPceID, b3, bHaveMacroHaunch);

                    Form.cbSelectBarWorkstation.ComboBoxEx.Items.Clear();
                    foreach (Ws_Row ribRow in wsSource)
                    {
                        Form.cbSelectBarWorkstation.Items.Add(ribRow);
                    }
                }
            }
            else
            {
                Form.lblSelectBarWorkstation.Visible = false;
                Form.cbSelectBarWorkstation.Visible = false;
            }

            Form.btnFeedbackMonitorNestingItem.Visible = haveProductionManagerModule;
            // The enabled state of the feedback button is set only when the manager is editable,
            // so in read-only mode it keeps its previous state.
            if (!isReadOnly)
            {
                Form.btnFeedbackMonitorNestingItem.Enabled = useBarevolution3x;
            }

            Form.btnUpdateRiblonMax.Visible = bihv;
            Form.btnOptimize.Visible = nestingType != NestingType.VERTICAL_BAR_ROW && isfinished;
            Form.btnUpdateRiblonMax.Text = sRibMax;
            Form.btnGoToStock.Visible = bCanGotoNestBar;
            // The overload receives the GUIDs of the bound selected bars; the list is empty when
            // no bound row is selected.
            OnCmbOptimizeCuttingPopupOpen(lBarGuid);
        }

        /// <summary>
        /// The enabled value also sets the visibility of the combo and its label. Callers pass true
        /// only when at least one row is selected, which the SelectedRow[0] read below requires.
        /// </summary>
        private void SetCbSelectBarMaterialEnabled(bool enabled)
        {
            Form.cbSelectBarMaterial.Enabled = enabled;

            Form.cbSelectBarMaterial.Visible = enabled;
            Form.lblSelectBarMaterial.Visible = enabled;

            if (enabled)
            {

                var optimizeCutting = dgvOptimizeCutting.SelectedRow[0].DataBoundItem as OptimizeCutting;

                // flag11 is held true during loading so that handlers reacting to combo changes can
                // tell the change came from this load; it is reset afterwards.
                flag11 = true;
                // If the row is not bound to OptimizeCutting, or the loader returns false, the
                // combo stays visible but disabled.
                if (optimizeCutting == null || !LoadCbSelectBarMaterial(Form.cbSelectBarMaterial, optimizeCutting))
                {
                    Form.cbSelectBarMaterial.Enabled = false;
                }
                flag11 = false;
            }
        }


        /// <summary>
        /// The base version loads nothing and returns false, so unless a derived manager overrides
        /// it, the material combo is disabled whenever it is shown.
        /// </summary>
        protected virtual bool LoadCbSelectBarMaterial(ComboBoxItem cbSelectBarMaterial, OptimizeCutting optimizeCutting)
        {
            return false;
        }

        /// <summary>
        /// The base version keeps the tool-path button hidden, which also leaves btnOptimize
        /// enabled for editable single selections.
        /// </summary>
        protected virtual bool ToolPathButtonVisible()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Visualizza quali barre ancora da fare alla apertura del tab di configurazione barre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowNotTotallyNested(object sender, EventArgs e)
        {
            // Sender and event arguments are not used.
            this.ApplyNotTotallyNestedFilter();
        }
    }
}
