/*
 * Rebuilds the planning grid for a four-week window that starts on the Monday of the toolbar's
 * selected date. SelectedWeek fills _weekOfMonth with the four weeks and calls
 * UpdateSchedulingView only when that Monday differs from lastFilteredWeek. UpdateSchedulingView
 * loads the feedback rows for those weeks, adds project data to them, registers them in SpDatabase
 * and binds a new SchedulingView to the grid. It then freezes the leading summary rows and
 * restores the selection. Last, SetViewSubContratorVisible shows or hides the subcontractor
 * columns. isLoading is false during the rebuild and set true once it ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FbkTypCapacity;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.WorkResource.ScheduleEntity;
using Jalvavel.Forms.Data;
using static ValvoNia.Base.Extensions.ObjectExtensions;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Runs only when subcontractor time input is off. Each column whose DataPropertyName ends
        /// in "_" plus _dbSubContractorMasterCode is shown if the subcontracting button is checked
        /// or any summary row holds a value above zero in it. Example: summary cells 0 and 3 make
        /// it visible, while all zeros hide it unless the button is checked.
        /// </summary>
        private void SetViewSubContratorVisible()
        {
            if(Param.PlanSubcontractorTimeInput==false)
            {
                foreach (DataGridViewColumn item in this.form.dgvPlanning.Columns)
                {
                    if(item.DataPropertyName.EndsWith($"_{_dbSubContractorMasterCode}") == false)
                        continue;
                    var hasValue = false;
                    foreach (DataGridViewRow row in this.form.dgvPlanning.Rows)
                    {
                        // Only summary rows count, so values in project or detail rows never keep
                        // a column visible.
                        if (row.DataBoundItem is not SchedulingSummaryRow)
                            continue;
                        var cellValue = row.Cells[item.Index].Value;
                        if (cellValue.ToInt32() > 0)
                        {
                            hasValue = true;
                            break;
                        }
                    }
                    item.Visible = form.btnSubContracting.Checked || hasValue;
                        
                }
            }
        }
        /// <summary>
        /// Splits the IDs in _dgvCommonPlanningContext into project, product and event sets by
        /// management level. The HashSets drop duplicate IDs, and levels outside the three cases
        /// are ignored.
        /// </summary>
        private (HashSet<int> PRJIDs, HashSet<int> PARIDs, HashSet<int> EVTIDs) GetIDs()
        {
            var projectIDs = new HashSet<int>();
            var productIDs = new HashSet<int>();
            var eventIDs = new HashSet<int>();
            foreach (var item in _dgvCommonPlanningContext)
            {
                var type = item.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>();
                switch (type)
                {
                    case PlanProjectType.PRJ:
                        projectIDs.Add(item.ID.ToInt32());
                        break;
                    case PlanProjectType.PAR:
                        productIDs.Add(item.ID.ToInt32());
                        break;
                    case PlanProjectType.EVT:
                        eventIDs.Add(item.ID.ToInt32());
                        break;
                    default:
                        break;
                }
            }
            return (projectIDs, productIDs, eventIDs);
        }
        /// <summary>
        /// Moves the toolbar date back to the Monday of its week before building the week list.
        /// </summary>
        private void SelectedWeek()
        {
            // Calculer la date de départ
            // En utilisant DateTime.AddDays, on est sur de ne pas avoir de soucis avec les fuseaux horaires
            var selectedDate = this.form.timeLineViewToolBar.SelectedDate;
            switch (selectedDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate;
                    break;
                case DayOfWeek.Tuesday:
                    // Each case subtracts the weekday's distance from Monday, for example Thursday
                    // minus 3 days.
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate.AddDays(-1);
                    break;
                case DayOfWeek.Wednesday:
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate.AddDays(-2);
                    break;
                case DayOfWeek.Thursday:
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate.AddDays(-3);
                    break;
                case DayOfWeek.Friday:
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate.AddDays(-4);
                    break;
                case DayOfWeek.Saturday:
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate.AddDays(-5);
                    break;
                case DayOfWeek.Sunday:
                    this._selectedDate = this.form.timeLineViewToolBar.SelectedDate.AddDays(-6);
                    break;
                default:
                    break;
            }

            // Comparing against lastFilteredWeek skips the rebuild when the Monday is unchanged.
            if (this._selectedDate != this.lastFilteredWeek)
            {
                this._weekOfMonth.Clear();
                for (int i = 0; i < 4; i++)
                {
                    var selectedWn = WeekNumber.GetWeekNumber(this._selectedDate);
                    // The offset i is added to the UniversalNumber of the Monday's week and not to
                    // its Number, and the week found for that value becomes the key.
                    var actualWn = WeekNumber.GetWeekNumber(selectedWn.UniversalNumber + i);
                    // The title shows the week number and its Monday-to-Sunday span, for example i
                    // = 2 covers days 14 through 20 after _selectedDate. Non-breaking spaces keep
                    // those parts from wrapping apart.
                    string formatTitle =               
                        $"{ValvoNia.Base.Traduction.TradWord("Semaine")}\u00A0{actualWn.Number}-{this._selectedDate.AddDays(i * 7).ToShortDateString()}{"\u00A0"}/{"\u00A0"}{this._selectedDate.AddDays(i * 7 + 6).ToShortDateString()}";
                    this._weekOfMonth.Add(actualWn, formatTitle);
                }
                UpdateSchedulingView();
            }
        }
        /// <summary>
        /// Rebuilds the view model and grid from the weeks in _weekOfMonth, so SelectedWeek must
        /// fill that list first.
        /// </summary>
        private void UpdateSchedulingView()
        {
            this.isLoading = false;
            PrepareSchedulingView();
            // The previous table is unregistered from SpDatabase before a new one replaces the
            // field.
            if (this._fbkTypPrdScdTable != null)
                SpDatabase.Remove(this._fbkTypPrdScdTable);
            var weeks = new List<Tuple<int, int>>();
            foreach (var item in this._weekOfMonth)
            {
                // Each week is passed to the query as its week number and year.
                weeks.Add(new Tuple<int, int>(item.Key.Number, item.Key.Year));
            }
            // Récupère les IDs des projets en cours d'affichage
            if (Param.bPhase)
            {
                // Charger les données par projet et par produit
                this._fbkTypPrdScdTable = FbkTypPrdScd_Factory.GetByTimeInterval(weeks,
                    _dalProjectTable!.GetAllRows().Select(p => p.COM_ID.ToInt32()).ToHashSet(),
                    _drawingTable!.GetAllRows().Select(p => p.DWG_ID.ToInt32()).ToHashSet(),
                    _phaseTable!.GetAllRows().Select(p => p.FAS_ID.ToInt32()).ToHashSet(),
                    _jobTable!.GetAllRows().Select(p => p.JOB_ID.ToInt32()).ToHashSet());
            }
            else
            {
                // Charger les données par projet et par produit
                this._fbkTypPrdScdTable = FbkTypPrdScd_Factory.GetByTimeInterval
                    (weeks, _dalProjectTable!.GetAllRows().Select(p => p.COM_ID.ToInt32()).ToHashSet(),
                    _drawingTable!.GetAllRows().Select(p => p.DWG_ID.ToInt32()).ToHashSet(), null, null);
            }

            // Charger aussi les données par projet
            this._dalFbkTypPrdScdTable = FbkTypPrdScd_Factory.GetAllDataWithComIdAndComManagementLvl();

            // On effectue une recherche des projets dans le FBS pour avoir le plus d'informations possible
            foreach (var fbk in this._fbkTypPrdScdTable)
            {
                // The lookup uses all five key fields, and a row with no match keeps its own
                // project and object values.
                var prj = this._dalFbkTypPrdScdTable.FindPrimaryKey(fbk.FDB_TYP_ID, fbk.FBP_YEAR, fbk.FBP_WEEK, fbk.FBP_DAY, fbk.SCE_ID);
                if (prj != null)
                {
                    fbk.COM_ID = prj.COM_ID;
                    fbk.OBJ_ID = prj.OBJ_ID;
                    fbk.COM_NAM = prj.COM_NAM;
                    fbk.OBJ_NAM = prj.OBJ_NAM;
                }
            }

            // Sauvegarder les valeurs en mémoire
            if (this._fbkTypPrdScdTable != null)
            {
                SpDatabase.Add(this._fbkTypPrdScdTable);
                // Links the loaded rows to the schedule entity table through FDB_ID.
                SpDatabase.AddDependency(this._fbkTypPrdScdTable, new string[] { "FDB_ID" }, this._scheduleEntityTable!, new string[] { "FDB_ID" }, "");
            }

            // Créer le viewmodel
            _dataGridViewContext = new SchedulingView(this._feedbackTypeTable!,
                this._fbkTypCapacityTable!,
                this._fbkTypDefaultCapacityTable!, this._fbkTypPrdScdTable!, this._scheduleEntityTable!, this._projectFbkTypTable!, this._drawingFbkTypTable!, this._phaseFbkTypTable!, this._jobFbkTypTable!,
                this._dalProjectTable!, this._drawingTable!, this._phaseTable!, this._jobTable!, this._dtLoad, this._dgvCommonPlanningContext, this._weekOfMonth, form.btnFilterAlarm.Checked);
            

            // Row loading always starts, while day loading starts only when the scheduling button
            // is unchecked.
            this._rowLateLoadingManager!.StartLoading(this._dataGridViewContext);
            if (this.form.btnScheduling.Checked == false)
                this._dayLateLoadingManager!.StartLoading(this._dataGridViewContext);

            // Chercher le niveau de debug
            this.withDebug = IsDebugInfoRequired();
            // Synchroniser le binding source avec le viewmodel
            this.form.bsScheduling.DataSource = this._dataGridViewContext;
            // Chercher la liste des projets à afficher
            if (this._progressMonitorManager != null)
            {
                // Collects the project rows whose PlanProjectType is NONE and hands them to the
                // progress monitor after resetting _planProjectType to NONE.
                var actives = new List<SchedulingProjectRow>();
                foreach (var row in this._dataGridViewContext)
                {
                    if (row is SchedulingProjectRow prj)
                    {
                        if (prj.PlanProjectType == PlanProjectType.NONE)
                            actives.Add(prj);
                    }
                }
                this._planProjectType = PlanProjectType.NONE;
                this._progressMonitorManager.SetProgress(actives, false);
            }

            // Mettre des lignes verrouillées sur les lignes de projet
            foreach (DataGridViewRow row in this.form.dgvPlanning.Rows)
            {
                // The loop stops at the first row that is neither a summary nor a space row, so
                // only the leading run of such rows is frozen.
                if (row.DataBoundItem is SchedulingSummaryRow == false && row.DataBoundItem is SpaceRow == false)
                    break;
                row.Frozen = true;
                // Space rows are given the height in CellHeight.
                if (row.DataBoundItem is SpaceRow)
                    row.Height = this.CellHeight;
            }

            // Sélectionner automatiquement le contenu d'une cellule dans le cas d'un rechargement
            if (_selectedIndex.row > 0 && _selectedIndex.column > 0)
            {
                // Restores the cell saved in _selectedIndex only when both indexes are above zero
                // and still inside the new grid, because the row and column counts may have
                // changed.
                if (_selectedIndex.row < this.form.dgvPlanning.Rows.Count && _selectedIndex.column < this.form.dgvPlanning.Columns.Count)
                {
                    var cell = this.form.dgvPlanning.Rows[_selectedIndex.row].Cells[_selectedIndex.column];

                    if(cell != null)
                        this.form.dgvPlanning.CurrentCell = cell;
                }
            }
            // Column visibility is set after UpdateColumns and after the data is bound, because
            // SetViewSubContratorVisible reads the summary cell values.
            UpdateColumns();
            SetViewSubContratorVisible();

            // Mise à jour du contenu du dgv fait
            this.isLoading = true;

        }

    }

}
