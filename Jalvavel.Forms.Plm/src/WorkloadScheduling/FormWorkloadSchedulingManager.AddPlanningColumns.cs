/*
 * Sets up and fills the grids of the workload scheduling manager form: a list of production items
 * in spdgvEntities, a summary in spdgvSynthese, a reusable set of planning columns for any grid
 * the caller passes in, and the scheduling feedback types. Each grid is built by creating columns
 * in the order they should appear and giving each the next value of a running display index.
 * AddRow then writes cells by the column names that ConfigureEntitiesGrid creates, so the entities
 * grid must be configured before rows are added. Both methods also test Param.bPhase, so that flag
 * must hold the same value across the two calls.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public sealed partial class FormWorkloadSchedulingManager : FormStandardManager<FormWorkloadScheduling>
    {
        #region Methodes

        /// <summary>
        /// Appends seven ordered planning columns to the given grid, starting at display position
        /// iColumnIndex, then two short-date columns with no position set. The int is passed by
        /// value, so the caller's own counter does not move.
        /// </summary>
        private void AddPlanningColumns(SP_DataGridView grid, int iColumnIndex)
        {
            DataGridViewColumn column = SP_DataGridViewColumn.AddSPTextBoxColumn("ReferentialJobName", Table_WorkOrder.Reference, true);
            // The post-increment gives each column the next slot. For example, starting at 5 puts
            // the reference at 5, designation at 6, the two durations at 7 and 8, the produced and
            // planned quantities at 9 and 10, and the last modifier at 11.
            column.DisplayIndex = iColumnIndex++;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(column);

            column = SP_DataGridViewColumn.AddSPTextBoxColumn("Designation", Table_Nomenclature.Designation, true);
            column.DisplayIndex = iColumnIndex++;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(column);

            // Duration columns bind by DataPropertyName and use the same string as Name, so a cell
            // can be found by that name. EditSecond shows seconds, and ReadOnly keeps the cell
            // display-only even though the column type is an editor.
            var durationColumn = new LongTimeSpanEditColumn();
            durationColumn.CellValueType = ElnoRa.ValueType.DateTime;
            durationColumn.HeaderText = Traduction.TradWord("Durée");
            durationColumn.DataPropertyName = "TimeDuration";
            durationColumn.Name = "TimeDuration";
            durationColumn.DisplayIndex = iColumnIndex++;
            durationColumn.EditSecond = true;
            durationColumn.ReadOnly = true;
            durationColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(durationColumn);

            durationColumn = new LongTimeSpanEditColumn();
            durationColumn.CellValueType = ElnoRa.ValueType.DateTime;
            durationColumn.HeaderText = Traduction.TradWord("Durée totale");
            durationColumn.DataPropertyName = "TotalDuration";
            durationColumn.Name = "TotalDuration";
            durationColumn.DisplayIndex = iColumnIndex++;
            durationColumn.EditSecond = true;
            durationColumn.ReadOnly = true;
            durationColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(durationColumn);

            // The integer input column is built with an empty data property and then made
            // read-only, so it only displays values that other code writes into it. Its header is
            // set here through the translation lookup.
            column = SP_DataGridViewColumn.AddIntegerInputColumn("PlannerProducedQtyCol", "", false);
            column.ReadOnly = true;
            column.DisplayIndex = iColumnIndex++;
            column.HeaderText = Traduction.TradWord("Quantité produite");
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(column);

            column = SP_DataGridViewColumn.AddIntegerInputColumn("PlannerQtyCol", "", false);
            column.ReadOnly = true;
            column.DisplayIndex = iColumnIndex++;
            column.HeaderText = Traduction.TradWord("Quantité");
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(column);

            column = SP_DataGridViewColumn.AddTextBoxColumn("LastModificationUserID", "", true);
            column.ReadOnly = true;
            column.DisplayIndex = iColumnIndex++;
            column.HeaderText = Traduction.TradWord("Dernier modificateur");
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns.Add(column);

            // No DisplayIndex is assigned to the date columns, so their position is not controlled
            // by iColumnIndex. The format is the culture's short date pattern, which shows dates
            // without a time part.
            var dateColumn = SP_DataGridViewColumn.AddDateTimeColumn("WorkerStartDateCol", "", true);
            dateColumn.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
            grid.Columns.Add(dateColumn);

            dateColumn = SP_DataGridViewColumn.AddDateTimeColumn("WorkerEndDateCol", "", true);
            dateColumn.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
            grid.Columns.Add(dateColumn);
        }

        /// <summary>
        /// Resets spdgvEntities as a read-only, multi-select, unfiltered list and adds its columns
        /// in display order. The names given here are the keys that AddRow uses to reach each cell.
        /// </summary>
        private void ConfigureEntitiesGrid()
        {
            // Columns are declared explicitly below, so automatic generation is turned off to stop
            // extra columns from appearing when data is bound.
            base.Form.spdgvEntities.AutoGenerateColumns = false;
            base.Form.spdgvEntities.AllowUserToAddRows = false;
            base.Form.spdgvEntities.AllowUserToChangeEditGrid = false;
            base.Form.spdgvEntities.CanEditGrid = false;
            base.Form.spdgvEntities.EnableButtonNewInBar = false;
            base.Form.spdgvEntities.MultiSelect = true;
            // The columns are cleared before any new column is added, so the set built below is
            // the one the grid uses from here on.
            base.Form.spdgvEntities.ClearColumns();
            base.Form.spdgvEntities.AllowUserToOrderColumns = true;
            base.Form.spdgvEntities.SupportFiltering = false;
            // Filtering is disabled, so its apply button is hidden as well to keep the bar from
            // offering an action that does nothing.
            base.Form.spdgvEntities.btnApplyFilter.Visible = false;
            
            // idColumn is reused as a scratch variable for most text columns, not only the ID
            // column. Each assignment replaces the reference after the previous column has already
            // been added to the grid.
            DataGridViewColumn? idColumn = null;
            int iColumnIndex = 0;

            // AddRow fills this image column with 1 when the item has a partial quantity and with
            // 0 otherwise.
            DataGridViewColumn RedlIssueColumn = SP_DataGridViewColumn.AddImageColumn("RedlIssueCol", SP_ImageColumnType.AnyPartialQty, true);
            RedlIssueColumn.DisplayIndex = iColumnIndex++;
            base.Form.spdgvEntities.Columns.Add(RedlIssueColumn);

            DataGridViewColumn ForColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("ForColumn", "", true);
            ForColumn.HeaderText = Traduction.TradWord("Pour");
            ForColumn.DisplayIndex = iColumnIndex++;
            ForColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(ForColumn);

            // Despite the ID binding, AddRow fills this column with the item's FabJobName.
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("ID", Table_WorkOrder.ID, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // PréproTypeCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("PréproTypeCol", Table_PreprogrammedWorkType.Name, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // ProcessingNameCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("ProcessingNameCol", Table_Nomenclature.Reference, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.HeaderText = Traduction.TradWord("Traitement");
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // The phase and processing job columns exist only when Param.bPhase is true. AddRow
            // checks the same flag before writing to them, because looking up a cell by a column
            // name that is not in the grid throws ArgumentException.
            if (Param.bPhase)
            {
                idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("PJRererentialNamePhase", Table_ProductionPlan.PhaseReferential_Name, true);
                idColumn.DisplayIndex = iColumnIndex++;
                idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                base.Form.spdgvEntities.Columns.Add(idColumn);

                idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("ProcessingJobCol", Table_WorkOrder.Reference, true);
                idColumn.DisplayIndex = iColumnIndex++;
                idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                base.Form.spdgvEntities.Columns.Add(idColumn);
            }

            // WSNameCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("WSNameCol", Table_WorkStation.Name, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // MatCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("MatCol", Table_Nomenclature.Material, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // AssemblyCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("AssemblyCol", Table_Nomenclature.Assembly, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // DrawingCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("DrawingCol", Table_NomenclatureDocument.Drawing, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // ProfileCol
            idColumn = SP_DataGridViewColumn.AddSPTextBoxColumn("ProfileCol", Table_NomenclatureDocument.Profile, true);
            idColumn.DisplayIndex = iColumnIndex++;
            idColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(idColumn);

            // DurationCol receives the total duration from AddRow, which is the unit duration
            // multiplied by the quantity.
            var withLongTimeSpanColumn = new LongTimeSpanEditColumn();
            withLongTimeSpanColumn.CellValueType = ElnoRa.ValueType.DateTime;
            withLongTimeSpanColumn.HeaderText = Traduction.TradWord("Durée");
            withLongTimeSpanColumn.DataPropertyName = "DurationCol";
            withLongTimeSpanColumn.Name = "DurationCol";
            withLongTimeSpanColumn.DisplayIndex = iColumnIndex++;
            withLongTimeSpanColumn.EditSecond = true;
            withLongTimeSpanColumn.ReadOnly = true;
            withLongTimeSpanColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(withLongTimeSpanColumn);

            // This column holds the unit duration, which AddRow writes as a string. It is the only
            // entity column here with automatic sorting.
            var PJRereuferentialNameColumn = new LongTimeSpanEditColumn();
            PJRereuferentialNameColumn.CellValueType = ElnoRa.ValueType.DateTime;
            PJRereuferentialNameColumn.HeaderText = Traduction.TradWord("Durée unitaire");
            PJRereuferentialNameColumn.DataPropertyName = "DurationLongTimeSpan";
            PJRereuferentialNameColumn.Name = "DurationLongTimeSpan";
            PJRereuferentialNameColumn.DisplayIndex = iColumnIndex++;
            PJRereuferentialNameColumn.EditSecond = true;
            PJRereuferentialNameColumn.ReadOnly = true;
            PJRereuferentialNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            base.Form.spdgvEntities.Columns.Add(PJRereuferentialNameColumn);

            // Although the header translates "Paquet", AddRow fills this column with
            // ResourceArgs.ProducedQty.
            DataGridViewColumn packageNumberColumn = SP_DataGridViewColumn.AddIntegerInputColumn("PlannerPackageNumberCol", "", false);
            packageNumberColumn.HeaderText = Traduction.TradWord("Paquet");
            packageNumberColumn.ReadOnly = true;
            packageNumberColumn.DisplayIndex = iColumnIndex++;
            packageNumberColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(packageNumberColumn);

            // OriginalQtyCol
            var withNumericUpDown = SP_DataGridViewColumn.AddIntegerInputColumn("OriginalQtyCol", "", false);
            withNumericUpDown.ReadOnly = true;
            withNumericUpDown.DisplayIndex = iColumnIndex++;
            withNumericUpDown.HeaderText = Traduction.TradWord("Quantité");
            withNumericUpDown.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.Form.spdgvEntities.Columns.Add(withNumericUpDown);

            // StartPrevCol
            var prevStartColumn = SP_DataGridViewColumn.AddDateTimeColumn("PrevStartCol", "", true);
            prevStartColumn.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
            base.Form.spdgvEntities.Columns.Add(prevStartColumn);
            
            // EndPrevCol
            var prevEndColumn = SP_DataGridViewColumn.AddDateTimeColumn("PrevEndCol", "", true);
            prevEndColumn.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
            base.Form.spdgvEntities.Columns.Add(prevEndColumn);
        }

        /// <summary>
        /// Appends one row to spdgvEntities for the given production item, filling cells by column
        /// name and keeping the item in the row's Tag. ConfigureEntitiesGrid must already have run
        /// so that every name looked up here exists.
        /// </summary>
        private void AddRow(ProductionItem? pasElement)
        {
            // A null item adds nothing, so the grid is not left with an empty row.
            if (pasElement is null)
            {
                return;
            }

            // Rows.Add returns the index of the new row, and that index is used to fetch the row
            // so its cells can be filled.
            int indexRow = base.Form.spdgvEntities.Rows.Add(new DataGridViewRow());
            var row = base.Form.spdgvEntities.Rows[indexRow];
            row.Cells["ID"].Value = pasElement.FabJobName;
            row.Cells["ProcessingNameCol"].Value = pasElement.ProcessingName;
            // The enum's description text goes through the translation lookup, so the grid shows a
            // localized label rather than the enum name.
            row.Cells["PréproTypeCol"].Value = Traduction.TradWord(pasElement.ProcessingType.GetDescription());
            row.Cells["WSNameCol"].Value = pasElement.WSName;
            // This mirrors the Param.bPhase test in ConfigureEntitiesGrid. The two phase columns
            // can only be written when that method created them.
            if(Param.bPhase)
            {
                row.Cells["PJRererentialNamePhase"].Value = pasElement.ProcessingPhase;
                row.Cells["ProcessingJobCol"].Value = pasElement.ProcessingJob;
            }
            row.Cells["ForColumn"].Value = pasElement.ProcessingProject;
            // The image column is driven by an integer: 1 when ResourceArgs reports a partial
            // quantity, 0 otherwise. ResourceArgs is dereferenced here without a null test.
            row.Cells["RedlIssueCol"].Value = pasElement.ResourceArgs.AnyPartialQty ? 1 : 0;
            // The total is the unit duration times the quantity. For example, a unit duration of 2
            // with a quantity of 5 gives 10 in the same unit.
            row.Cells["DurationCol"].Value = pasElement.ProcessingDuration * pasElement.ProcessingQty;
            row.Cells["PrevStartCol"].Value = pasElement.FabJobProductionStart;
            row.Cells["ProfileCol"].Value = pasElement.ProcessingProfile;
            row.Cells["DrawingCol"].Value = pasElement.ProcessingDrawing;
            // The quantity cell shows the label built by
            // WorkloadSchedulingTool.GetLabelPartialQty, not the raw number.
            row.Cells["OriginalQtyCol"].Value = WorkloadSchedulingTool.GetLabelPartialQty(pasElement.ProcessingQty);
            // The unit duration is stored as its string form, unlike DurationCol, which receives
            // the product itself.
            row.Cells["DurationLongTimeSpan"].Value = pasElement.ProcessingDuration.ToString();
            row.Cells["PrevEndCol"].Value = pasElement.FabJobProductionEnd;
            row.Cells["MatCol"].Value = pasElement.ProcessingMaterial;
            // Tag keeps the source item on the row, so later code can get the ProductionItem back
            // from a selected row instead of rebuilding it from cell text.
            row.Tag = pasElement;
            row.Cells["PlannerPackageNumberCol"].Value = pasElement.ResourceArgs.ProducedQty;
            row.Cells["AssemblyCol"].Value = pasElement.ProcessingAssembly;
            
        }
        
        /// <summary>
        /// Resets spdgvSynthese as a read-only, multi-select grid with three ordered columns:
        /// terminal name, lot size and total duration. Adding and deleting rows are turned off both
        /// on the grid and in its button bar.
        /// </summary>
        private void ConfigureSummaryGrid()
        {
            DataGridViewColumn? terminalColumn = null;

            base.Form.spdgvSynthese.AutoGenerateColumns = false;
            base.Form.spdgvSynthese.AllowUserToAddRows = false;
            base.Form.spdgvSynthese.AllowUserToDeleteRows = false;
            base.Form.spdgvSynthese.AllowUserToChangeEditGrid = false;
            base.Form.spdgvSynthese.CanEditGrid = false;
            base.Form.spdgvSynthese.EnableButtonNewInBar = false;
            base.Form.spdgvSynthese.EnableButtonSupprInBar = false;
            base.Form.spdgvSynthese.MultiSelect = true;
            // The existing columns are cleared before the three summary columns are added, as in
            // ConfigureEntitiesGrid.
            base.Form.spdgvSynthese.ClearColumns();
            base.Form.spdgvSynthese.AllowUserToOrderColumns = true;
            
            int iColumnIndex = 0;
            
            DataGridViewColumn? terminalColumn1 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("TerminalName", Table_NomenclatureResourceTerminal.Terminal_Name, true);
            terminalColumn1.DisplayIndex = iColumnIndex++;
            terminalColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            base.Form.spdgvSynthese.Columns.Add(terminalColumn1);

            // The untranslated header passed to the factory is replaced on the following lines by
            // its translated form.
            terminalColumn = SP_DataGridViewColumn.AddIntegerInputColumn("CaunteurCol", "Taille de lots", false);
            terminalColumn.ReadOnly = true;
            terminalColumn.DisplayIndex = iColumnIndex++;
            terminalColumn.HeaderText = Traduction.TradWord("Taille de lots");
            terminalColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            base.Form.spdgvSynthese.Columns.Add(terminalColumn);

            // Uses the same TotalDuration name and binding as the total duration column in
            // AddPlanningColumns, shown read-only with seconds.
            var totalDurationColumn = new LongTimeSpanEditColumn();
            totalDurationColumn.CellValueType = ElnoRa.ValueType.DateTime;
            totalDurationColumn.HeaderText = Traduction.TradWord("Durée totale");
            totalDurationColumn.DataPropertyName = "TotalDuration";
            totalDurationColumn.Name = "TotalDuration";
            totalDurationColumn.DisplayIndex = iColumnIndex++;
            totalDurationColumn.EditSecond = true;
            totalDurationColumn.ReadOnly = true;
            totalDurationColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            base.Form.spdgvSynthese.Columns.Add(totalDurationColumn);
        }

        #endregion

        /// <summary>
        /// Loads into _feedbackTypeTbl the feedback types that the factory returns for scheduling,
        /// for the current company.
        /// </summary>
        private void LoadSchedulingFeedbackTypes()
        {
            // The second argument is passed as null, and the result replaces any table already
            // stored in the field.
            _feedbackTypeTbl = NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Factory.GetForScheduling(ValvoNia.Base.CurrentCompany.ID, null);
        }
    }
}
