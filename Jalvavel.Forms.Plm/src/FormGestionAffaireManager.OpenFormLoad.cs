/*
 * Handles the events of the project management form manager and keeps its status line and tab
 * strip up to date. OpenFormLoad answers a data request by choosing views according to the runtime
 * type of the requested table and registering them in the event's dictionaries.
 * MasterPartChanging, PartNeedsRenaming and FlatStdNeedSelectSolution can each cancel the
 * operation that raised them, either from the user's answer in a dialog or because the assembly
 * lock cannot be switched to shared. UpdateMessageForState builds the status text from the
 * selected tab, the stored level state and the grid row counts. ProcessColoringTabFill and
 * VerifyTabVisible keep the strip hidden unless at least two tabs are visible.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Enums;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Job;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.ProgressMonitor;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;

namespace Jalvavel.Forms.Plm
{
    #region FormManager
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        #region Events

        /// <summary>
        /// The branches are tested in order, and only the first one whose table type matches runs.
        /// Each branch stores its entries under one key, adding a LoadView that wraps a form
        /// control to e.Data, an index entry to e.Index and the MonitorSpecific progress type to
        /// e.ProgressType, so the three dictionaries can be read with the same key. A table of any
        /// other type, or a matching table whose project is archive-locked, leaves e unchanged.
        /// </summary>
        private void OpenFormLoad(object sender, ElnoRa.Data.Alridex.DataReqiredEventArgs e)
        {
            // Contract tables get a single view whose Data, Index and ProgressType entries all use
            // the key "", and whose index value is also "".
            if (e.Table is Contract_Table)
            {
                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.ContractArcSummary);
                e.Data.Add("", view);
                e.Index.Add("", "");
                e.ProgressType.Add("", Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
            }
            else if ((e.Table is Project_Table) || (e.Table is List<Project_Row>))
            {
                Func<IList, List<SOLVEVAN_ProgressMonitorRow>, bool, ProgressBarLevel, DataView> func = (sourceList, rowList, partialLoad, level) =>
                {
                    ///////////// Productions
                    List<int> ids = new List<int>();
                    List<int> calcProdIds = new List<int>();
                    foreach (SOLVEVAN_ProgressMonitorRow row in rowList)
                    {
                        int rowID = ((Project_Row)row).COM_ID.ToInt32(0);
                        ids.Add(rowID);
                        if (((Project_Row)row).COM_CALC_PROD.ToInt32(0) == 0)
                        {
                            calcProdIds.Add(rowID);
                        }
                    }
                    if (calcProdIds.Count > 0)
                    {
                        new Jalvavel.Processes.Plm.ProgressMonitor.CalcProdProgress(ProgressBarLevel.Succinct, null).Run();
                    }

                    return Prod_Progress_Factory.GetProductionMonitorForAnalysis(level, "", -1, ids, null);
                };

                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.ProjectProdMonitor);
                // Project tables use a translated key for the production monitor view instead of
                // "", because a second view may be added next to it under a different key.
                e.Data.Add(Traduction.TradWord("Sp499ecfd6"), view);
                e.Index.Add(Traduction.TradWord("Sp499ecfd6"), Traduction.TradWord("Sp2c6c0eeb"));
                e.ProgressType.Add(Traduction.TradWord("Sp499ecfd6"), Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
                // The supplier monitor view is added only when the SubContracting parameter is on.
                // It reuses the production view's index value, so both views share one index entry
                // value under different keys.
                if (ValvoNia.Base.Param.SubContracting)
                {
                    ElnoRa.Data.Alridex.LoadView view2;
                    view2 = new ElnoRa.Data.Alridex.LoadView(this.Form.ProjectSupplierMonitor);
                    e.Index.Add(Traduction.TradWord("Sp7abb54dd"), Traduction.TradWord("Sp2c6c0eeb"));
                    e.Data.Add(Traduction.TradWord("Sp7abb54dd"), view2);
                    e.ProgressType.Add(Traduction.TradWord("Sp7abb54dd"), Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
                }
            }
            else if ((e.Table is NormeLin.Plm.Drawing.Drawing_Table) && (currentProject.ArcLocked == false))
            {
                // The drawing, assembly and part branches read currentProject.ArcLocked without a
                // null check, so currentProject must be set whenever these tables are requested,
                // or the condition throws NullReferenceException. The phase and job branches check
                // openedProject for null first.
                e.Index.Add("", Traduction.TradWord("Sp9be777b3"));
                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.DrawingSummaryControl);
                e.Data.Add("", view);
                e.ProgressType.Add("", Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
            }
            else if ((e.Table is AssemblyView_Table) && (currentProject.ArcLocked == false))
            {
                e.Index.Add("", Traduction.TradWord("Sp9333ba7d"));
                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.AssemblySummary);
                e.Data.Add("", view);
                e.ProgressType.Add("", Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
            }
            else if ((e.Table is PartView_Table) && (currentProject.ArcLocked == false))
            {
                e.Index.Add("", Traduction.TradWord("Spa40e5eed"));

                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.PartSummary);
                e.Data.Add("", view);
                // Only part tables set CheckSubRow, under the same "" key as their other entries.
                e.CheckSubRow.Add("", true);
                e.ProgressType.Add("", Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
            }
            else if ((e.Table is Phase_Table) && (openedProject != null) && (openedProject.ArcLocked == false))
            {
                e.Index.Add("", Traduction.TradWord("Spa417c6c5"));
                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.DispPhaseSummaryControl);
                e.Data.Add("", view);
                e.ProgressType.Add("", Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
            }
            else if ((e.Table is Job_Table) && (openedProject != null) && (openedProject.ArcLocked == false))
            {
                e.Index.Add("", Traduction.TradWord("Sp93a40053"));
                ElnoRa.Data.Alridex.LoadView view;
                view = new ElnoRa.Data.Alridex.LoadView(this.Form.JobSummary);
                e.Data.Add("", view);
                e.ProgressType.Add("", Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.MonitorSpecific);
            }
        }
        /// <summary>
        /// Runs in two stages. When the current project's COM_ORI is 2 and the current assembly
        /// view has the same USR_IDC as the project, the user is asked to confirm, and Cancel stops
        /// the change before the lock is touched. In every other case, and after OK, the assembly
        /// lock must end up shared, otherwise the change is cancelled.
        /// </summary>
        private void MasterPartChanging(object sender, NormeLin.Plm.PartView.MasterPartChangingEventArgs e)
        {
            if (currentProject != null)
            {
                // A COM_ORI that is null or DBNull skips the confirmation entirely and goes
                // straight to the lock check.
                if (CompareFunctions.NullOrDbNull(currentProject.COM_ORI) == false)
                {
                    if (currentProject.COM_ORI.ToInt32(0) == 2)
                    {
                        if (currentAssemblyView != null)
                        {
                            // Both USR_IDC values are compared as text, so values of different
                            // boxed types still match when they print the same.
                            if (currentAssemblyView.USR_IDC.ToString() == currentProject.USR_IDC.ToString())
                            {
                                if (ElnoRa.MessageBox.Show(Traduction.TradWord("SpChangerAffairePhase"),
                                                            "SPEED", ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // SetTypeLock is called only when the lock is not already shared, and a false result
            // cancels the change.
            if (lockManager.AssemblyLock.LockType != LockType.Shared)
            {
                if (lockManager.AssemblyLock.SetTypeLock(LockType.Shared) == false)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// The event is marked handled whatever the user chooses. It is cancelled unless the rename
        /// dialog closes with OK, and the using block disposes the manager once the dialog returns.
        /// </summary>
        private void PartNeedsRenaming(object sender, NormeLin.Plm.PartView.RenameSubAssemblyElementEventArgs e)
        {
            e.Handle = true;

            using (var manager = new Jalvavel.Forms.Plm.ProjectManager.FormRenameSubAssemblyElementManager(e))
            {
                manager.Load();
                if (manager.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Only list additions and deletions refresh the options. Item edits, moves and resets do
        /// not call ShowOption.
        /// </summary>
        private void ItemChanged(object sender, ListChangedEventArgs e)
        {
            if ((e.ListChangedType == ListChangedType.ItemDeleted) || 
                (e.ListChangedType == ListChangedType.ItemAdded))
            {
                ShowOption();
            }
        }

        /// <summary>
        /// Same pattern as PartNeedsRenaming: any dialog result other than OK cancels the event,
        /// but Handle is not set here.
        /// </summary>
        private void FlatStdNeedSelectSolution(object sender, FlatStdSelectSolutionEventArgs e)
        {
            using (var manager = new Jalvavel.Forms.Plm.ProjectManager.FormSelectFlatStdSolutionManager(e))
            {
                manager.Load();
                if (manager.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region Private Methods

        private void ChangeSelectedPartConfirm(bool confirmed)
        {
        }
        /// <summary>
        /// The suffix in part is appended only when the history dock panel and its dock item both
        /// exist and the item is visible. Each branch then writes one status string through
        /// SetStateString.
        /// </summary>
        private void UpdateMessageForState()
        {
            Level lvl;
            int c;
            String part = String.Empty;
            if ((historyDockPanel != null) && (historyDockPanel.DockItem != null))
            {
                if (historyDockPanel.DockItem.Visible)
                {
                    // The suffix takes the form " - " + translated word + NbPartSelect + " " +
                    // translated word, with no space added after the first word.
                    part = " - " + Traduction.TradWord("Sp097e5b9d") + partSelection.NbPartSelect + " " + Traduction.TradWord("Spe7c98b46");
                }
            }
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                lvl = _ContractLevelState;
                switch (lvl)
                {
                    // The default label is stacked on Contract, so any level not listed on the
                    // contract tab shows the contract grid count.
                    default:
                    case Level.Contract:
                        c = Form.dgvContract.Rows.Count;
                        SetStateString(c.ToString() + " " + Traduction.TradWord("Sp2a734855") + part);
                        break;
                    case Level.Project:
                        int nbAff = 0;
                        if (projectTable != null)
                        {
                            // When VirtualFilter equals String.Empty, the total is the row count
                            // of the loaded table. Otherwise the total is asked from
                            // Project_Factory by company. When projectTable is null, the total
                            // stays 0.
                            if (projectTable.VirtualFilter == String.Empty)
                            {
                                nbAff = projectTable.GetTable().Rows.Count;
                            }
                            else
                            {
                                // Only an admin with a selected element whose ID is not -1 gets a
                                // count restricted to that element. Everyone else passes -1. For
                                // example, an admin with element ID 7 gets NbProject(company, 7),
                                // and a non-admin gets NbProject(company, -1).
                                if ((_UserAdmin == true) && (_SelectedElement.ID != -1))
                                {
                                    nbAff = Project_Factory.NbProject(CurrentCompany.ID, _SelectedElement.ID);
                                }
                                else
                                {
                                    nbAff = Project_Factory.NbProject(CurrentCompany.ID, -1);
                                }
                            }
                        }

                        // The text shows the visible grid row count followed by the total, for
                        // example 12 grid rows against 40 projects.
                        SetStateString(Form.dgvProject.Rows.Count.ToString() + " " + Traduction.TradWord("Spfc99c8e4") +
                                       nbAff + " " + Traduction.TradWord("Sp124b40f3") + part);
                        break;
                    case Level.Drawing:
                        c = Form.dgvDrawing.Rows.Count;
                        SetStateString(c.ToString() + " " + Traduction.TradWord("Sp07ec85b9") + part);
                        break;
                    case Level.Assembly:
                        int nb;
                        // Subtracts the grid's new-entry row from the count, so 5 rows with
                        // HaveNewRow true are reported as 4.
                        if (Form.dgvAssembly.HaveNewRow)
                        {
                            nb = Form.dgvAssembly.Rows.Count - 1;
                        }
                        else
                        {
                            nb = Form.dgvAssembly.Rows.Count;
                        }
                        SetStateString(nb.ToString() + " " + Traduction.TradWord("Sp5c120e5c") + part);
                        break;
                    case Level.Part:
                        int nb1;
                        if (Form.dgvPart.HaveNewRow)
                        {
                            nb1 = Form.dgvPart.Rows.Count - 1;
                        }
                        else
                        {
                            nb1 = Form.dgvPart.Rows.Count;
                        }
                        String txt = nb1.ToString() + " " + Traduction.TradWord("Spe5fd4a8f") + part;
                        // The product count is appended only when the product grid has at least
                        // one row.
                        if (Form.dgvProduct.Rows.Count > 0)
                        {
                            txt += " - " + Traduction.TradWord("Sp9be63908") +
                                   Form.dgvProduct.Rows.Count.ToString() + " " + Traduction.TradWord("Sp699c90e6");
                        }
                        SetStateString(txt);
                        break;
                }
            }
            else if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                lvl = _PhaseLevelState;
                // This switch has no default, so a level not listed here leaves the status text
                // unchanged. So does Level.Project while projectLookupTable is null.
                switch (lvl)
                {
                    case Level.Contract:
                        c = Form.dgvPhaseContract.Rows.Count;
                        SetStateString(c.ToString() + " " + Traduction.TradWord("Sp27ad57b7") + part);
                        break;
                    case Level.Project:
                        if (projectLookupTable != null)
                        {
                            int nbAff = projectLookupTable.GetTable().Rows.Count;

                            SetStateString(Form.dgvPhaseProject.Rows.Count.ToString() + " " + Traduction.TradWord("Spfc99c8e4") +
                                           nbAff + " " + Traduction.TradWord("Sp0c8a6404") + part);
                        }
                        break;
                    case Level.Phase:
                        c = Form.dgvPhasePhase.Rows.Count;
                        SetStateString(c.ToString() + " " + Traduction.TradWord("Sp97f35b23") + part);
                        break;
                    case Level.Job:
                        c = Form.dgvPhaseJob.Rows.Count;
                        SetStateString(c.ToString() + " " + Traduction.TradWord("Spb89b3c18") + part);
                        break;
                    case Level.JobDet:
                        c = Form.dgvPhaseJobDet.Rows.Count;
                        SetStateString(c.ToString() + " " + Traduction.TradWord("Spdf46f642") + part);
                        break;
                }
            }
        }
        
        /// <summary>
        /// A null tab is ignored. Otherwise the tab is shown only when hasFill is true, and the
        /// strip's own visibility is recomputed at once.
        /// </summary>
        private void ProcessColoringTabFill(DevComponents.DotNetBar.TabItem tab, bool hasFill)
        {
            if (tab != null)
            {
                tab.Visible = hasFill;
                VerifyTabVisible();
            }
        }

        /// <summary>
        /// Counts the visible tabs and shows the strip only when there are two or more. For
        /// example, with a single visible tab the strip is hidden, because there is nothing to
        /// switch between.
        /// </summary>
        private void VerifyTabVisible()
        {
            int NbTab = 0;
            for (int i = 0; i < Form.tabStripGeneral.Tabs.Count; i++)
            {
                if (Form.tabStripGeneral.Tabs[i].Visible == true)
                {
                    NbTab++;
                }
            }
            Form.tabStripGeneral.Visible = (NbTab >= 2) ? true : false;
        }
        /// <summary>
        /// Delegates to the three-argument overload with a new Element built from "",
        /// ProjectGuid.Null and -1, plus false.
        /// </summary>
        private void Initialize(Level level)
        {
            Initialize(level, new Element("", ProjectGuid.Null, -1), false);
        }

        #endregion
        /// <summary>
        /// The base handling runs first. Both the Phase and Contract top levels then refresh the
        /// phase summary control, and any other top level adds nothing beyond the base call.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager,
                                                 ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (topLevel == TopLevel.Phase)
            {
                //Refonte des phases - Rafraichir PhaseSummaryControl si on ouvre une affaire par menu session
                InitializePhaseSummaryControl();
            }
            else if (topLevel == TopLevel.Contract)
            {
                //Refonte des phases - Rafraichir PhaseSummaryControl si on ferme la fiche d'une affaire ouverte dans session
                InitializePhaseSummaryControl();
            }
        }
    }
    #endregion
}
