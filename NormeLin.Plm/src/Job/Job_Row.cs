/*
 * Wraps one job data row: column values are exposed as properties, and the date columns are stored
 * as long date text and read back as short date text. Progress-monitor, weight, area, part-count
 * and scheduling-period values are kept in private fields, not in the row. Change notifications
 * are raised so that bound views refresh. IsUpToDate checks the row against the database by
 * JOB_ID, and UpdateRow reloads it. LateLoadingInfos names the columns filled in later, and
 * UpdateLateLoading then raises a change for each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using System.Data;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Base.Feedback;


namespace NormeLin.Plm.Job
{
    /// <summary>
    /// This row have to be notified when any other row depending on Job_Row (like CLM_Job from NormeLin.Client) update the progress monitoring for the current Job_row
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("JOB_ID={this.JOB_ID}, JOB_NAM={this.JOB_NAM}")]
    public class Job_Row : NormeLin.Row, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading, IRowForFTScheduling
    {
        /// <summary>
        /// Progress-monitor data keyed by string, reachable only through ProgressMonitor and null
        /// until something assigns it.
        /// </summary>
        private Dictionary<string, ProgressMonitorData> _pm;
        /// <summary>
        /// Weight, produced weight, area and part count are set by outside code through the
        /// scheduling properties and never touch the underlying row.
        /// </summary>
        private object _weight;
        private object _producedweight;
        private object _area;
        private object _numberOfParts;
        /// <summary>
        /// Year-week bounds read by SCHEDULING_PERIOD, which needs both to be non-null before it
        /// builds a label.
        /// </summary>
        private object _schedulingPeriodMin;
        private object _schedulingPeriodMax;
        private Dictionary<string, bool> _loaded;

        #region Public properties
        public Object JOB_ID { get { return GetPropertyValue("JOB_ID"); } }
        public Object COM_ID { get { return GetPropertyValue("COM_ID"); } set { SetPropertyValue(value, "COM_ID"); } }
        public Object FAS_ID { get { return GetPropertyValue("FAS_ID"); } set { SetPropertyValue(value, "FAS_ID"); } }
        public Object JOB_NAM { get { return GetPropertyValue("JOB_NAM"); } set { SetPropertyValue(value, "JOB_NAM"); } }
        public Object JOB_DES { get { return GetPropertyValue("JOB_DES"); } set { SetPropertyValue(value, "JOB_DES"); } }
        /// <summary>
        /// The getter returns formatted short date text, not a DateTime, and yields DBNull for
        /// null, DBNull or text that DateTime.Parse rejects, so reading never throws.
        /// </summary>
        public Object JOB_EXP 
        { 
            get 
            {
                try
                {
                    if (this["JOB_EXP"] != DBNull.Value && this["JOB_EXP"] != null)
                        return DateTime.Parse(this["JOB_EXP"].ToString()).ToShortDateString();
                    return DBNull.Value;
                }
                catch 
                {
                    return DBNull.Value;
                }
            } 
            // The value is parsed and stored as its long date text, so any time of day is dropped;
            // unparsable input silently clears the column to DBNull.
            set
            {
                try
                {
                    if (value != DBNull.Value && value != null)
                        this["JOB_EXP"] = DateTime.Parse(value.ToString()).ToLongDateString();
                    else
                        this["JOB_EXP"] = DBNull.Value;
                }
                catch
                {
                    this["JOB_EXP"] = DBNull.Value;
                }
            } 
        }
        /// <summary>
        /// Same parse-and-format rules as JOB_EXP: short date text on read, long date text on
        /// write, DBNull on failure.
        /// </summary>
        public Object JOB_LIV 
        { 
            get 
            {
                try
                {
                    if (this["JOB_LIV"] != DBNull.Value && this["JOB_LIV"] != null)
                        return DateTime.Parse(this["JOB_LIV"].ToString()).ToShortDateString();
                    return DBNull.Value;
                }
                catch 
                {
                    return DBNull.Value;
                }
            }
            set
            {
                try
                {
                    if (value != DBNull.Value && value != null)
                        this["JOB_LIV"] = DateTime.Parse(value.ToString()).ToLongDateString();
                    else
                        this["JOB_LIV"] = DBNull.Value;
                }
                catch
                {
                    this["JOB_LIV"] = DBNull.Value;
                }
            }
        }
        public Object JOB_NUM { get { return GetPropertyValue("JOB_NUM"); } set { SetPropertyValue(value, "JOB_NUM"); } }
        public Object JOB_PRE { get { return GetPropertyValue("JOB_PRE"); } set { SetPropertyValue(value, "JOB_PRE"); } }
        public Object JOB_FLG { get { return GetPropertyValue("JOB_FLG"); } set { SetPropertyValue(value, "JOB_FLG"); } }
        public Object JOB_CMT { get { return GetPropertyValue("JOB_CMT"); } set { SetPropertyValue(value, "JOB_CMT"); } }
        public Object JOB_CMT2 { get { return GetPropertyValue("JOB_CMT2"); } set { SetPropertyValue(value, "JOB_CMT2"); } }
        public Object JOB_CMT3 { get { return GetPropertyValue("JOB_CMT3"); } set { SetPropertyValue(value, "JOB_CMT3"); } }
        /// <summary>
        /// The getter passes the stored status through ToInt32(0), while the setter stores whatever
        /// it is given unconverted.
        /// </summary>
        public Object JOB_STATUS { get { return GetPropertyValue("JOB_STATUS").ToInt32(0) ; } set { SetPropertyValue(value, "JOB_STATUS"); } }
        /// <summary>
        /// The getter uses ToDateTime(true) instead of DateTime.Parse; any exception it raises
        /// still ends in DBNull.
        /// </summary>
        public Object JOB_DAT_PROD
        {
            get
            {
                try
                {
                    if (this["JOB_DAT_PROD"] != DBNull.Value && this["JOB_DAT_PROD"] != null)
                        return GetPropertyValue("JOB_DAT_PROD")?.ToDateTime(true).ToShortDateString();
                    return DBNull.Value;
                }
                catch 
                {
                    return DBNull.Value;
                }
            }
            set
            {
                try
                {
                    if (value != DBNull.Value && value != null)
                    {
                        // An empty string clears the date directly instead of reaching
                        // DateTime.Parse and the catch block.
                        if (value.ToString().Length > 0)
                            this["JOB_DAT_PROD"] = DateTime.Parse(value.ToString()).ToLongDateString();
                        else
                            this["JOB_DAT_PROD"] = DBNull.Value;
                    }
                    else
                        this["JOB_DAT_PROD"] = DBNull.Value;
                }
                catch
                {
                    this["JOB_DAT_PROD"] = DBNull.Value;
                }
            }
        }
        public Object SCE_ID 
        { 
            get
            {
                return this["SCE_ID"];
            }
            set
            {
                this["SCE_ID"] = value;
            }
        }
        /// <summary>
        /// Always -1 for a job row.
        /// </summary>
        public int MaxQty { get { return -1; } }
        #endregion
        #region Contructor(s)
        public Job_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {

        }

        public Job_Row(System.Data.DataTable dt):base(dt)
        {
        }
        #endregion

        #region is up to date Methods
        /// <summary>
        /// Passes a query that ends at the key column name together with the key column list; the
        /// base IsUpToDate combines them with this row's values.
        /// </summary>
        public bool IsUpToDate()
        {
            return IsUpToDate("SELECT * FROM JOB_SEL WHERE JOB_ID", new string[] { "JOB_ID" });
        }

        public void UpdateRow()
        {
            // Convert.ToInt32 throws when JOB_ID is DBNull, so this must only be called on a row
            // that already has an id.
            int id = Convert.ToInt32(this.JOB_ID);
            // Fetches the fresh database row for this id and merges it into this instance through
            // the base UpdateWithDataRow.
            UpdateWithDataRow(Job_Factory.GetDataRowByJobId(id), true, null);
        }
        #endregion

        /// <summary>
        /// New jobs start with COM_ID -1, the Creation status and no phase.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.COM_ID = -1;
            this.JOB_STATUS = DefaultPhaseStatus.Creation;
            this.FAS_ID = DBNull.Value;
            
        }

        #region ILinqRow Members

        /// <summary>
        /// For JOB_ID 42 this yields "JOB_ID=42"; LateLoadingJoinExpression reuses it, so
        /// late-loaded values are matched on the job id.
        /// </summary>
        public string JoinExpression
        {
            get { return string.Format("JOB_ID={0}", JOB_ID); }
        }


        public string Name
        {
            get { return this["JOB_NAM"].ToString(); }
        }

        #endregion

        #region SOLVEVAN_ProgressMonitorRow Members
        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get { return _pm; }
            set { _pm = value; }
        }

        public Dictionary<string, bool> Loaded
        {
            get { return _loaded; }
            set { _loaded = value; }
        }

        /// <summary>
        /// Raising the change on ProgressMonitor lets bound views re-read a dictionary whose
        /// contents were changed in place; assigning through the setter raises nothing.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged("ProgressMonitor");
        }
        #endregion

        #region Properties supplémentaires
        /// <summary>
        /// These columns exist only when the source query supplied them; a missing column reads as
        /// DBNull instead of failing.
        /// </summary>
        public Object FAS_NAM { get { if (ContainProperty("FAS_NAM")) return this["FAS_NAM"]; else return DBNull.Value; } }
        public Object COM_NAM { get { if (ContainProperty("COM_NAM")) return this["COM_NAM"]; else return DBNull.Value; } }
        public Object DWG_ID { get { if (ContainProperty("DWG_ID")) return this["DWG_ID"]; else return DBNull.Value; } }
        public Object DWG_NAM { get { if (ContainProperty("DWG_NAM")) return this["DWG_NAM"]; else return DBNull.Value; } }
        
        /// <summary>
        /// Returns -1 when either EST or END is missing; otherwise END equal to 1 gives 2 and wins
        /// over EST, EST equal to 1 gives 1, and anything else gives 0. For example, EST=1 and
        /// END=1 gives 2.
        /// </summary>
        public int GroupingNumber { get { if (ContainProperty("EST")) if (ContainProperty("END")) { if (this["END"].ToInt32(0) == 1) return 2; else if (this["EST"].ToInt32(0) == 1) return 1; return 0; } return -1; } }
        /// <summary>
        /// Uses the same decision order as GroupingNumber but returns translated labels, and an
        /// empty string when either column is missing.
        /// </summary>
        public string Grouping { get { if (ContainProperty("EST")) if (ContainProperty("END")) { if (this["END"].ToInt32(0) == 1) return Traduction.TradWord("Terminé"); if (this["EST"].ToInt32(0) == 1) return Traduction.TradWord("Estimé"); return Traduction.TradWord("En cours"); } return ""; } }
        public Object ID { get { return this["JOB_ID"]; } }
        /// <summary>
        /// With JOB_NAM "A" and FAS_NAM "F" this gives "A-F-A"; without a phase name it gives
        /// "A-A".
        /// </summary>
        public Object NAM { get { if (this.FAS_NAM.IsNullOrDbNull() == false) return this["JOB_NAM"].ToString() + "-" + FAS_NAM?.ToString() + "-" + JOB_NAM.ToString(); return this["JOB_NAM"].ToString() + "-" + JOB_NAM.ToString(); } }
        public Object END_DAT { get { return this["END_DAT"]; } }
        #endregion
        #region IRowForFTScheduling Members

        public Object Scheduling_ID { get { return this["SCE_ID"]; }
            set
            {
                // The != compares object references, so an equal but separately boxed value is
                // still written; only the very same object is skipped.
                if(value != this["SCE_ID"])
                    this["SCE_ID"] = value;
            }
        }

        public object ComCalcProd
        {
            // Always a boxed 0 for jobs.
            get { return 0; }
        }

        public object WEIGHT 
        { 
            get { return _weight; }
            set { _weight = value; }
        }

        public object WEIGHT_PRD 
        { 
            get { return _producedweight; }
            set { _producedweight = value; }
        }

        public object AREA
        {
            get { return _area; }
            set { _area = value; }
        }

        public object NUMBEROFPARTS
        {
            get { return _numberOfParts; }
            set { _numberOfParts = value; }
        }

        public object SCHEDULING_PERIOD 
        {
            get
            {
                // Both bounds are required, and a missing one yields null instead of a label.
                if (SCHEDULING_PERIOD_MAX_YEARWEEK != null && SCHEDULING_PERIOD_MIN_YEARWEEK != null)
                {
                    int periodMin = ObjectExtensions.ToInt32(SCHEDULING_PERIOD_MIN_YEARWEEK, 0);
                    int periodMax = ObjectExtensions.ToInt32(SCHEDULING_PERIOD_MAX_YEARWEEK, 0);

                    // Each bound is read as a year-week integer: the last two digits are the week
                    // and the rest is the year, so 1234 gives year 12 and week 34.
                    WeekNumber weekInitial = WeekNumber.GetWeekNumber(periodMin / 100, periodMin % 100);
                    WeekNumber weekEnd = WeekNumber.GetWeekNumber(periodMax / 100, periodMax % 100);
                    return FeedbackHelper.GetWeekPeriodLabel(weekInitial, weekEnd);
                }
                return null;
            }
        }

        public object SCHEDULING_PERIOD_MAX_YEARWEEK
        {
            get { return _schedulingPeriodMax; }
            set { _schedulingPeriodMax = value; }
        }

        public object SCHEDULING_PERIOD_MIN_YEARWEEK
        {
            get { return _schedulingPeriodMin; }
            set { _schedulingPeriodMin = value; }
        }
        #endregion

        #region SOLVEVAN_LateLoading members
        /// <summary>
        /// A new five-entry list is built on each call. Because UpdateLateLoading iterates this
        /// property, an override that adds columns also adds their notifications.
        /// </summary>
        public virtual List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>()
                {
                    new LateLoadingInfo(){ ColumnName = "SCE_NAM" },
                    new LateLoadingInfo(){ ColumnName = "SCE_DES"},
                    new LateLoadingInfo(){ ColumnName = "WEIGHT"},
                    new LateLoadingInfo(){ ColumnName = "WEIGHT_PRD"},
                    new LateLoadingInfo()
                    { 
                        ColumnName = "SCHEDULING_PERIOD"
                    }
                };
            }
        }

        public virtual void UpdateLateLoading()
        {
            // Call this after the late values have been filled in, so bindings re-read every
            // listed column.
            foreach (LateLoadingInfo info in LateLoadingInfos)
                NotifyPropertyChanged(info.ColumnName);
        }

        public virtual string LateLoadingJoinExpression 
        { 
            get 
            {
                return this.JoinExpression;
            }
        }
        #endregion
    }
}
