/*
 * Represents one project-level scheduling item (a project, drawing, phase or job record) as a grid
 * row, wrapping an IRowForFTScheduling record. The constructor stores the record, the plan level,
 * the weekly feedback table and a unit converter, then calls SetWeeks to find the first and last
 * scheduled weeks among feedback rows that share the record's scheduling id. Name and end-date
 * columns all read the same record fields, while summary columns format time and weight and go
 * blank when SummaryMode is off. Child feedback-type rows added through SetChild are summed into
 * the subcontractor week columns, and JoinExpression and LateLoadingJoinExpression build SQL text
 * from the record's type and plan level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System.ComponentModel;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Base.Project;
using NormeLin.Base.Feedback;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public class SchedulingProjectRow : SchedulingBaseRow, IDataErrorInfo
    {
        #region Private fields
        /// <summary>
        /// The wrapped record supplies ID, names, end date and Scheduling_ID, and the two join
        /// expressions test its concrete type. JoinExpression handles null; the other members
        /// dereference it directly.
        /// </summary>
        private IRowForFTScheduling schedulingRow;
        /// <summary>
        /// Only SetWeeks reads this table, filtering it on FBK_PRD_SCD_ID.
        /// </summary>
        private FbkTypPrdScd_Table fbkTypPrdScdTable;
        /// <summary>
        /// Both bounds are null when no feedback row for this scheduling id has a positive
        /// duration. Otherwise they hold the earliest and latest counted weeks, compared by first
        /// date.
        /// </summary>
        private WeekNumber startWeek;
        private WeekNumber endWeek;
        private List<SchedulingFeedbackTypeRow> detailsRows = new List<SchedulingFeedbackTypeRow>();
        private UnitConverter unitConverter;
        /// <summary>
        /// The plan level is kept as an int, so COM_PLAN_MGT_LVL returns a boxed int and the `is
        /// int` test in LateLoadingJoinExpression succeeds. The constructor replaces -1.
        /// </summary>
        private int planProjectType = -1;
        /// <summary>
        /// Read and written only through IsAllScheduled; nothing else in this class changes it.
        /// </summary>
        private bool isAllScheduled = true;
        /// <summary>
        /// The IDataErrorInfo indexer returns this for LMM_DUR in summary mode when it is not
        /// empty, so an empty string means no error.
        /// </summary>
        private string errorMessage = "";
        #endregion

        #region Public properties
        public override object ID
        {
            get { return schedulingRow.ID; }
        }

        public object COM_PLAN_MGT_LVL
        {
            get { return planProjectType; }
        }

        public PlanProjectType PlanProjectType
        {
            get { return (PlanProjectType)planProjectType; }
        }


        /// <summary>
        /// The project, drawing, phase and job name columns all return NAM, so whichever level
        /// column the grid shows displays the record's name.
        /// </summary>
        public override object COM_NAM
        {
            get { return schedulingRow.NAM; }
        }

        public override object DWG_NAM
        {
            get { return schedulingRow.NAM; }
        }

        public override object FAS_NAM
        {
            get { return schedulingRow.NAM; }
        }

        public override object JOB_NAM
        {
            get { return schedulingRow.NAM; }
        }

        /// <summary>
        /// The three delivery or production date columns all show the record's END_DAT.
        /// </summary>
        public override object COM_FIN_PROD
        {
            get { return schedulingRow.END_DAT; }
        }

        public override object DWG_LIV
        {
            get { return schedulingRow.END_DAT; }
        }

        public override object JOB_LIV
        {
            get { return schedulingRow.END_DAT; }
        }

        /// <summary>
        /// Zero is also written as TYP_ID into the query that LateLoadingJoinExpression builds.
        /// </summary>
        public override object FDB_TYP_ID
        {
            get { return 0; }
        }

        /// <summary>
        /// In summary mode this column shows the formatted weight instead of a type id.
        /// </summary>
        public override object FDB_TYP_ID2
        {
            get { return (SummaryMode) ? FormatedWeight : ""; }
        }

        /// <summary>
        /// The getter truncates the stored value to whole seconds with ToInt32(0) before formatting
        /// it. The setter stores a double and passes 0 as the conversion fallback.
        /// </summary>
        public override object EstimatedTime
        {
            get
            {
                if (SummaryMode && base.EstimatedTime != null)
                    return SchedulingBaseRow.GetFormattedTime(base.EstimatedTime.ToInt32(0));
                return "";
            }
            set
            {
                base.EstimatedTime = value.ToDouble(0);
            }
        }

        public override object TimeToScheduling
        {
            get
            {
                if (SummaryMode && base.TimeToScheduling != null)
                    return SchedulingBaseRow.GetFormattedTime((base.TimeToScheduling).ToInt32(0));
                    
                return "";
            }
            set
            {
                base.TimeToScheduling = value.ToDouble(0);
            }
        }

        /// <summary>
        /// In summary mode with ScheduledTimeSeconds set, a positive value is formatted and zero or
        /// a negative value gives an empty string. In every other case, including summary mode with
        /// null seconds, the week period label is built from startWeek and endWeek, which may both
        /// be null.
        /// </summary>
        public override object ScheduledTime
        {
            get
            {
                if (SummaryMode && ScheduledTimeSeconds != null)
                    return (ScheduledTimeSeconds > 0) ? SchedulingBaseRow.GetFormattedTime((double)ScheduledTimeSeconds) : "";

                return FeedbackHelper.GetWeekPeriodLabel(startWeek, endWeek);
            }
        }

        /// <summary>
        /// Outside summary mode, when both weeks are set, this spans from the start week's first
        /// date to the end week's last date.
        /// </summary>
        public string ScheduledTimeToolTip
        {
            get { return (!SummaryMode && startWeek != null && endWeek != null) ? (startWeek.FirstDate.ToShortDateString() + " - " + endWeek.LastDate.ToShortDateString()) : string.Empty; }
        }

        public double? ScheduledTimeSeconds { get; set; }

        public bool IsAllScheduled
        {
            get { return isAllScheduled; }
            set 
            {
                isAllScheduled = value;
            }
        }

        /// <summary>
        /// In summary mode, a non-DBNull, positive LMM_DUR_SECONDS is formatted as a time.
        /// Otherwise the base value passes through unchanged, and outside summary mode the base
        /// value is always returned.
        /// </summary>
        public override object LMM_DUR
        {
            get { return (SummaryMode) ? ((LMM_DUR_SECONDS != DBNull.Value && LMM_DUR_SECONDS.ToDouble(0) > 0) ? SchedulingBaseRow.GetFormattedTime(LMM_DUR_SECONDS.ToDouble(0)) : base.LMM_DUR) : base.LMM_DUR; }
            set { base.LMM_DUR = value; }
        }

        /// <summary>
        /// Same rule as LMM_DUR, applied to ProcessingTimeSeconds and the base ProcessingTime.
        /// </summary>
        public override object ProcessingTime
        {
            get { return SummaryMode ? ((ProcessingTimeSeconds != DBNull.Value && ProcessingTimeSeconds.ToDouble(0) > 0) ? SchedulingBaseRow.GetFormattedTime(ProcessingTimeSeconds.ToDouble(0)) : base.ProcessingTime) : base.ProcessingTime; }
            set { base.ProcessingTime = value; }
        }

        /// <summary>
        /// The possible, realised and available columns for each week return whatever the helper
        /// gives for a zero duration, not a stored value.
        /// </summary>
        public override object W1PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(0);
            }
        }

        public override object W1RealisedTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object W1AvailableTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        /// <summary>
        /// The base week-1 load duration is passed through the same display helper.
        /// </summary>
        public override object LMM_DUR_W1
        {
            get { return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W1); }
        }

        /// <summary>
        /// Returns the base count only in summary mode and only when it is not DBNull; otherwise it
        /// returns an empty string.
        /// </summary>
        public override object W1ScheduledEntities
        {
            get { return SummaryMode && base.W1ScheduledEntities != DBNull.Value ? base.W1ScheduledEntities : string.Empty; }
            set { base.W1ScheduledEntities = value; }
        }

        public override object W1SubContractorTime
        {
            get
            {
                if (SummaryMode)
                {
                    double total = 0;
                    foreach (SchedulingFeedbackTypeRow row in DetailsRows)
                    {
                        // DetailsRows starts empty, so with no child added the total stays zero.
                        total += row.W1SubContractorTime.ToDouble(0);
                    }

                    return Helper.GetDurationFromOptionStringEmpty(Helper.SetDurationFromOption(total));
                }
                return string.Empty;
            }
        }

        public override object W2PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(0);
            }
        }

        public override object W2RealisedTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object W2AvailableTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object LMM_DUR_W2
        {
            get { return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W2); }
        }

        public override object W2ScheduledEntities
        {
            get { return SummaryMode && base.W2ScheduledEntities != DBNull.Value ? base.W2ScheduledEntities : string.Empty; }
            set { base.W2ScheduledEntities = value; }
        }

        /// <summary>
        /// Same summation as W1SubContractorTime, over each child's week-2 value.
        /// </summary>
        public override object W2SubContractorTime
        {
            get
            {
                if (SummaryMode)
                {
                    double total = 0;
                    foreach (SchedulingFeedbackTypeRow row in DetailsRows)
                    {
                        total += row.W2SubContractorTime.ToDouble(0);
                    }

                    return Helper.GetDurationFromOptionStringEmpty(Helper.SetDurationFromOption(total));
                }
                return string.Empty;
            }
        }

        public override object W3PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(0);
            }
        }

        public override object W3RealisedTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object W3AvailableTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object LMM_DUR_W3
        {
            get { return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W3); }
        }


        public override object W3ScheduledEntities
        {
            get { return SummaryMode && base.W3ScheduledEntities != DBNull.Value ? base.W3ScheduledEntities : string.Empty; }
            set { base.W3ScheduledEntities = value; }
        }

        /// <summary>
        /// Same summation as W1SubContractorTime, over each child's week-3 value.
        /// </summary>
        public override object W3SubContractorTime
        {
            get
            {
                if (SummaryMode)
                {
                    double total = 0;
                    foreach (SchedulingFeedbackTypeRow row in DetailsRows)
                    {
                        total += row.W3SubContractorTime.ToDouble(0);
                    }

                    return Helper.GetDurationFromOptionStringEmpty(Helper.SetDurationFromOption(total));
                }
                return string.Empty;
            }
        }

        public override object W4PossibleTime
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(0);
            }
        }

        public override object W4RealisedTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object W4AvailableTime
        {
            get { return Helper.GetDurationFromOptionStringEmpty(0); }
        }

        public override object LMM_DUR_W4
        {
            get { return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W4); }
        }

        /// <summary>
        /// Same summation as W1SubContractorTime, over each child's week-4 value.
        /// </summary>
        public override object W4SubContractorTime
        {
            get
            {
                if (SummaryMode)
                {
                    double total = 0;
                    foreach (SchedulingFeedbackTypeRow row in DetailsRows)
                    {
                        total += row.W4SubContractorTime.ToDouble(0);
                    }

                    return Helper.GetDurationFromOptionStringEmpty(Helper.SetDurationFromOption(total));
                }
                return string.Empty;
            }
        }

        public override object W4ScheduledEntities
        {
            get { return SummaryMode && base.W4ScheduledEntities != DBNull.Value ? base.W4ScheduledEntities : string.Empty; }
            set { base.W4ScheduledEntities = value; }
        }

        /// <summary>
        /// This is the same id that SetWeeks filters the feedback table on and that
        /// LateLoadingJoinExpression writes as FBK_PRD_SCD_ID.
        /// </summary>
        public override object SceId
        {
            get { return schedulingRow.Scheduling_ID; }
        }


        public object COM_CALC_PROD
        {
            get { return schedulingRow.ComCalcProd; }
        }

        /// <summary>
        /// Chooses the query by plan level and casts the record to the matching row type to read
        /// COM_ID, so the plan level must match the record's concrete type. For example, Project
        /// level with COM_ID 12 and SceId 7 gives a query ending in COM_ID=12 AND FBK_PRD_SCD_ID =
        /// 7 and TYP_ID=0. Any other level gives an empty string.
        /// </summary>
        public override string LateLoadingJoinExpression
        {
            get
            {
                string query = "";
                object planMgtLvl = COM_PLAN_MGT_LVL;

                if (planMgtLvl is int)
                {
                    int value = (int)planMgtLvl;
                    switch (value)
                    {
                        case (int)PlanProjectType.Project://COM
                            query = String.Format("Select * from FBK_TYP_COM_MGT_VIEW where COM_ID={0} AND FBK_PRD_SCD_ID = {1} and TYP_ID={2}", (schedulingRow as NormeLin.Base.Project.Project_Row).COM_ID, SceId.ToInt32(0), FDB_TYP_ID);
                            break;
                        case (int)PlanProjectType.Drawing://DRW
                            query = String.Format("Select * from FBK_TYP_COM_MGT_VIEW where COM_ID={0} AND FBK_PRD_SCD_ID = {1} and TYP_ID={2}", (schedulingRow as NormeLin.Plm.Drawing.Drawing_Row).COM_ID, SceId.ToInt32(0), FDB_TYP_ID);
                            break;
                        case (int)PlanProjectType.Phase://JOB
                            query = String.Format("Select * from FBK_TYP_COM_MGT_VIEW where COM_ID={0} AND FBK_PRD_SCD_ID = {1} and TYP_ID={2}", (schedulingRow as NormeLin.Plm.Phase.Phase_Row).COM_ID, SceId.ToInt32(0), FDB_TYP_ID);
                            break;
                        case (int)PlanProjectType.Job://Marche
                            query = String.Format("Select * from FBK_TYP_COM_MGT_VIEW where COM_ID={0} AND FBK_PRD_SCD_ID = {1} and TYP_ID={2}", (schedulingRow as NormeLin.Plm.Job.Job_Row).COM_ID, SceId.ToInt32(0), FDB_TYP_ID);
                            break;
                        default:
                            break;
                    }
                }

                
                return query;
            }
        }

        /// <summary>
        /// Unlike LateLoadingJoinExpression, this picks the query by the record's concrete type,
        /// not by plan level. A null record gives "Select 0" and an unrecognised type gives an
        /// empty string.
        /// </summary>
        public override string JoinExpression
        {
            get
            {
                if (schedulingRow == null)
                    return "Select 0";

                if (schedulingRow is NormeLin.Base.Project.Project_Row)
                    return string.Format("select *  From COM LEFT JOIN NOM ON COM.NOM_ID = NOM.NOM_ID where COM_ID={0}", ID);

                if (schedulingRow is NormeLin.Plm.Drawing.Drawing_Row)
                    return string.Format("Select * from DWG LEFT JOIN FAS ON DWG.FAS_ID = FAS.FAS_ID where DWG_ID={0}", ID);

                if (schedulingRow is NormeLin.Plm.Phase.Phase_Row)
                    return string.Format("Select * from JOB where JOB_ID={0}", ID);

                if (schedulingRow is NormeLin.Plm.Job.Job_Row)
                    return string.Format("Select * from MAR where MAR_ID={0}", ID);


                return "";
            }
               
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set {  errorMessage = value; }
        }

        public List<SchedulingFeedbackTypeRow> DetailsRows
        {
            get { return detailsRows; }
        }

        public WeekNumber StartWeek
        {
            get { return startWeek; }
        }

        public WeekNumber EndWeek
        {
            get { return endWeek; }
        }

        public override object ItemsWeight
        {
            get { return base.ItemsWeight; }
            set { base.ItemsWeight = value; }
        }

        /// <summary>
        /// The converter scales the raw weight, and the translated unit label is appended directly
        /// with no separator. An empty string is returned when the base weight is null.
        /// </summary>
        public string FormatedWeight
        {
            get
            {
                if (base.ItemsWeight != null)
                    return unitConverter.SetVal(ItemsWeight.ToDouble(0)) + "" + ValvoNia.Base.Traduction.TradWord(unitConverter.sLibUnit());

                return "";
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The base row is built with null. SetWeeks runs last because it needs the record and the
        /// feedback table assigned first.
        /// </summary>
        public SchedulingProjectRow(IRowForFTScheduling schedulingRow, PlanProjectType planProjectType, FbkTypPrdScd_Table fbkTypPrdScdTable, UnitConverter unitConverter)
            : base(null)
        {
            this.schedulingRow = schedulingRow;            
            this.planProjectType = (int)planProjectType;
            this.unitConverter = unitConverter;
            this.fbkTypPrdScdTable = fbkTypPrdScdTable;
            SetWeeks();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Each call recomputes and overwrites both week bounds from the current table contents.
        /// </summary>
        public void SetWeeks()
        {
            FbkTypPrdScd_Row[] fbkToDTs = fbkTypPrdScdTable.Select(string.Format("FBK_PRD_SCD_ID = {0}", schedulingRow.Scheduling_ID.ToInt32(0)));
            // With no matching rows at all, both bounds become null in the else branch.
            if (fbkToDTs.Count() > 0)
            {
                // The bounds start inverted, with the end at year 1000 and the start at year 3000,
                // so the first counted week replaces both. If every matching row is skipped, both
                // are reset to null after the loop.
                endWeek = WeekNumber.GetWeekNumber(1000, 1);
                startWeek = WeekNumber.GetWeekNumber(3000, 1);
                for (int i = 0; i < fbkToDTs.Length; i++)
                {
                    FbkTypPrdScd_Row row = fbkToDTs[i];
                    // Rows with no planned, real or subcontracted duration are skipped, so empty
                    // weeks do not widen the range.
                    if (row.FBP_DUR.ToInt32(0) <= 0 && row.FBP_REAL_DUR.ToInt32(0) <= 0 && row.FBP_DUR_SUB.ToInt32(0) <= 0) continue;

                    WeekNumber currentWeek = WeekNumber.GetWeekNumber(row.FBP_YEAR.ToInt32(0), row.FBP_WEEK.ToInt32(0));
                    // For example, counted rows in weeks 10 and 14 of the same year leave
                    // startWeek at week 10 and endWeek at week 14.
                    if (currentWeek.FirstDate < startWeek.FirstDate)
                        startWeek = currentWeek;

                    if (currentWeek.FirstDate > endWeek.FirstDate)
                        endWeek = currentWeek;

                }
                // Start is still after end only when no row was counted, because the inverted
                // starting bounds were never replaced.
                if (startWeek.FirstDate > endWeek.FirstDate)
                {
                    endWeek = null;
                    startWeek = null;
                }
            }
            else
            {
                endWeek = null;
                startWeek = null;
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so a child added twice is counted twice in the
        /// subcontractor totals.
        /// </summary>
        public void SetChild(SchedulingFeedbackTypeRow schedulingFeedbackTypeRow)
        {
            if (detailsRows == null)
                detailsRows = new List<SchedulingFeedbackTypeRow>();

            detailsRows.Add(schedulingFeedbackTypeRow);
        }
        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Returning null reports no row-level error; errors are reported per column only.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Only the LMM_DUR column can show an error, and only in summary mode when ErrorMessage is
        /// not empty. Every other column returns null.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (SummaryMode && columnName == "LMM_DUR" && !string.IsNullOrEmpty(ErrorMessage))
                    return ErrorMessage;

                return null;
            }
        }

        #endregion
    }
}
