/*
 * Restores a selection found by search, builds report criteria from the selected filter rows,
 * keeps the fabjob state filter between sessions, runs the export to production and sets the
 * context menu state, all on the manager of FormSubContracting. The search restore blocks its
 * calling thread while it polls, and sends its interface work through InvokeMethod. The report and
 * export handlers both call ForceUserToSave first and go on only when it returns false. The state
 * filter is stored in one of two places, picked by Param.DrawingStatus, so the methods that select
 * and save it must use the same branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Subcontracting.Search;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {
        /// <summary>
        /// Puts the manager back on the element of a search result: it shows the fabjob filter,
        /// waits until the result's MEF row is the current filter row, records the step or main
        /// element and then shows the subcontracting level.
        /// </summary>
        private void ForceRestoreElementConcerned(Jalvavel.Forms.Plm.Subcontracting.Search.SubContractingSearchResultArgs searchResult)
        {
            // Nothing happens unless MEF_ID is positive and at least one of PCE_ID or ASS_ID is
            // positive; a result with only a MEF, or with no MEF, is ignored.
            if (searchResult.MEF_ID > 0 && (searchResult.PCE_ID > 0 || searchResult.ASS_ID > 0))
            {
                InvokeMethod(new MethodInvoker(ShowFabjobFilter));
                bool itemFound = false;
                // Polls SetCurrentFilterRow, sleeping 300 ms after each try, until it reports that
                // the row was found. The loop runs on the calling thread, so that thread stays
                // blocked while the filter grid fills.
                while (!itemFound)
                {
                    itemFound = SetCurrentFilterRow(searchResult.MEF_ID.ToInt32(0));
                    int criteriaLoopDelay = 300;
                    Thread.Sleep(criteriaLoopDelay);
                }
                // PCE_ID wins over ASS_ID: with PCE_ID 5 and ASS_ID 9, the element set is FAB_STEP
                // with 5, and ASS_ID is used only when PCE_ID is not positive.
                if (searchResult.PCE_ID > 0)
                {
                    mEtaSelectedElement.Set(NormeLin.Base.TradCombos.ModuleFeatures.FAB_STEP, searchResult.PCE_ID);
                }
                else if (searchResult.ASS_ID > 0)
                {
                    mEtaSelectedElement.Set(NormeLin.Base.TradCombos.ModuleFeatures.FAB_MAIN, searchResult.ASS_ID);
                }
                // The fabjob is selected through InvokeMethod, and only after mEtaSelectedElement has been set, so
                // the selection uses the step or main value chosen just above.
                InvokeMethod(new MethodInvoker(delegate
                {
                    ShowSubcontractingLevel();
                }));
            }

        }
        
        #region Functions

        /// <summary>
        /// Stops the MEF list load that is still running before a new one replaces it. mSearchThread is
        /// cleared even when it is no longer alive, so a later call never cancels a finished
        /// command.
        /// </summary>
        private void CancelOldThreadMefList()
        {
            if (this.mSearchThread != null)
            {
                if (this.mSearchThread.IsAlive)
                {
                    NormeLin.ConnexionManager.PlmMain.CancelThreadCommand(this.mSearchThread);
                }
            }
            this.mSearchThread = null;
        }

        /// <summary>
        /// Builds a ReportContext for the subcontracting report module, with an id criterion taken
        /// from the rows selected in the filter grid. It then sends it as the parameter of a
        /// Function aimed at FormReportManager through SendRibbonDroitManager. Any exception is
        /// shown in a message box.
        /// </summary>
        private void LoadDialogReport(object sender, EventArgs e)
        {
            ReportContext reportContext = null;
            int[] selectedId = null;
            NormeLin.Base.Filter.FilterDataType currentFilterDataType;
            ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter subcontractingFilterCurrent;

            // The click is logged before the save check, so it is logged even when the report is
            // not opened.
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnEdition);
            try
            {
                if (!this.ForceUserToSave())
                {                   

                    ValvoNia.Base.Function function = new ValvoNia.Base.Function();
                    function.TypeFunction = typeof(FormReportManager);
                    reportContext = new ReportContext();
                    reportContext.UserId = ValvoNia.Base.CurrentUser.ID;
                    reportContext.ReportModule = ValvoNia.Base.TradCombos.ReportModule.Subcontracting;
                    subcontractingFilterCurrent = this.SubcontractingFilter;
                        
                    currentFilterDataType = NormeLin.Base.Filter.FilterDataType.None;

                    // Each filter reads one id from the object bound to each selected row: Fabjob
                    // takes MEF_ID as Mef, Project takes COM_ID as Project, and Subcontractor
                    // takes SUP_ID as Supplier. A filter value with no case leaves selectedId null
                    // and the type None, so no criterion is added.
                    switch (subcontractingFilterCurrent)
                    {
                        case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Fabjob:
                            // The bound item is cast straight to Fabjob_Row; a row bound to
                            // another type throws InvalidCastException, which ends up in the catch
                            // below.
                            selectedId = Form.dgvFilter.SelectedRow.OfType<DataGridViewRow>().Select(dgvf => (((NormeLin.Plm.Fabjob.Fabjob_Row)dgvf.DataBoundItem).MEF_ID.ToInt32(0))).ToArray();
                            currentFilterDataType = NormeLin.Base.Filter.FilterDataType.Mef;
                            if (currentFilterDataType != NormeLin.Base.Filter.FilterDataType.None)
                                break;
                            goto case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Project;

                        case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Project:
                            selectedId = Form.dgvFilter.SelectedRow.OfType<DataGridViewRow>().Select(dgvf => (((NormeLin.Base.Project.Project_Row)dgvf.DataBoundItem).COM_ID.ToInt32(0))).ToArray();
                            currentFilterDataType = NormeLin.Base.Filter.FilterDataType.Project;

                            if (currentFilterDataType != NormeLin.Base.Filter.FilterDataType.None)
                                break;
                            goto case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Subcontractor;

                        case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Subcontractor:
                            selectedId = Form.dgvFilter.SelectedRow.OfType<DataGridViewRow>().Select(dgvf => (((NormeLin.Base.Supplier.Supplier_Row)dgvf.DataBoundItem).SUP_ID.ToInt32(0))).ToArray();
                            currentFilterDataType = NormeLin.Base.Filter.FilterDataType.Supplier;
                            break;
                    }

                    // With rows 12 and 15 selected, the criterion is AddIdListCriteria(Mef, true,
                    // [12, 15]). With a single row, a new one-element array holding the same id is
                    // passed. With no rows selected, no criterion is added, but the report is
                    // still sent.
                    if (selectedId != null && currentFilterDataType != NormeLin.Base.Filter.FilterDataType.None)
                    {
                        if (selectedId.Length > 0)
                        {
                            if (selectedId.Length > 1)
                            {
                                reportContext.AddIdListCriteria(currentFilterDataType, true, selectedId);
                            }
                            else
                            {
                                reportContext.AddIdListCriteria(currentFilterDataType, true, new int[] { selectedId[0] });
                            }

                        }
                    }

                    function.Parameter = new object[] { reportContext };

                    function.bModification = true;
                    this.SendRibbonDroitManager(function);

                }

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Restores the fabjob state filter saved by SaveMefStateFilter, from the store that
        /// matches the current Param.DrawingStatus.
        /// </summary>
        private void SelectMefStateFilter()
        {
            int filterMefStateCurrent = -1;
            if (!ValvoNia.Base.Param.DrawingStatus)
            {
                string filterMefState = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("FilterMefState", true);
                // The attribute is read as an integer and cast to MefArchiveStatusFilter: "2"
                // gives (MefArchiveStatusFilter)2, while an empty or non-numeric value gives All.
                if (!string.IsNullOrEmpty(filterMefState) && int.TryParse(filterMefState, out filterMefStateCurrent))
                {
                    Form.mefStateFilterSelector.Value = (NormeLin.Base.Enums.MefArchiveStatusFilter)filterMefStateCurrent;
                }
                else
                {
                    Form.mefStateFilterSelector.Value = NormeLin.Base.Enums.MefArchiveStatusFilter.All;
                }
            }
            else
            {
                // When DrawingStatus is on, the multi-value selector is used instead, with the
                // user's last selection saved under the key "drawingStatus".
                Form.fabjobStateFilterSelector.SetSelectedValues(Form.fabjobStateFilterSelector.GetLastSelectionUser("drawingStatus"));
            }
        }

        /// <summary>
        /// Saves the state filter to the same store SelectMefStateFilter reads: the enum's integer
        /// as text in the "FilterMefState" attribute, or the selector's user selection under
        /// "drawingStatus".
        /// </summary>
        private void SaveMefStateFilter()
        {
            if (!ValvoNia.Base.Param.DrawingStatus)
            {
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("FilterMefState", ((int)Form.mefStateFilterSelector.Value).ToString(), true);
            }
            else
            {
                Form.fabjobStateFilterSelector.SaveLastSelectionUser("drawingStatus");
            }

        }

        /// <summary>
        /// Opens the export dialog for the selected element. On OK it builds export arguments from
        /// the dialog's choices, the subcontracting part table and the column list, runs
        /// ExportSubConToProduction in a FormProcess, and then reloads the grid.
        /// </summary>
        private void LoadDialogExport(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnExport);

            try
            {
                if (!this.ForceUserToSave())
                {
                    // The using block disposes the dialog when it closes, whatever its result;
                    // nothing is exported unless the dialog returns OK.
                    using (Jalvavel.Forms.Plm.Production.FormExportProductionManager exportProduction = new Jalvavel.Forms.Plm.Production.FormExportProductionManager(new ValvoNia.Base.Element(mSelectedElement.Name.ToTrim(), mSelectedElement.ID.ToInt32(0)),true))
                    {
                       
                        exportProduction.Load();
                        if (exportProduction.ShowDialog() == DialogResult.OK)
                        {
                            List<DataGridViewColumn> cols = SubconGetDataGridViewColumns();

                            Jalvavel.Processes.Plm.SubContracting.ExportSubConToProductionArgs Options = new Jalvavel.Processes.Plm.SubContracting.ExportSubConToProductionArgs(exportProduction.ExportToProductionProcess, exportProduction.SelectedSubcontractorExport, exportProduction.CurrentMef, mSubcontractingPartTable, cols);
                            using (FormProcess frmprocess = new FormProcess(new Jalvavel.Processes.Plm.SubContracting.ExportSubConToProduction(), false, true, false, false))
                            {
                                frmprocess.RunWorkerAsync(Options);
                            }

                            // The grid is reloaded only after an export, so data changed by the
                            // process is shown again.
                            this.LoadGridData();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show("Erreur dans lors du chargement du dialogue : \n" + ex.Message, "trace" + ex.StackTrace, ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Builds the ordered column list for the export: Choice and Subcontractor first, then the
        /// listed grid columns in display order, then SubcontractingComment last. The added columns
        /// are new, unbound DataGridViewColumn objects that carry only a name and a header.
        /// </summary>
        private List<DataGridViewColumn> SubconGetDataGridViewColumns()
        {
            var SubcontractingColumnSelection = new List<DataGridViewColumn>();

            var _SubContractingColumnsName = new List<string>
                {
                    "UsrName", "Comment", "Tariff", "Price", "HourlyRate","SUBC_COMMENT",
               "Length","Width","Thickness","Area","Weight","Accounting_Length","Accounting_Width","Accounting_Surface", "Accounting_Weight", "SUBC_WEIGHT_UNIT_ID"
                };

            var columnChoice = new DataGridViewColumn();
            columnChoice.Name = "Choice";
            columnChoice.HeaderText = "Choice";
            SubcontractingColumnSelection.Add(columnChoice);

            var columnSubContractor = new DataGridViewColumn();
            columnSubContractor.Name = "Subcontractor";
            columnSubContractor.HeaderText = ValvoNia.Base.Traduction.TradWord("Choice.Subcontractor");
            SubcontractingColumnSelection.Add(columnSubContractor);

            // GetFirstColumn and GetNextColumn with DataGridViewElementStates.None walk every
            // column in display order, hidden ones included, so the list follows what the user
            // sees.
            var columnFirstGrill = Form.dgvSubcontracting.Columns.GetFirstColumn(DataGridViewElementStates.None);

            while (columnFirstGrill != null)
            {                
                // TotalWeight is added before the check below, so it comes just ahead of
                // SUBC_WEIGHT_UNIT_ID: a grid ending Weight, SUBC_WEIGHT_UNIT_ID gives Weight,
                // TotalWeight, SUBC_WEIGHT_UNIT_ID. If the grid has no such column, TotalWeight is
                // left out.
                if(columnFirstGrill.Name == "SUBC_WEIGHT_UNIT_ID")
                {
                    var _totalWeightCol = new DataGridViewColumn();
                    _totalWeightCol.Name = "TotalWeight";
                    _totalWeightCol.HeaderText = ValvoNia.Base.Traduction.TradWord("Choice.TotalWeight");
                    SubcontractingColumnSelection.Add(_totalWeightCol);
                }
                   
                if (_SubContractingColumnsName.IndexOf(columnFirstGrill.Name) > -1)
                {
                    // The grid's own column object is added, so the export sees its current name,
                    // header and settings.
                    SubcontractingColumnSelection.Add(columnFirstGrill);
                }
                columnFirstGrill = Form.dgvSubcontracting.Columns.GetNextColumn(columnFirstGrill, DataGridViewElementStates.None, DataGridViewElementStates.None);
            }

            var columnSubContractorComment = new DataGridViewColumn();
            columnSubContractorComment.Name = "SubcontractingComment";
            columnSubContractorComment.HeaderText = ValvoNia.Base.Traduction.TradWord("Choice.Comment");
            SubcontractingColumnSelection.Add(columnSubContractorComment);
            return SubcontractingColumnSelection;
        }

        /// <summary>
        /// Runs each time the context menu opens, so assigning a subcontractor is enabled only
        /// while the Fabjob filter is active.
        /// </summary>
        private void LoadContextMenuActions(object sender, PopupOpenEventArgs e)
        {
            bool isTabAssignSubcont = (this.SubcontractingFilter == SubcontractingFilter.Fabjob);
            this.Form.btnAssignSubcontractor.Enabled = isTabAssignSubcont;
        }
        #endregion

    }

}
