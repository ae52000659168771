/*
 * Builds and maintains the rows of a scheduling grid as a sortable binding list. The constructor
 * stores the data tables and runs DataTreatment, which adds one summary row per feedback type,
 * then a spacer row, then for every project in the plan-level table a header row followed by one
 * detail row per feedback type. Detail rows raise PropertyChanged, and DetailsRow_PropertyChanged
 * then recomputes the matching summary row and header row. Synthesis hides detail rows and keeps a
 * backup of the full list. FilterFeedbackType rebuilds the visible rows from a snapshot through
 * DataFilterTreat.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Feedback.FbkTypCapacity;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Job;
using NormeLin.Plm.Job_Fbk_Typ;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Phase_Fbk_Typ;
using NormeLin.Plm.WorkResource.ScheduleEntity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

#nullable enable
namespace Jalvavel.Forms.Plm.ProjectScheduling
{
  public partial class SchedulingView : SortableBindingList<SchedulingBaseRow>, SOLVEVAN_SortableBindingList
  {
    /// <summary>
    /// The constructor supplies each of these thirteen tables once; DataTreatment and the recompute
    /// helpers query them through Select, FindPrimaryKey and enumeration.
    /// </summary>
    private Project_Fbk_Typ_Table _projectFbkTypTable;
    private Drawing_Fbk_Typ_Table _drawingFbkTypTable;
    private Phase_Fbk_Typ_Table _phaseFbkTypTable;
    private Job_Fbk_Typ_Table _jobFbkTypTable;
    private Project_Table _projectTable;
    private Drawing_Table _drawingTable;
    private Phase_Table _phaseTable;
    private Job_Table _jobTable;
    private Feedback_Type_Table _schedulingTable;
    private FbkTypCapacity_Table _fbkTypCapacityTable;
    private FbkTypDefaultCapacity_Table _fbkTypDefaultCapacityTable;
    private FbkTypPrdScd_Table _fbkTypPrdScdTable;
    private ScheduleEntity_Table _scheduleEntityTable;
    /// <summary>
    /// The caller owns this list: the view appends every header row it creates to it and never
    /// clears it.
    /// </summary>
    private List<SchedulingProjectRow> _schedulingProjectRows;
    /// <summary>
    /// Each row gives COM_ID, SCD_ID and SCDT_TYP, and SCDT_TYP chooses which entity table builds
    /// that project's header and detail rows.
    /// </summary>
    private DataTable _projectWithPlanLevelTypeDt;
    /// <summary>
    /// When true, DataTreatment ends by removing every row that has no exceeded time or error code.
    /// </summary>
    private bool _filterErrors;
    /// <summary>
    /// Non-null exactly while Synthesis is on; it then holds every row, detail rows included, in
    /// its original order.
    /// </summary>
    private List<SchedulingBaseRow>? _backupList;
    /// <summary>
    /// Snapshot of the rows taken on the first filter call and reused by every later filter, so
    /// rows added after that first call never appear in filter results.
    /// </summary>
    private List<SchedulingBaseRow>? _backupListSorted;
    /// <summary>
    /// Filter text of the form "Property operator value"; empty or whitespace shows every snapshot
    /// row.
    /// </summary>
    private string _filterFeedbackType = "";
    /// <summary>
    /// Name of a property whose value must be nonzero for a row that passes the main filter to stay
    /// visible; empty turns this check off.
    /// </summary>
    private string _filterPropertyValue = "";
    /// <summary>
    /// Week keys in ascending order, so the n-th entry belongs to the property names that start
    /// with "Week" + n. The constructor replaces this initial dictionary with the caller's.
    /// </summary>
    private SortedDictionary<WeekNumber, string> _weeksToolTips = new SortedDictionary<WeekNumber, string>();
    /// <summary>
    /// Set up for time measurement in the constructor and passed to each header row.
    /// </summary>
    private UnitConverter _objUnitTime = new UnitConverter();

    /// <summary>
    /// Reading reports whether the backup exists. Setting true hides detail rows and setting false
    /// restores every row; setting the current value again has no effect.
    /// </summary>
    public bool Synthesis
    {
      get => this._backupList != null;
      set
      {
        // The backup is taken only when none exists, so a second true does not overwrite the full
        // list with the already reduced one.
        if (value && this._backupList == null)
        {
          this._backupList = new List<SchedulingBaseRow>();
          foreach (SchedulingBaseRow schedulingBaseRow in (Collection<SchedulingBaseRow>) this)
          {
            schedulingBaseRow.SummaryMode = true;
            this._backupList.Add(schedulingBaseRow);
          }
          // Clearing before re-adding removes the detail rows from view, while the backup still
          // holds them.
          this.Clear();
          foreach (SchedulingBaseRow backup in this._backupList)
          {
            // Summary, spacer and header rows stay visible in synthesis; every
            // SchedulingFeedbackTypeRow is hidden.
            if (!(backup is SchedulingFeedbackTypeRow))
              this.Add(backup);
          }
        }
        // Only a switch from on to off goes past this point; true, or false with no backup,
        // returns here.
        if (value || this._backupList == null)
          return;
        this.Clear();
        foreach (SchedulingBaseRow backup in this._backupList)
        {
          backup.SummaryMode = false;
          this.Add(backup);
        }
        // Dropping the backup is what makes the getter report false again.
        this._backupList = (List<SchedulingBaseRow>) null;
      }
    }

    /// <summary>
    /// Assigning a value that differs, ignoring case, re-runs DataFilterTreat; an equal value
    /// leaves the visible rows as they are.
    /// </summary>
    public string FilterFeedbackType
    {
      get => this._filterFeedbackType;
      set
      {
        // The comparison ignores case, so "Estimated > 5" replacing "estimated > 5" does not
        // re-run the filter.
        if (this._filterFeedbackType.Equals(value, StringComparison.OrdinalIgnoreCase))
          return;
        this._filterFeedbackType = value;
        try
        {
          // Any exception from filtering is caught here, so the setter itself never throws.
          this.DataFilterTreat();
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Setting this only stores the value; it takes effect the next time DataFilterTreat runs, that
    /// is, after a later change of FilterFeedbackType.
    /// </summary>
    public string FilterPropertyValue
    {
      get => this._filterPropertyValue;
      set
      {
        // The comparison ignores case, so a value that differs from the current one only in letter
        // case is not stored.
        if (this._filterPropertyValue.Equals(value, StringComparison.OrdinalIgnoreCase))
          return;
        this._filterPropertyValue = value;
      }
    }

    /// <summary>
    /// All tables must already be loaded, because the constructor builds every row at once through
    /// DataTreatment.
    /// </summary>
    public SchedulingView(
      Feedback_Type_Table schedulingTable,
      FbkTypCapacity_Table fbkTypCapacityTable,
      FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable,
      FbkTypPrdScd_Table fbkTypPrdScdTable,
      ScheduleEntity_Table scheduleEntityTable,
      Project_Fbk_Typ_Table projectFbkTypTable,
      Drawing_Fbk_Typ_Table drawingFbkTypTable,
      Phase_Fbk_Typ_Table phaseFbkTypTable,
      Job_Fbk_Typ_Table jobFbkTypTable,
      Project_Table projectTable,
      Drawing_Table drawingTable,
      Phase_Table phaseTable,
      Job_Table jobTable,
      DataTable projectWithPlanLevelTypeDt,
      List<SchedulingProjectRow> schedulingProjectRows,
      SortedDictionary<WeekNumber, string> weeksToolTips,
      bool filterErrors)
    {
      this._schedulingTable = schedulingTable;
      this._fbkTypCapacityTable = fbkTypCapacityTable;
      this._fbkTypDefaultCapacityTable = fbkTypDefaultCapacityTable;
      this._fbkTypPrdScdTable = fbkTypPrdScdTable;
      this._scheduleEntityTable = scheduleEntityTable;
      this._projectFbkTypTable = projectFbkTypTable;
      this._drawingFbkTypTable = drawingFbkTypTable;
      this._phaseFbkTypTable = phaseFbkTypTable;
      this._jobFbkTypTable = jobFbkTypTable;
      this._projectTable = projectTable;
      this._drawingTable = drawingTable;
      this._phaseTable = phaseTable;
      this._jobTable = jobTable;
      this._projectWithPlanLevelTypeDt = projectWithPlanLevelTypeDt;
      this._weeksToolTips = weeksToolTips;
      this._schedulingProjectRows = schedulingProjectRows;
      this._filterErrors = filterErrors;
      // The unit converter must be set up before DataTreatment, because each header row built
      // there receives it.
      this._objUnitTime.SP_Type = ValvoNia.Base.Enums.MeasurementType.Time;
      this._objUnitTime.SP_Unite = ValvoNia.Base.Param.Unite;
      this.DataTreatment();
    }

    /// <summary>
    /// Rebuilds the whole list from the tables: summary rows first, then the spacer, then header
    /// and detail rows per project, and finally the optional error filter.
    /// </summary>
    private void DataTreatment()
    {
      this.Clear();
      foreach (Feedback_Type_Row row in (Collection<Feedback_Type_Row>) this._schedulingTable)
      {
        // Feedback type IDs of 1 or less get no summary row.
        if (row.FDB_TYP_ID.ToInt32(0) > 1)
        {
          int val = 0;
          // The first default-capacity row for the type gives the default duration; if none
          // exists, the duration stays 0 and the type is always shown.
          FbkTypDefaultCapacity_Row defaultCapacityRow = this._fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + row.FDB_TYP_ID.ToInt32(0).ToString()).FirstOrDefault<FbkTypDefaultCapacity_Row>();
          if (defaultCapacityRow != null)
          {
            val = defaultCapacityRow.FBD_DUR.ToInt32(0);
            // A type whose default capacity is disabled is skipped unless some period-schedule row
            // for it has a planned or real duration above 0; a null duration compares as false.
            if (!defaultCapacityRow.FBD_ENABLED.ToBoolean(false) && !((IEnumerable<FbkTypPrdScd_Row>) this._fbkTypPrdScdTable).Any<FbkTypPrdScd_Row>((Func<FbkTypPrdScd_Row, bool>) (f => f.FDB_TYP_ID.ToInt32(0) == row.FDB_TYP_ID.ToInt32(0) && (f.FBP_DUR.ToDoubleNullable() > 0.0 || f.FBP_REAL_DUR.ToDoubleNullable() > 0.0))))
              continue;
          }
          // Each summary row receives the default duration and the week tooltips, and later detail
          // totals are added to it by FDB_TYP_ID.
          SchedulingSummaryRow scheduledTimeSummaryRow = new SchedulingSummaryRow(row.FDB_TYP_ID.ToInt32(0), this._fbkTypCapacityTable, val, this._weeksToolTips);
          this.Add((SchedulingBaseRow) scheduledTimeSummaryRow);
        }
      }
      // The spacer row separates the summary block from the project rows and receives the week
      // tooltip texts.
      this.Add((SchedulingBaseRow) new SpaceRow(this._weeksToolTips.Values.ToArray<string>()));
      // Each plan-level row is handled by one branch chosen by its plan type; WL and JOB are
      // handled only when Param.bPhase is set.
      foreach (DataRow dataRow in (InternalDataCollectionBase) this._projectWithPlanLevelTypeDt.Rows)
      {
        int comId = dataRow["COM_ID"].ToInt32(0);
        int scdId = dataRow["SCD_ID"].ToInt32(0);
        // The plan type chooses the branch below: SCHEDULED builds from the project table, DRAWING
        // from drawings, and WL or JOB from phases or jobs.
        PlanProjectType planType = dataRow["SCDT_TYP"].ToEnumType<PlanProjectType>();
        IRowForFTScheduling project = this._projectTable.FindPrimaryKey((object) comId);
        // Tracks which feedback type IDs already have a detail row under the current header, so a
        // repeated type in the source rows adds no second row.
        HashSet<int> intSet = new HashSet<int>();
        // In the SCHEDULED branch the whole project has a single header row, so intSet is never
        // cleared here.
        if (planType == PlanProjectType.SCHEDULED)
        {
          SchedulingProjectRow projectObjectSchRow = (SchedulingProjectRow) null;
          // The Select call sorts by FDB_TYP_ID, so the detail rows appear in feedback type order.
          foreach (Project_Fbk_Typ_Row projectFbkTypRow in this._projectFbkTypTable.Select(string.Format("COM_ID={0}", (object) comId), "FDB_TYP_ID"))
          {
            // The header is created lazily, so a project with no feedback type rows adds no header
            // at all.
            if (projectObjectSchRow == null)
            {
              projectObjectSchRow = new SchedulingProjectRow(project, planType, this._fbkTypPrdScdTable, this._objUnitTime);
              // The used and subcontractor week values start at 0 only for SCHEDULED headers; the
              // other branches leave them as the constructor sets them.
              projectObjectSchRow.W1UsedTime = projectObjectSchRow.W2UsedTime = projectObjectSchRow.W3UsedTime = projectObjectSchRow.W4UsedTime = (object) 0;
              projectObjectSchRow.W1SubContractorTime = projectObjectSchRow.W2SubContractorTime = projectObjectSchRow.W3SubContractorTime = projectObjectSchRow.W4SubContractorTime = (object) 0;
              this.Add((SchedulingBaseRow) projectObjectSchRow);
              this._schedulingProjectRows.Add(projectObjectSchRow);
            }
            // The header is added to both this list and _schedulingProjectRows before any detail
            // row, so each header is placed above its details.
            if (projectObjectSchRow != null && intSet.Add(projectFbkTypRow.FDB_TYP_ID.ToInt32(0)))
            {
              FbkTypDefaultCapacity_Row defaultCapacityRow = this._fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + projectFbkTypRow.FDB_TYP_ID.ToInt32(0).ToString()).FirstOrDefault<FbkTypDefaultCapacity_Row>();
              // The same disabled-capacity skip as for summary rows applies, but here the
              // period-schedule row must also match this header's SceId.
              if (defaultCapacityRow != null && !defaultCapacityRow.FBD_ENABLED.ToBoolean(false) && !((IEnumerable<FbkTypPrdScd_Row>) this._fbkTypPrdScdTable).Any<FbkTypPrdScd_Row>((Func<FbkTypPrdScd_Row, bool>) (f => f.FDB_TYP_ID.ToInt32(0) == projectFbkTypRow.FDB_TYP_ID.ToInt32(0) && f.SCE_ID.ToInt32(0) == projectObjectSchRow.SceId.ToInt32(0) && (f.FBP_DUR.ToDoubleNullable() > 0.0 || f.FBP_REAL_DUR.ToDoubleNullable() > 0.0))))
                continue;
              FbkTypPrdScd_Row[] array = this._fbkTypPrdScdTable.Select(string.Format("COM_ID={0} and SCD_ID={1} and FDB_TYP_ID={2}", (object) comId, (object) comId, (object) projectFbkTypRow.FDB_TYP_ID)).ToArray<FbkTypPrdScd_Row>();
              // The detail row is linked to its header, which is how the header's DetailsRows is
              // filled for the later totals.
              SchedulingFeedbackTypeRow feedbackTypeRow = new SchedulingFeedbackTypeRow(this._projectFbkTypTable.FindPrimaryKey((object) projectFbkTypRow.COM_ID, (object) projectFbkTypRow.FDB_TYP_ID), project, planType, this._fbkTypPrdScdTable, this._scheduleEntityTable, this._weeksToolTips, projectObjectSchRow);
              this.Add((SchedulingBaseRow) feedbackTypeRow);
              // The subscription keeps the summary and header rows current when the user edits
              // this detail row.
              feedbackTypeRow.PropertyChanged += new PropertyChangedEventHandler(this.DetailsRow_PropertyChanged);
              foreach (FbkTypPrdScd_Row prdScdRow in array)
              {
                // For each matching period-schedule row, every property whose name contains "Week"
                // triggers a summary recompute; names without a digit are ignored by
                // UpdateProjectSummaryRows.
                foreach (PropertyInfo property in typeof (SchedulingFeedbackTypeRow).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                  if (property.Name.Contains("Week"))
                    this.UpdateProjectSummaryRows(feedbackTypeRow.FDB_TYP_ID.ToInt32(0), property.Name);
                }
              }
            }
          }
          // A project with no feedback type rows adds nothing to the summary totals.
          if (projectObjectSchRow == null)
            continue;
          // Header totals are computed before they are added to the summary rows below, so the
          // detail values are final by then.
          this.ComputeProjectSchedulingTimes(projectObjectSchRow);
          foreach (SchedulingFeedbackTypeRow schedulingFeedbackTypeRow in projectObjectSchRow.DetailsRows)
          {
            SchedulingFeedbackTypeRow schedulingFbkTyp = schedulingFeedbackTypeRow;
            // The lookup finds the summary row for the same feedback type; a type without one,
            // such as ID 1 or a skipped type, adds nothing.
            SchedulingSummaryRow schedulingSummaryRow = this.Items.FirstOrDefault<SchedulingBaseRow>((Func<SchedulingBaseRow, bool>) (sum => sum.FDB_TYP_ID.ToInt32(0) == schedulingFbkTyp.FDB_TYP_ID.ToInt32(0) && sum is SchedulingSummaryRow)) as SchedulingSummaryRow;
            if (schedulingSummaryRow != null)
            {
              // Each addend passes through ToInt32 before the sum, so the summary totals hold
              // whole numbers only.
              schedulingSummaryRow.EstimatedTimeSeconds = (double) new int?(schedulingSummaryRow.EstimatedTimeSeconds.ToInt32(0) + schedulingFbkTyp.EstimatedTimeSeconds.ToInt32(0));
              schedulingSummaryRow.TimeToSchedulingSeconds = (double) new int?(schedulingSummaryRow.TimeToSchedulingSeconds.ToInt32(0) + schedulingFbkTyp.TimeToSchedulingSeconds.ToInt32(0));
              schedulingSummaryRow.ScheduledTimeSeconds = (double) new int?(schedulingSummaryRow.ScheduledTimeSeconds.ToInt32(0) + schedulingFbkTyp.ScheduledTimeSeconds.ToInt32(0));
            }
          }
        }
        else if (planType == PlanProjectType.DRAWING)
        {
          // The rows are sorted by FDB_TYP_ID, not by DWG_ID, and the header grouping below
          // depends on that order.
          List<Drawing_Fbk_Typ_Row> list = this._drawingFbkTypTable.Select(string.Format("COM_ID={0} and SCD_ID={1}", (object) comId, (object) scdId), "FDB_TYP_ID").ToList<Drawing_Fbk_Typ_Row>();
          IRowForFTScheduling? project1 = (IRowForFTScheduling) null;
          SchedulingProjectRow drawingObjectSchRow = (SchedulingProjectRow) null;
          int dwgId = -1;
          foreach (Drawing_Fbk_Typ_Row drawingFbkRow in list)
          {
            // A new header starts whenever the drawing ID differs from the current header's ID.
            // For example, DWG_ID values 5, 5, 7 give two headers, while 5, 7, 5 give three.
            if (project1 == null || drawingObjectSchRow.ID.ToInt32(0) != drawingFbkRow.DWG_ID.ToInt32(0))
            {
              dwgId = drawingFbkRow.DWG_ID.ToInt32(0);
              project1 = this._drawingTable.FindPrimaryKey((object) dwgId);
              drawingObjectSchRow = new SchedulingProjectRow(project1, planType, this._fbkTypPrdScdTable, this._objUnitTime);
              // The duplicate check is reset for each new header, so the same feedback type can
              // appear once under each drawing.
              intSet.Clear();
              this.Add((SchedulingBaseRow) drawingObjectSchRow);
              this._schedulingProjectRows.Add(drawingObjectSchRow);
            }
            // A drawing that FindPrimaryKey does not find still gets its header added, but no
            // detail rows.
            if (project1 != null && intSet.Add(drawingFbkRow.FDB_TYP_ID.ToInt32(0)))
            {
              FbkTypDefaultCapacity_Row defaultCapacityRow = this._fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + drawingFbkRow.FDB_TYP_ID.ToInt32(0).ToString()).FirstOrDefault<FbkTypDefaultCapacity_Row>();
              // The skip test uses the SceId of the current drawing header.
              if (defaultCapacityRow != null && !defaultCapacityRow.FBD_ENABLED.ToBoolean(false) && !((IEnumerable<FbkTypPrdScd_Row>) this._fbkTypPrdScdTable).Any<FbkTypPrdScd_Row>((Func<FbkTypPrdScd_Row, bool>) (f => f.FDB_TYP_ID.ToInt32(0) == drawingFbkRow.FDB_TYP_ID.ToInt32(0) && f.SCE_ID.ToInt32(0) == drawingObjectSchRow.SceId.ToInt32(0) && (f.FBP_DUR.ToDoubleNullable() > 0.0 || f.FBP_REAL_DUR.ToDoubleNullable() > 0.0))))
                continue;
              FbkTypPrdScd_Row[] array = this._fbkTypPrdScdTable.Select(string.Format("COM_ID={0} and SCD_ID={1} and FDB_TYP_ID={2}", (object) comId, (object) dwgId, (object) drawingFbkRow.FDB_TYP_ID)).ToArray<FbkTypPrdScd_Row>();
              // The drawing feedback row is looked up by COM_ID, DWG_ID and FDB_TYP_ID.
              SchedulingFeedbackTypeRow feedbackTypeRow = new SchedulingFeedbackTypeRow(this._drawingFbkTypTable.FindPrimaryKey((object) comId, (object) drawingFbkRow.DWG_ID, (object) drawingFbkRow.FDB_TYP_ID), project1, planType, this._fbkTypPrdScdTable, this._scheduleEntityTable, this._weeksToolTips, drawingObjectSchRow);
              this.Add((SchedulingBaseRow) feedbackTypeRow);
              feedbackTypeRow.PropertyChanged += new PropertyChangedEventHandler(this.DetailsRow_PropertyChanged);
              foreach (FbkTypPrdScd_Row prdScdRow in array)
              {
                foreach (PropertyInfo property in typeof (SchedulingFeedbackTypeRow).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                  if (property.Name.Contains("Week"))
                    this.UpdateProjectSummaryRows(feedbackTypeRow.FDB_TYP_ID.ToInt32(0), property.Name);
                }
              }
            }
            // The header totals are recomputed after every source row, so a header that receives
            // several detail rows is recomputed each time.
            if (drawingObjectSchRow != null)
              this.ComputeProjectSchedulingTimes(drawingObjectSchRow);
          }
          // The summary rows get the detail totals of the header held in drawingObjectSchRow once
          // the loop ends.
          if (drawingObjectSchRow != null)
          {
            foreach (SchedulingFeedbackTypeRow schedulingFeedbackTypeRow in drawingObjectSchRow.DetailsRows)
            {
              SchedulingFeedbackTypeRow schedulingFbkTyp = schedulingFeedbackTypeRow;
              SchedulingSummaryRow schedulingSummaryRow = this.Items.FirstOrDefault<SchedulingBaseRow>((Func<SchedulingBaseRow, bool>) (sum => sum.FDB_TYP_ID.ToInt32(0) == schedulingFbkTyp.FDB_TYP_ID.ToInt32(0) && sum is SchedulingSummaryRow)) as SchedulingSummaryRow;
              if (schedulingSummaryRow != null)
              {
                schedulingSummaryRow.EstimatedTimeSeconds = (double) new int?(schedulingSummaryRow.EstimatedTimeSeconds.ToInt32(0) + schedulingFbkTyp.EstimatedTimeSeconds.ToInt32(0));
                schedulingSummaryRow.TimeToSchedulingSeconds = (double) new int?(schedulingSummaryRow.TimeToSchedulingSeconds.ToInt32(0) + schedulingFbkTyp.TimeToSchedulingSeconds.ToInt32(0));
                schedulingSummaryRow.ScheduledTimeSeconds = (double) new int?(schedulingSummaryRow.ScheduledTimeSeconds.ToInt32(0) + schedulingFbkTyp.ScheduledTimeSeconds.ToInt32(0));
              }
            }
          }
        }
        else if (ValvoNia.Base.Param.bPhase && planType == PlanProjectType.WL)
        {
          // Phase rows follow the drawing pattern, grouped by FAS_ID, and only when Param.bPhase
          // is set.
          List<Phase_Fbk_Typ_Row> list = this._phaseFbkTypTable.Select(string.Format("COM_ID={0} and SCD_ID={1}", (object) comId, (object) scdId), "FDB_TYP_ID").ToList<Phase_Fbk_Typ_Row>();
          IRowForFTScheduling? project2 = (IRowForFTScheduling) null;
          SchedulingProjectRow phaseObjectSchRow = (SchedulingProjectRow) null;
          int phaseId = -1;
          foreach (Phase_Fbk_Typ_Row phaseFbkRow in list)
          {
            // A change of FAS_ID from one row to the next starts a new phase header and resets
            // intSet.
            if (project2 == null || phaseObjectSchRow.ID.ToInt32(0) != phaseFbkRow.FAS_ID.ToInt32(0))
            {
              phaseId = phaseFbkRow.FAS_ID.ToInt32(0);
              project2 = this._phaseTable.FindPrimaryKey((object) phaseId);
              phaseObjectSchRow = new SchedulingProjectRow(project2, planType, this._fbkTypPrdScdTable, this._objUnitTime);
              intSet.Clear();
              this.Add((SchedulingBaseRow) phaseObjectSchRow);
              this._schedulingProjectRows.Add(phaseObjectSchRow);
            }
            if (project2 != null && intSet.Add(phaseFbkRow.FDB_TYP_ID.ToInt32(0)))
            {
              FbkTypDefaultCapacity_Row defaultCapacityRow = this._fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + phaseFbkRow.FDB_TYP_ID.ToInt32(0).ToString()).FirstOrDefault<FbkTypDefaultCapacity_Row>();
              if (defaultCapacityRow != null && !defaultCapacityRow.FBD_ENABLED.ToBoolean(false) && !((IEnumerable<FbkTypPrdScd_Row>) this._fbkTypPrdScdTable).Any<FbkTypPrdScd_Row>((Func<FbkTypPrdScd_Row, bool>) (f => f.FDB_TYP_ID.ToInt32(0) == phaseFbkRow.FDB_TYP_ID.ToInt32(0) && f.SCE_ID.ToInt32(0) == phaseObjectSchRow.SceId.ToInt32(0) && (f.FBP_DUR.ToDoubleNullable() > 0.0 || f.FBP_REAL_DUR.ToDoubleNullable() > 0.0))))
                continue;
              FbkTypPrdScd_Row[] array = this._fbkTypPrdScdTable.Select(string.Format("COM_ID={0} and SCD_ID={1} and FDB_TYP_ID={2}", (object) comId, (object) phaseId, (object) phaseFbkRow.FDB_TYP_ID)).ToArray<FbkTypPrdScd_Row>();
              SchedulingFeedbackTypeRow feedbackTypeRow = new SchedulingFeedbackTypeRow(this._phaseFbkTypTable.FindPrimaryKey((object) comId, (object) phaseFbkRow.FAS_ID, (object) phaseFbkRow.FDB_TYP_ID), project2, planType, this._fbkTypPrdScdTable, this._scheduleEntityTable, this._weeksToolTips, phaseObjectSchRow);
              this.Add((SchedulingBaseRow) feedbackTypeRow);
              feedbackTypeRow.PropertyChanged += new PropertyChangedEventHandler(this.DetailsRow_PropertyChanged);
              foreach (FbkTypPrdScd_Row prdScdRow in array)
              {
                foreach (PropertyInfo property in typeof (SchedulingFeedbackTypeRow).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                  if (property.Name.Contains("Week"))
                    this.UpdateProjectSummaryRows(feedbackTypeRow.FDB_TYP_ID.ToInt32(0), property.Name);
                }
              }
            }
            if (phaseObjectSchRow != null)
              this.ComputeProjectSchedulingTimes(phaseObjectSchRow);
          }
          if (phaseObjectSchRow != null)
          {
            foreach (SchedulingFeedbackTypeRow schedulingFeedbackTypeRow in phaseObjectSchRow.DetailsRows)
            {
              SchedulingFeedbackTypeRow schedulingFbkTyp = schedulingFeedbackTypeRow;
              SchedulingSummaryRow schedulingSummaryRow = this.Items.FirstOrDefault<SchedulingBaseRow>((Func<SchedulingBaseRow, bool>) (sum => sum.FDB_TYP_ID.ToInt32(0) == schedulingFbkTyp.FDB_TYP_ID.ToInt32(0) && sum is SchedulingSummaryRow)) as SchedulingSummaryRow;
              if (schedulingSummaryRow != null)
              {
                schedulingSummaryRow.EstimatedTimeSeconds = (double) new int?(schedulingSummaryRow.EstimatedTimeSeconds.ToInt32(0) + schedulingFbkTyp.EstimatedTimeSeconds.ToInt32(0));
                schedulingSummaryRow.TimeToSchedulingSeconds = (double) new int?(schedulingSummaryRow.TimeToSchedulingSeconds.ToInt32(0) + schedulingFbkTyp.TimeToSchedulingSeconds.ToInt32(0));
                schedulingSummaryRow.ScheduledTimeSeconds = (double) new int?(schedulingSummaryRow.ScheduledTimeSeconds.ToInt32(0) + schedulingFbkTyp.ScheduledTimeSeconds.ToInt32(0));
              }
            }
          }
        }
        else if (ValvoNia.Base.Param.bPhase && planType == PlanProjectType.JOB)
        {
          // Job rows follow the same pattern, grouped by JOB_ID.
          List<Job_Fbk_Typ_Row> list = this._jobFbkTypTable.Select(string.Format("COM_ID={0} and SCD_ID={1}", (object) comId, (object) scdId), "FDB_TYP_ID").ToList<Job_Fbk_Typ_Row>();
          IRowForFTScheduling? project3 = (IRowForFTScheduling) null;
          SchedulingProjectRow jobObjectSchRow = (SchedulingProjectRow) null;
          int jobId = -1;
          foreach (Job_Fbk_Typ_Row jobFbkRow in list)
          {
            // A change of JOB_ID from one row to the next starts a new job header and resets
            // intSet.
            if (project3 == null || jobObjectSchRow.ID.ToInt32(0) != jobFbkRow.JOB_ID.ToInt32(0))
            {
              jobId = jobFbkRow.JOB_ID.ToInt32(0);
              project3 = this._jobTable.FindPrimaryKey((object) jobId);
              jobObjectSchRow = new SchedulingProjectRow(project3, planType, this._fbkTypPrdScdTable, this._objUnitTime);
              intSet.Clear();
              this.Add((SchedulingBaseRow) jobObjectSchRow);
              this._schedulingProjectRows.Add(jobObjectSchRow);
            }
            if (project3 != null && intSet.Add(jobFbkRow.FDB_TYP_ID.ToInt32(0)))
            {
              FbkTypDefaultCapacity_Row defaultCapacityRow = this._fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + jobFbkRow.FDB_TYP_ID.ToInt32(0).ToString()).FirstOrDefault<FbkTypDefaultCapacity_Row>();
              if (defaultCapacityRow != null && !defaultCapacityRow.FBD_ENABLED.ToBoolean(false) && !((IEnumerable<FbkTypPrdScd_Row>) this._fbkTypPrdScdTable).Any<FbkTypPrdScd_Row>((Func<FbkTypPrdScd_Row, bool>) (f => f.FDB_TYP_ID.ToInt32(0) == jobFbkRow.FDB_TYP_ID.ToInt32(0) && f.SCE_ID.ToInt32(0) == jobObjectSchRow.SceId.ToInt32(0) && (f.FBP_DUR.ToDoubleNullable() > 0.0 || f.FBP_REAL_DUR.ToDoubleNullable() > 0.0))))
                continue;
              FbkTypPrdScd_Row[] feedback_Type_RowArray = this._fbkTypPrdScdTable.Select(string.Format("COM_ID={0} and SCD_ID={1} and FDB_TYP_ID={2}", (object) comId, (object) jobId, (object) jobFbkRow.FDB_TYP_ID)).ToArray<FbkTypPrdScd_Row>();
              SchedulingFeedbackTypeRow feedbackTypeRow = new SchedulingFeedbackTypeRow(this._jobFbkTypTable.FindPrimaryKey((object) comId, (object) jobFbkRow.JOB_ID, (object) jobFbkRow.FDB_TYP_ID), project3, planType, this._fbkTypPrdScdTable, this._scheduleEntityTable, this._weeksToolTips, jobObjectSchRow);
              this.Add((SchedulingBaseRow) feedbackTypeRow);
              feedbackTypeRow.PropertyChanged += new PropertyChangedEventHandler(this.DetailsRow_PropertyChanged);
              foreach (FbkTypPrdScd_Row prdScdRow in feedback_Type_RowArray)
              {
                foreach (PropertyInfo property in typeof (SchedulingFeedbackTypeRow).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                  if (property.Name.Contains("Week"))
                    this.UpdateProjectSummaryRows(feedbackTypeRow.FDB_TYP_ID.ToInt32(0), property.Name);
                }
              }
            }
            if (jobObjectSchRow != null)
              this.ComputeProjectSchedulingTimes(jobObjectSchRow);
          }
          if (jobObjectSchRow != null)
          {
            foreach (SchedulingFeedbackTypeRow schedulingFeedbackTypeRow in jobObjectSchRow.DetailsRows)
            {
              SchedulingFeedbackTypeRow schedulingFbkTyp = schedulingFeedbackTypeRow;
              SchedulingSummaryRow schedulingSummaryRow = this.Items.FirstOrDefault<SchedulingBaseRow>((Func<SchedulingBaseRow, bool>) (sum => sum.FDB_TYP_ID.ToInt32(0) == schedulingFbkTyp.FDB_TYP_ID.ToInt32(0) && sum is SchedulingSummaryRow)) as SchedulingSummaryRow;
              if (schedulingSummaryRow != null)
              {
                schedulingSummaryRow.EstimatedTimeSeconds = (double) new int?(schedulingSummaryRow.EstimatedTimeSeconds.ToInt32(0) + schedulingFbkTyp.EstimatedTimeSeconds.ToInt32(0));
                schedulingSummaryRow.TimeToSchedulingSeconds = (double) new int?(schedulingSummaryRow.TimeToSchedulingSeconds.ToInt32(0) + schedulingFbkTyp.TimeToSchedulingSeconds.ToInt32(0));
                schedulingSummaryRow.ScheduledTimeSeconds = (double) new int?(schedulingSummaryRow.ScheduledTimeSeconds.ToInt32(0) + schedulingFbkTyp.ScheduledTimeSeconds.ToInt32(0));
              }
            }
          }
        }
      }
      // The error filter runs last, so it sees the final summary totals.
      if (this._filterErrors)
      {
        // Walking backward lets RemoveAt shift only rows already visited.
        for (int index = this.Count - 1; index >= 0; --index)
        {
          SchedulingBaseRow schedulingBaseRow = this[index];
          // A summary row stays only if at least one of its UsedTimeExceeded flags is true; any
          // other row stays only if its ERROR_CODE is set and nonzero.
          if (schedulingBaseRow is SchedulingSummaryRow schedulingSummaryRow)
          {
            if (!((IEnumerable<bool>) schedulingSummaryRow.UsedTimeExceeded).Any<bool>((Func<bool, bool>) (exceeded => exceeded)))
              this.RemoveAt(index);
          }
          else if (schedulingBaseRow.ERROR_CODE == null || schedulingBaseRow.ERROR_CODE.ToInt32(0) == 0)
            this.RemoveAt(index);
        }
      }
    }

    /// <summary>
    /// Handles edits on detail rows: it always refreshes the summary for the edited week, and for
    /// some properties it also refreshes the owning header.
    /// </summary>
    private void DetailsRow_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
      if (!(sender is SchedulingFeedbackTypeRow schedulingFeedbackTypeRow))
        return;
      this.UpdateProjectSummaryRows(schedulingFeedbackTypeRow.FDB_TYP_ID.ToInt32(0), e.PropertyName);
      // A change to a daily NormallyUsedTime…DayOfWeek property recomputes all totals of the
      // header whose ID equals the detail's ID.
      if (e.PropertyName.StartsWith("NormallyUsedTime") && e.PropertyName.EndsWith("DayOfWeek"))
      {
        SchedulingProjectRow schedulingBaseRow = this.Where<SchedulingBaseRow>((Func<SchedulingBaseRow, bool>) (row =>
        {
          if (!(row is SchedulingProjectRow))
            return false;
          object id = row.ID;
          return id != null && id.ToInt32(0) == schedulingFeedbackTypeRow.ID.ToInt32(0);
        })).FirstOrDefault<SchedulingBaseRow>() as SchedulingProjectRow;
        if (schedulingBaseRow == null)
          return;
        this.ComputeProjectSchedulingTimes(schedulingBaseRow);
      }
      else
      {
        // Only NormallyUsedTimePerWeek and WorkingInterval are summed onto the header; any other
        // property stops after the summary refresh.
        if (!(e.PropertyName == "NormallyUsedTimePerWeek") && !(e.PropertyName == "WorkingInterval"))
          return;
        SchedulingProjectRow schedulingBaseRow = this.Where<SchedulingBaseRow>((Func<SchedulingBaseRow, bool>) (row =>
        {
          if (!(row is SchedulingProjectRow))
            return false;
          object id = row.ID;
          return id != null && id.ToInt32(0) == schedulingFeedbackTypeRow.ID.ToInt32(0);
        })).FirstOrDefault<SchedulingBaseRow>() as SchedulingProjectRow;
        if (schedulingBaseRow == null)
          return;
        this.ComputeProjectAdditionalTimes(schedulingBaseRow, e.PropertyName);
      }
    }

    /// <summary>
    /// Recomputes one week of the summary row for a feedback type: scheduled and estimated sums
    /// over the matching detail rows, and planned duration from the period-schedule table.
    /// </summary>
    private void UpdateProjectSummaryRows(int fbkTypId, string propertyName)
    {
      double num3 = 0.0;
      double num1 = 0.0;
      double num2 = 0.0;
      int newItemIndex = -1;
      // The week index comes from the first digit in the name, converted by ToInt32 and lowered by
      // one; the same index builds the "Week" + (index + 1) property names and selects the week
      // key in _weeksToolTips.
      foreach (char ch in propertyName)
      {
        if (char.IsNumber(ch))
        {
          newItemIndex = ((object) ch).ToInt32(0) - 1;
          break;
        }
      }
      // Collects the nonzero SceId of every row in the list, whatever its feedback type, to limit
      // which period-schedule durations are counted.
      HashSet<int> sceIds = new HashSet<int>();
      foreach (SchedulingBaseRow schedulingBaseRow in (IEnumerable<SchedulingBaseRow>) this.Items)
      {
        // Without a digit in the property name, newItemIndex stays -1 and no summary row changes.
        if (newItemIndex >= 0 && schedulingBaseRow is SchedulingSummaryRow schedulingSummaryRow && schedulingSummaryRow.FDB_TYP_ID.ToInt32(0) == fbkTypId)
        {
          foreach (SchedulingBaseRow row in (IEnumerable<SchedulingBaseRow>) this.Items)
          {
            if (row is SchedulingFeedbackTypeRow feedbackTypeRow && feedbackTypeRow.FDB_TYP_ID.ToInt32(0) == fbkTypId)
            {
              // The property is found by name at run time, so a detail row must expose
              // Week{n}_ScheduledTimeSeconds and Week{n}_EstimatedTimeSeconds for every week index
              // used.
              object scheduledTime = feedbackTypeRow.GetType().GetProperty("Week" + (newItemIndex + 1).ToString() + "_ScheduledTimeSeconds").GetValue((object) feedbackTypeRow);
              // In DUR_INT mode each value goes through Helper.SetDurationFromOption before it is
              // added; otherwise the raw value is converted to double, with 0 for values that do
              // not convert.
              if (ValvoNia.Base.Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.DUR_INT)
                num1 += Helper.SetDurationFromOption(scheduledTime);
              else
                num1 += scheduledTime.ToDouble(0.0);
              object estimatedTime = feedbackTypeRow.GetType().GetProperty("Week" + (newItemIndex + 1).ToString() + "_EstimatedTimeSeconds").GetValue((object) feedbackTypeRow);
              if (ValvoNia.Base.Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.DUR_INT)
                num2 += Helper.SetDurationFromOption(estimatedTime);
              else
                num2 += estimatedTime.ToDouble(0.0);
            }
            // This runs for every row in the inner loop, not only the rows of the matching
            // feedback type.
            if (row.SceId.ToInt32(0) != 0)
              sceIds.Add(row.SceId.ToInt32(0));
          }
          // Adds FBP_DUR of every period-schedule row of this type whose year and week match the
          // selected week and whose SceId is in the set.
          foreach (FbkTypPrdScd_Row prdScdRow in (IEnumerable<FbkTypPrdScd_Row>) this._fbkTypPrdScdTable)
          {
            if (prdScdRow.FDB_TYP_ID.ToInt32(0) != fbkTypId)
              continue;
            // ElementAt walks the sorted dictionary, so the index must be below the number of
            // weeks held there.
            WeekNumber week = this._weeksToolTips.ElementAt<KeyValuePair<WeekNumber, string>>(newItemIndex).Key;
            if (prdScdRow.FBP_YEAR.ToInt32(0) == week.Year && prdScdRow.FBP_WEEK.ToInt32(0) == week.Number && sceIds.Contains(prdScdRow.SCE_ID.ToInt32(0)))
              num3 += prdScdRow.FBP_DUR.ToDouble(0.0);
          }
          // The period-schedule sum is stored as the weighted efficiency rate; the scheduled and
          // estimated week sums are written next.
          schedulingSummaryRow.GetType().GetProperty("Week" + (newItemIndex + 1).ToString() + "_WeightedEfficiencyRate").SetValue((object) schedulingSummaryRow, (object) num3);
          schedulingSummaryRow.GetType().GetProperty("Week" + (newItemIndex + 1).ToString() + "_ScheduledTimeSeconds").SetValue((object) schedulingSummaryRow, (object) num1);
          schedulingSummaryRow.GetType().GetProperty("Week" + (newItemIndex + 1).ToString() + "_EstimatedTimeSeconds").SetValue((object) schedulingSummaryRow, (object) num2);
        }
      }
    }

    /// <summary>
    /// Rebuilds a header from its detail rows: error state and message, the four week sums, the
    /// overall totals and the IsAllScheduled flag.
    /// </summary>
    private void ComputeProjectSchedulingTimes(SchedulingProjectRow schedulingProjectRow)
    {
      if (schedulingProjectRow == null)
        return;
      // The four slots hold the Week1 to Week4 scheduled sums across all detail rows.
      double[] numArray = new double[4];
      List<SchedulingFeedbackTypeRow> detailsRows = schedulingProjectRow.DetailsRows;
      if (detailsRows == null)
        return;
      double num1 = 0.0;
      double estimatedTime = 0.0;
      double num2 = 0.0;
      bool flag = false;
      // The error message and IsAllScheduled are reset first, so a recompute leaves no error from
      // an earlier pass.
      schedulingProjectRow.ErrorMessage = "";
      schedulingProjectRow.IsAllScheduled = true;
      foreach (SchedulingFeedbackTypeRow feedbackTypeRow in detailsRows)
      {
        feedbackTypeRow.ERROR_CODE = (object) 0;
        // A non-null error text from the row's IDataErrorInfo check on ScheduledTimeSeconds marks
        // that detail with code 1 and marks the header as in error.
        string errThrown = ((IDataErrorInfo) feedbackTypeRow)["ScheduledTimeSeconds"];
        if (errThrown != null)
        {
          feedbackTypeRow.ERROR_CODE = (object) 1;
          flag = true;
          Feedback_Type_Row feedbackTypeRow1 = this._schedulingTable.FindPrimaryKey((object) feedbackTypeRow.FDB_TYP_ID);
          // A missing feedback type gives an empty name, so the message line reads " : " followed
          // by the error text.
          string str2 = feedbackTypeRow1 != null ? feedbackTypeRow1.FDB_TYP_NAM.ToString() : (string) null;
          if (str2 == null)
            str2 = "";
          string str3 = str2;
          if (string.IsNullOrEmpty(schedulingProjectRow.ErrorMessage))
            schedulingProjectRow.ErrorMessage = str3 + " : " + errThrown;
          else
            schedulingProjectRow.ErrorMessage = schedulingProjectRow.ErrorMessage + Environment.NewLine + str3 + " : " + errThrown;
        }
        // The week values are unboxed straight to double, so each Week{n}_ScheduledTimeSeconds
        // must return a boxed double. For example, Week1 values 1800 and 3600 give a header Week1
        // of 5400.
        for (int num3 = 1; num3 <= ((IEnumerable<double>) numArray).Count<double>(); ++num3)
        {
          double num6 = (double) feedbackTypeRow.GetType().GetProperty("Week" + num3.ToString() + "_ScheduledTimeSeconds").GetValue((object) feedbackTypeRow);
          numArray[num3 - 1] += num6;
        }
        num1 += feedbackTypeRow.TimeToSchedulingSeconds.ToDouble(0.0);
        estimatedTime += feedbackTypeRow.EstimatedTimeSeconds.ToDouble(0.0);
        num2 += feedbackTypeRow.ScheduledTimeSeconds.ToDouble(0.0);
        // IsAllScheduled starts each pass as true and is set to false when any detail row is
        // under-scheduled.
        if (feedbackTypeRow.ScheduledTimeSeconds.ToDouble(0.0) < feedbackTypeRow.EstimatedTimeSeconds.ToDouble(0.0))
          schedulingProjectRow.IsAllScheduled = (bool) new bool?(false);
      }
      // The header gets the same four week properties written back by name.
      int index = 1;
      while (index <= ((IEnumerable<double>) numArray).Count<double>())
      {
        schedulingProjectRow.GetType().GetProperty("Week" + index.ToString() + "_ScheduledTimeSeconds").SetValue((object) schedulingProjectRow, (object) numArray[index - 1]);
        // The header's error code is 1 if any detail had an error and 0 otherwise; it is written
        // on each loop pass with the same value.
        schedulingProjectRow.ERROR_CODE = (object) (flag ? 1 : 0);
        ++index;
      }
      // The header totals are the plain sums of the details' TimeToSchedulingSeconds,
      // EstimatedTimeSeconds and ScheduledTimeSeconds.
      schedulingProjectRow.TimeToScheduling = (object) num1;
      schedulingProjectRow.EstimatedTime = (object) estimatedTime;
      schedulingProjectRow.ScheduledTimeSeconds = new double?(num2);
    }

    /// <summary>
    /// Sums one named property over a header's detail rows and writes the sum to the header's
    /// property of the same name.
    /// </summary>
    private void ComputeProjectAdditionalTimes(
      SchedulingProjectRow schedulingProjectRow,
      string propertyName)
    {
      if (schedulingProjectRow == null)
        return;
      List<SchedulingFeedbackTypeRow> detailsRows = schedulingProjectRow.DetailsRows;
      if (detailsRows == null)
        return;
      // The sum stays unset until one detail has a value, which tells "no values" apart from a
      // total of 0.
      double? nullable = new double?();
      foreach (SchedulingFeedbackTypeRow schedulingFeedbackTypeRow in detailsRows)
      {
        if (schedulingFeedbackTypeRow.GetType().GetProperty(propertyName) is PropertyInfo property)
        {
          object obj = property.GetValue((object) schedulingFeedbackTypeRow);
          // Null and DBNull values are skipped. For example, values 10, null and 5 give 15.
          if (obj != null && obj != DBNull.Value)
          {
            if (!nullable.HasValue)
              nullable = new double?(0.0);
            nullable = new double?(nullable.GetValueOrDefault() + obj.ToDouble(0.0));
          }
        }
      }
      // When no detail has a value, the header keeps its current value.
      if (!nullable.HasValue)
        return;
      schedulingProjectRow.GetType().GetProperty(propertyName).SetValue((object) schedulingProjectRow, (object) nullable);
    }

    /// <summary>
    /// Rebuilds the visible rows from the snapshot according to the filter text and the optional
    /// nonzero property check.
    /// </summary>
    private void DataFilterTreat()
    {
      // The snapshot is taken only once; the later Clear empties the view, and this list is the
      // only source the rows come back from.
      if (this._backupListSorted == null)
        this._backupListSorted = ((IEnumerable<SchedulingBaseRow>) this).ToList<SchedulingBaseRow>();
      this.Clear();
      // An empty filter restores every snapshot row in snapshot order.
      if (string.IsNullOrWhiteSpace(this._filterFeedbackType))
      {
        foreach (SchedulingBaseRow schedulingBaseRow in this._backupListSorted)
          this.Add(schedulingBaseRow);
        return;
      }
      // Tokens are split on spaces and empty entries are dropped, so "EstimatedTime  >  3600"
      // gives three parts.
      string[] filterParts = this._filterFeedbackType.Split(new char[1]
      {
        ' '
      }, StringSplitOptions.RemoveEmptyEntries);
      // Any other number of tokens restores all rows, so a value that contains a space cannot be
      // filtered on.
      if (filterParts.Length != 3)
      {
        foreach (SchedulingBaseRow schedulingBaseRow in this._backupListSorted)
          this.Add(schedulingBaseRow);
        return;
      }
      string propertyName = filterParts[0];
      string comparisonOperator = filterParts[1];
      string filterValue = filterParts[2];
      // A row passes when its own property matches. A header that fails is still shown if one of
      // its detail rows matches, but the detail rows are not added themselves.
      foreach (SchedulingBaseRow backup in this._backupListSorted)
      {
        PropertyInfo property1 = backup.GetType().GetProperty(propertyName);
        // Rows without the named property, such as a spacer, are dropped from the result.
        if (property1 == (PropertyInfo) null)
          continue;
        object obj1 = property1.GetValue((object) backup);
        bool flag1 = false;
        if (obj1 != null)
        {
          double value1;
          // A value that parses as a double, in the current culture, gives a numeric comparison;
          // anything else compares the value's ToString with the text exactly, case included.
          if (double.TryParse(filterValue, out value1))
          {
            // A value that cannot convert gives NaN, which makes all three comparisons false; an
            // unknown operator also leaves the row unmatched.
            double num = SchedulingView.ToDoubleOrNaN(obj1);
            if (comparisonOperator == "=")
              flag1 = num == value1;
            else if (comparisonOperator == ">")
              flag1 = num > value1;
            else if (comparisonOperator == "<")
              flag1 = num < value1;
          }
          else
            flag1 = obj1.ToString() == filterValue;
        }
        // A matching row is dropped if its FilterPropertyValue property converts to 0; summary and
        // spacer rows are exempt from this check.
        if (flag1)
        {
          if (!string.IsNullOrEmpty(this._filterPropertyValue) && !(backup is SchedulingSummaryRow) && !(backup is SpaceRow))
          {
            PropertyInfo property2 = backup.GetType().GetProperty(this._filterPropertyValue);
            if (property2 != (PropertyInfo) null)
            {
              object obj2 = property2.GetValue((object) backup);
              if (obj2 != null && obj2.ToDouble(0.0) == 0.0)
                flag1 = false;
            }
          }
          if (flag1)
            this.Add(backup);
        }
        else if (backup is SchedulingProjectRow schedulingProjectRow)
        {
          // Detail rows are tested with the same rules, and the first matching detail decides for
          // its header.
          foreach (SchedulingFeedbackTypeRow detailsRow in schedulingProjectRow.DetailsRows)
          {
            PropertyInfo property3 = detailsRow.GetType().GetProperty(propertyName);
            if (property3 == (PropertyInfo) null)
              continue;
            object obj3 = property3.GetValue((object) detailsRow);
            bool flag2 = false;
            if (obj3 != null)
            {
              double value2;
              if (double.TryParse(filterValue, out value2))
              {
                double num = SchedulingView.ToDoubleOrNaN(obj3);
                if (comparisonOperator == "=")
                  flag2 = num == value2;
                else if (comparisonOperator == ">")
                  flag2 = num > value2;
                else if (comparisonOperator == "<")
                  flag2 = num < value2;
              }
              else
                flag2 = obj3.ToString() == filterValue;
            }
            // The nonzero check here applies to the detail row, with no exemption for row type.
            if (flag2)
            {
              if (!string.IsNullOrEmpty(this._filterPropertyValue))
              {
                PropertyInfo property4 = detailsRow.GetType().GetProperty(this._filterPropertyValue);
                if (property4 != (PropertyInfo) null)
                {
                  object obj4 = property4.GetValue((object) detailsRow);
                  if (obj4 != null && obj4.ToDouble(0.0) == 0.0)
                    flag2 = false;
                }
              }
              if (flag2)
                this.Add(backup);
              // The search stops at the first matching detail, even when the nonzero check then
              // keeps the header hidden, so later details are not tried.
              break;
            }
          }
        }
      }
    }

    private static double ToDoubleOrNaN(object value)
    {
      try
      {
        return Convert.ToDouble(value);
      }
      catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
      {
        return double.NaN;
      }
    }

    /// <summary>
    /// During synthesis this returns a new list over the full backup, detail rows included;
    /// otherwise it returns this view.
    /// </summary>
    public ISortableBindingList GetBindingList()
    {
      return this._backupList == null ? (ISortableBindingList) this : (ISortableBindingList) new SortableBindingList<SchedulingBaseRow>((IEnumerable<SchedulingBaseRow>) this._backupList);
    }
  }
}
