/*
 * Provides the plate nesting manager's lifecycle hooks for after save, cancel, close, open/new and
 * save, and adds extra columns to the optimize-cutting and part grids. BeforeSave runs the base
 * checks and, if they don't cancel, applies pending material id changes and quantity changes, then
 * commits nest bar guids. DoFinalTasksAfterSave is deferred while a count is being generated;
 * otherwise it reloads and refreshes once per pending orderedTasks. BeforeClose detaches event
 * handlers, runs the base close, releases locks, checks plate offcuts and clears state. The column
 * builders place new columns by the positions of base columns, so they rely on the base build
 * having run first.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Documentation;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
using Jalvavel.RabbitMQ;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {

        protected virtual void DoFinalTasksAfterSave()
        {
            try
            {
                // While isGeneratingCount() reports true, the work is handed to ScheduleFinalTasks
                // and this call returns without logging or reloading.
                if (isGeneratingCount())
                {
                    ScheduleFinalTasks();
                    return;
                }
                // A fresh Guid tags both the start and end log entries, so the two lines of one
                // run can be matched even when runs overlap.
                var guid = Guid.NewGuid();
                Log.WriteLog(LogEventType.Info, $"Echéancier -> Tasks finales Debut -> {guid}");
                // The reload only happens when orderedTasks is set. It is cleared first, so a re-entrant
                // call made during the reload skips a second reload.
                if (orderedTasks != null)
                {
                    orderedTasks = null;
                    ReloadAfterSave();
                    RefreshAfterSave();
                    // The part viewport is refreshed only when an optimize cutting is selected and
                    // preview returns a viewport for the part type.
                    if (selectedOptimizeCutting != null)
                    {
                        IGraphicViewport graphicViewport = preview.GetViewport(ViewportType.Part);
                        if (graphicViewport != null)
                            graphicViewport.RefreshViewport(false);
                    }
                }
                Log.WriteLog(LogEventType.Info, $"Echéancier -> Tasks finales Fin -> {guid}");
            }
            catch (Exception e)
            {
                // Any exception from the reload or refresh is logged under the method name and not
                // rethrown, so it does not reach the caller.
                Log.WriteLog(e, "DoFinalTasksAfterSave");
            }
        }

        protected override void BeforeCancelNew()
        {
            // The base logic runs before the view state is entered.
            base.BeforeCancelNew();
            EnterViewState();
        }

        protected override void BeforeCancel()
        {
            // Same order as BeforeCancelNew: base logic first, then the view state.
            base.BeforeCancel();
            EnterViewState();
        }

        protected override void BeforeClose()
        {
            // The row-changed handler and the selected row's PropertyChanged handler are detached
            // before the base close, so no callback reaches this manager during or after closing.
            optimizeCuttingViewTable.OptimizeCuttingNestDorrevikRowChanged -=
                new OptimizeCuttingNestDorrevikRowChangedEventHandler(tableAdapter_OptimizeCuttingNestDorrevikRowChanged);
            if (selectedOptimizeCutting != null)
            {
                (selectedOptimizeCutting as OptimizeCuttingViewRow).PropertyChanged -= SelectedOptimizeCuttingPropertyChangedHandler;
            }
            base.BeforeClose();
            // Every lock in lockRequestList is released after the base close logic has run, whether or not
            // the job was changed.
            foreach (var verrou in lockRequestList)
                LockFonction.DelVerrou(verrou);
            // The Nester button's sub-items are cleared on every close.
            base.Form.btnNester.SubItems.Clear();
            if (nestDorrevikTable != null)
            {
                // The import offcut lock is released before the offcut check runs.
                RemoveLockImportOffcut();
                // The offcut check runs only when at least one Neststk row has an NST_GUID that is
                // neither null nor DBNull. The checker is disposed by the using block, and a
                // failure in Fix is only logged, so the close still completes.
                if (nestDorrevikTable.Any((Neststk_Row row) => !row.NST_GUID.IsNullOrDbNull()))
                {
                    using (PlateOffcutsChecker plateOffcutsChecker = new PlateOffcutsChecker(nestingRow.NES_ID.ToInt32(), nestDorrevikTable))
                    {
                        try
                        {
                            plateOffcutsChecker.Fix();
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(e);
                        }
                    }
                }
            }
            // State is cleared and the load status text is emptied, with translation switched back
            // on for later status texts.
            abkh = null;
            CleanupResources();
            base.Form.bgwfLoad.Form.StatusText = string.Empty;
            base.Form.bgwfLoad.TradStatusText = true;
        }

        private void RemoveLockImportOffcut()
        {
            if (lockImportOffcut != null)
            {
                // Deleting and then nulling the field makes a second call a no-op.
                lockImportOffcut.Delete();
                lockImportOffcut = null;
            }
        }

        protected override void BeforeOpenAndNew()
        {
            // When isNesterActive is false, opening or creating is cancelled. The exception type follows the
            // mode, so that the right action is the one aborted.
            if (!isNesterActive)
            {
                // bEnCreation false means an open is in progress, so CancelOpenException is
                // thrown; otherwise the create is aborted with CancelNewException.
                if (!base.bEnCreation)
                    throw new CancelOpenException("");
                throw new CancelNewException("");
            }
            base.BeforeOpenAndNew();
            // The doc viewer and path finder buttons are disabled only after the base open/new
            // logic has run.
            base.Form.btnDocViewer.Enabled = false;
            base.Form.btnPathFinder.Enabled = false;
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);
            // The base may set e.Cancel. In that case none of the following steps run.
            if (!e.Cancel)
            {
                // Pending material ids are applied only when the flag is set and the list is
                // non-null and non-empty. The flag is cleared only after they are applied, so an
                // empty list leaves it set for the next save.
                if (propPartMgrMatIdSelected && bradavanNewMatId != null)
                {
                    if (bradavanNewMatId.Count > 0)
                    {
                        OnNestdetMatIdChanged(bradavanNewMatId);
                        propPartMgrMatIdSelected = false;
                    }
                }
                // Quantity changes are handled on every save that the base does not cancel.
                GestionQuantitiesChanged();
                // Guids are committed only when IsUpdate(false) reports changes.
                if (nestBarTable.IsUpdate(false))
                    nestBarTable.CommitGuids();
            }
        }

        protected override void BuildColumndgvOptimizeCutting()
        {
            // This column is added before the base columns are built, so any column the base
            // appends follows it.
            _materialImageColumn = SP_DataGridViewColumn.AddImageColumn("nesteurRiblonWarningPngInvalide", SP_ImageColumnType.Warning, true, Traduction.TradWord("Pourcentage riblon"));
            dgvOptimizeCutting.Columns.Add(_materialImageColumn);
            base.BuildColumndgvOptimizeCutting();
            _materialImageColumn_2 = SP_DataGridViewColumn.AddImageColumn("nesteurBarChuWarningPngInvalide", SP_ImageColumnType.Warning, true, Traduction.TradWord("Pourcentage chute"));
            // This column is placed at index 3 of the grid, after the base build has run.
            dgvOptimizeCutting.Columns.Insert(3, _materialImageColumn_2);
            _materialUsageAreaColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("BarChuPct", "", "BarChuPct");
            // Each of the three measure columns is inserted at the current index of the base
            // riblon column, which pushes that column right each time. If it starts at index 5,
            // the result is BarChuPct at 5, Riblon at 6, FreePieceLength at 7 and the base riblon
            // column at 8.
            dgvOptimizeCutting.Columns.Insert(dgvOptimizeCuttingRiblonColumn.Index, _materialUsageAreaColumn);
            _materialUsageAreaColumn.VideSiZero = true;
            _materialUsageAreaColumn.Unite = Param.Unite;
            _materialUsageAreaColumn.HeaderText = Traduction.TradWord("Pourcentage chute");
            _materialWithColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Riblon", "");
            dgvOptimizeCutting.Columns.Insert(dgvOptimizeCuttingRiblonColumn.Index, _materialWithColumn);
            _materialWithColumn.HeaderText = Traduction.TradWord("Riblon") + " (mm)";
            _materialWithColumn.VideSiZero = true;
            _materialLenghtColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("FreePieceLength", "");
            dgvOptimizeCutting.Columns.Insert(dgvOptimizeCuttingRiblonColumn.Index, _materialLenghtColumn);
            _materialLenghtColumn.HeaderText = Traduction.TradWord("Longueur pièces libres") + " (mm)";
            _materialLenghtColumn.VideSiZero = true;
            // The four base columns are removed only after the inserts above have read
            // dgvOptimizeCuttingRiblonColumn.Index. Removing them earlier would leave no valid
            // anchor.
            dgvOptimizeCutting.Columns.Remove(dgvOptimizeCuttingBarChuColumn);
            dgvOptimizeCutting.Columns.Remove(dgvOptimizeCuttingBarChuPercentageColumn);
            dgvOptimizeCutting.Columns.Remove(dgvOptimizeCuttingRiblonColumn);
            dgvOptimizeCutting.Columns.Remove(dgvOptimizeCuttingBarRibPercentageColumn);
            // The RibPct text column is appended last, at the end of the grid.
            _nestedPlateImageColumn = SP_DataGridViewColumn.AddTextBoxColumn("RibPct", "", true);
            _nestedPlateImageColumn.HeaderText = Traduction.TradWord("Pourcentage riblon");
            dgvOptimizeCutting.Columns.Add(_nestedPlateImageColumn);
        }

        protected override void DgvPartAddColumn(DataGridViewColumn dataGridViewColumn)
        {
            // The base adds the column first. When it is one of three specific base columns,
            // follow-up columns are added by calling this method again. Those calls go through the
            // base, but they match none of the three checks, so the recursion stops after one
            // level.
            base.DgvPartAddColumn(dataGridViewColumn);
            SP_ImageColumn dgvPartR90ImageColumn;
            SPTextBoxMesureColumn dgvPartPceLenMesureColumn;
            SPTextBoxMesureColumn dgvPartPceWdtMesureColumn;
            SPTextBoxMesureColumn dgvPartEspaceTDMesureColumn;
            SPTextBoxMesureColumn dgvPartEspaceTGMesureColumn;
            if (dataGridViewColumn == dgvPartR90Column)
            {
                // For the R90 column, an R90 image column and four measure columns follow it. Each
                // measure column uses the unit from GetCurrentStoredUM(false) and a fixed width of
                // 100.
                dgvPartR90ImageColumn = SP_DataGridViewColumn.AddImageColumn("nsExcProcessR90Hint", SP_ImageColumnType.Shape, true);
                dgvPartR90ImageColumn.HeaderText = Traduction.TradWord("R90");
                dgvPartR90ImageColumn.ToolTipText = Traduction.TradWord("nsExcProcessR90Hint");
                DgvPartAddColumn(dgvPartR90ImageColumn);
                dgvPartPceLenMesureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Longueur", "");
                dgvPartPceLenMesureColumn.Width = 100;
                dgvPartPceLenMesureColumn.VideSiZero = true;
                dgvPartPceLenMesureColumn.Unite = GetCurrentStoredUM(false);
                dgvPartPceLenMesureColumn.HeaderText = Traduction.TradWord("Référence") + " " + Traduction.TradWord("longueur") + " (mm)";
                DgvPartAddColumn(dgvPartPceLenMesureColumn);
                dgvPartPceWdtMesureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Largeur", "");
                dgvPartPceWdtMesureColumn.Width = 100;
                dgvPartPceWdtMesureColumn.VideSiZero = true;
                dgvPartPceWdtMesureColumn.Unite = GetCurrentStoredUM(false);
                dgvPartPceWdtMesureColumn.HeaderText = Traduction.TradWord("Référence") + " " + Traduction.TradWord("largeur") + " (mm)";
                DgvPartAddColumn(dgvPartPceWdtMesureColumn);
                dgvPartEspaceTDMesureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Espace TD", "");
                dgvPartEspaceTDMesureColumn.Width = 100;
                dgvPartEspaceTDMesureColumn.VideSiZero = true;
                dgvPartEspaceTDMesureColumn.Unite = GetCurrentStoredUM(false);
                dgvPartEspaceTDMesureColumn.HeaderText = Traduction.TradWord("Référence") + " " + Traduction.TradWord("Espace TD") + " (mm)";
                DgvPartAddColumn(dgvPartEspaceTDMesureColumn);
                dgvPartEspaceTGMesureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Espace TG", "");
                dgvPartEspaceTGMesureColumn.Width = 100;
                dgvPartEspaceTGMesureColumn.VideSiZero = true;
                dgvPartEspaceTGMesureColumn.Unite = GetCurrentStoredUM(false);
                dgvPartEspaceTGMesureColumn.HeaderText = Traduction.TradWord("Référence") + " " + Traduction.TradWord("Espace TG") + " (mm)";
                DgvPartAddColumn(dgvPartEspaceTGMesureColumn);
            }
            else if (dataGridViewColumn == dgvPartMatIdColumn)
            {
                // The dbSearch key ends with the current company ID, so material code lookups are
                // scoped to that company.
                dgvPartMatCodColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("ColNestPceMatCod", "NEP_MATCOD", "Code matière", "GEN_MATERIAUX_GMX_Consult_dbSearch_CPR_ID_" + CurrentCompany.ID.ToString(), materialCodTable, 0);
                dgvPartMatCodColumn.DataPropertyName = "NEP_MATCOD";
                DgvPartAddColumn(dgvPartMatCodColumn);
            }
            else if (dataGridViewColumn == dgvPartPceLenColumn)
            {
                // The width and thickness columns are added right after the piece length column,
                // in that order.
                dgvPartPceWdtColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Largeur", "", "NEP_PIECE_WDT");
                dgvPartThicknessColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Epaisseur", GetCurrentStoredUM(false), MeasurementType.Length, false);
                dgvPartThicknessColumn.DataPropertyName = "NEP_PIECE_THICKNESS";
                DgvPartAddColumn(dgvPartPceWdtColumn);
                DgvPartAddColumn(dgvPartThicknessColumn);
            }
        }

        protected override void BuildColumnsDgvPart()
        {
            base.BuildColumnsDgvPart();
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = SP_DataGridViewColumn.AddTextBoxColumn("prcDimensionCoupe", "", true);
            // The cut dimension reference column is visible only in debug mode, but it is always
            // added.
            dataGridViewTextBoxColumn2.Visible = Variables.IsModeDebug;
            dataGridViewTextBoxColumn2.Width = 200;
            dataGridViewTextBoxColumn2.HeaderText = Traduction.TradWord("Référence barre");
            dgvPart.Columns.Add(dataGridViewTextBoxColumn2);
            // The CNC program and detail reference columns are bound by DataPropertyName to
            // NEP_CNC_DEFINITION_NAME and NEP_NAME_ORI. They are appended after the base part
            // columns.
            DataGridViewColumn dataGridViewColumn2 = SP_DataGridViewColumn.AddTextBoxColumn("NEP_CNC_DEFINITION_NAME", "");
            dataGridViewColumn2.DataPropertyName = "NEP_CNC_DEFINITION_NAME";
            dataGridViewColumn2.HeaderText = Traduction.TradWord("Programme CNC");
            dgvPart.Columns.Add(dataGridViewColumn2);
            DataGridViewColumn dataGridViewColumn3 = SP_DataGridViewColumn.AddTextBoxColumn("NEP_NAME_ORI", "");
            dataGridViewColumn3.DataPropertyName = "NEP_NAME_ORI";
            dataGridViewColumn3.HeaderText = Traduction.TradWord("Référence détail");
            dgvPart.Columns.Add(dataGridViewColumn3);
        }
    }
}
