/*
 * Wraps one database row of the MEF table and exposes its columns as typed properties, many of
 * which return DBNull, null, zero or an empty string when the row lacks that column (checked with
 * ContainProperty). Several values are derived rather than read directly: the archive and drawing
 * status enums, the unprocessed part counts, the lock test, and a cached flag that parses MEF_XID
 * metadata to find the latest source. Four list columns are loaded late: LateLoadingInfos chooses
 * which ones from Param flags, UpdateLateLoading raises a change notification for each, and
 * LateLoadingJoinExpression supplies a join keyed on MEF_ID. Progress monitor data is only stored
 * here, and UpdateProgressMonitor announces that it changed.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.ProgressMonitor;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Fabjob
{
    [DebuggerDisplay("{this.MEF_NAM}")]
    public partial class Fabjob_Row : Row,
        SOLVEVAN_ProgressMonitorRow,
        SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Only stored and exposed here; callers change it and then call UpdateProgressMonitor so
        /// bound views see the change.
        /// </summary>
        private Dictionary<String, ProgressMonitorData> _progressMonitor;
        /// <summary>
        /// Filled only as a side effect of IsPniOrigin parsing a non-empty MEF_XID, so MetaData
        /// stays null until that method has run.
        /// </summary>
        private FabjobMetaData _metaData;
        /// <summary>
        /// Cache for IsPniOrigin, where null means not computed yet; nothing here resets it, so
        /// later edits to MEF_XID don't change the answer.
        /// </summary>
        private Boolean? _isPni;
        private Dictionary<String, Boolean> _loaded;

        public MefArchiveStatus StatusArchive
        {
            // Reads through the derived MEF_DONE_ARCM getter rather than the raw column, so a row
            // with no stored status but a positive MEF_ARCM reads as Created; the second argument
            // is the fallback.
            get { return MEF_DONE_ARCM.ToEnumType(MefArchiveStatus.ToArchive); }
            set { MEF_DONE_ARCM = (Int32)value; }
        }
        public DrawingStatus Status
        {
            // ToBuild is the fallback passed to ToEnumType; the setter stores the enum's integer
            // value.
            get { return MEF_STA.ToEnumType(DrawingStatus.ToBuild); }
            set { MEF_STA = (Int32)value; }
        }

        public int MaxQty { get { return -1; } }
        /// <summary>
        /// Example: with MEF_ID 42 this yields "Inner Join MEF m ON m.mef_id = [42]"; the id is
        /// formatted into the text, inside brackets.
        /// </summary>
        public string JoinExpression { get { return String.Format("Inner Join MEF m ON m.mef_id = [{0}]", MEF_ID); } }
        public String Name { get { return this["MEF_NAM"].ToString(); } }
        public Dictionary<String, ProgressMonitorData> ProgressMonitor
        {
            get { return _progressMonitor; }
            set { _progressMonitor = value; }
        }
        public Dictionary<String, Boolean> Loaded
        {
            get { return _loaded; }
            set { _loaded = value; }
        }
        public void UpdateProgressMonitor()
        {
            // Raises the notification only; the dictionary itself is not rebuilt.
            NotifyPropertyChanged("ProgressMonitor");
        }

        public Object MEF_ID { get { return this["MEF_ID"]; } }
        public Object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        public Object MEF_NAM { get { return this["MEF_NAM"]; } set { this["MEF_NAM"] = value; } }
        public Object MEF_DES { get { return this["MEF_DES"]; } set { this["MEF_DES"] = value; } }
        public Object MEF_CMT { get { return this["MEF_CMT"]; } set { this["MEF_CMT"] = value; } }
        public Object MEF_CMT2 { get { return this["MEF_CMT2"]; } set { this["MEF_CMT2"] = value; } }        
        public Object MEF_CMT3 { get { return this["MEF_CMT3"]; } set { this["MEF_CMT3"] = value; } }
        public Object MEF_USI { get { return this["MEF_USI"]; } set { this["MEF_USI"] = value; } }        
        public Object MEF_CHK_PROD { get { return this["MEF_CHK_PROD"]; } set { this["MEF_CHK_PROD"] = value; } }
        /// <summary>
        /// A positive stored MEF_DONE_ARCM wins; otherwise a positive MEF_ARCM gives Created;
        /// otherwise ToArchive. Example: MEF_DONE_ARCM null (read as 0) and MEF_ARCM 1 returns
        /// Created, and both null returns ToArchive.
        /// </summary>
        public Object MEF_DONE_ARCM { get
            {
                var status = this["MEF_DONE_ARCM"].ToInt32(0);
                var isArchive = this["MEF_ARCM"].ToInt32(0);

                if (status > 0 )  return this["MEF_DONE_ARCM"];
                if (isArchive > 0 ) return (Int32) MefArchiveStatus.Created ;
                
                return (Int32) MefArchiveStatus.ToArchive;
            } 
            set { this["MEF_DONE_ARCM"] = value; }
        }
        public Object MEF_CHK_DATE { get { return this["MEF_CHK_DATE"]; } set { this["MEF_CHK_DATE"] = value; } }
        public Object MEF_STA { get { return this["MEF_STA"]; } set { this["MEF_STA"] = value; } }
        public Object MEF_CALC_PROD { get { return this["MEF_CALC_PROD"]; } set { this["MEF_CALC_PROD"] = value; } }
        public Object MEF_DAT_PROD { 
            // Turns null into DBNull and swallows any exception from the indexer, so callers
            // always get either a value or DBNull.
            get 
            {
                try
                {
                    if (!this["MEF_DAT_PROD"].IsNullOrDbNull())
                        return this["MEF_DAT_PROD"];
                    else
                        return DBNull.Value;
                }
                catch 
                { return DBNull.Value; }
                
            }  
            // Null and DBNull are both stored as DBNull; if the write throws, the column is set to
            // DBNull instead.
            set
            {
                try
                {
                    if (!value.IsNullOrDbNull())
                        this["MEF_DAT_PROD"] = value;
                    else
                        this["MEF_DAT_PROD"] = DBNull.Value;
                }
                catch 
                {
                    this["MEF_DAT_PROD"] = DBNull.Value;
                }
                
            }        
        }
        public Object MEF_DAT_FIN_PROD {
             // Same normalisation as MEF_DAT_PROD: null becomes DBNull and an exception from the
             // indexer yields DBNull.
             get 
            {
                try
                {
                    if (!this["MEF_DAT_FIN_PROD"].IsNullOrDbNull())
                        return this["MEF_DAT_FIN_PROD"];
                    else
                        return DBNull.Value;
                }
                catch 
                { return DBNull.Value; }
                
            }  
            // Stores DBNull for null input, and falls back to writing DBNull if the first write
            // throws.
            set
            {
                try
                {
                    if (!value.IsNullOrDbNull())
                        this["MEF_DAT_FIN_PROD"] = value;
                    else
                        this["MEF_DAT_FIN_PROD"] = DBNull.Value;
                }
                catch 
                {
                    this["MEF_DAT_FIN_PROD"] = DBNull.Value;
                }
                
            }   
        }        
        /// <summary>
        /// When the row has no USR_NAMC column this returns USR_IDC as an integer (0 if it doesn't
        /// convert). The setter writes without checking that the column exists.
        /// </summary>
        public Object USR_NAMC { get { return ContainProperty("USR_NAMC") ? this["USR_NAMC"] : USR_IDC.ToInt32(0); } set { this["USR_NAMC"] = value; } }
        /// <summary>
        /// Count columns read as 0 when absent, so the derived counts below can still be computed.
        /// </summary>
        public Object NB_PART { get { return ContainProperty("NB_PART") ? this["NB_PART"] : 0; } }
        public Object NB_SUBASSEMBLY { get { return ContainProperty("NB_SUBASSEMBLY") ? this["NB_SUBASSEMBLY"] : 0; } }
        public Object NB_PART_NESTED { get { return ContainProperty("NB_PART_NESTED") ? this["NB_PART_NESTED"] : 0; } }
        public Object NB_PART_IMBRIQ { get { return ContainProperty("NB_PART_IMBRIQ") ? this["NB_PART_IMBRIQ"] : 0; } }
        /// <summary>
        /// Example: NB_PART 10, NB_PART_NESTED 6 and NB_SUBASSEMBLY 1 give 3. Nothing clamps the
        /// result, so inconsistent counts can make it negative.
        /// </summary>
        public int NB_PART_NON_TRAITE { get { return NB_PART.ToInt32(0) - NB_PART_NESTED.ToInt32(0) - NB_SUBASSEMBLY.ToInt32(0); } }
        /// <summary>
        /// Example: 6 nested parts of which 4 are imbricated gives 2.
        /// </summary>
        public int NB_PART_NESTED_NON_IMBRIQ { get { return NB_PART_NESTED.ToInt32(0) - NB_PART_IMBRIQ.ToInt32(0); } }
        public Object PCE_CHK { get { return ContainProperty("PCE_CHK") ? this["PCE_CHK"] : DBNull.Value; } }
        public Object PCE_ERR_IMP { get { return ContainProperty("PCE_ERR_IMP") ? this["PCE_ERR_IMP"] : DBNull.Value; } }
        /// <summary>
        /// Unlike its neighbours, this defaults to an empty string rather than DBNull.
        /// </summary>
        public Object MEF_PROJECTS { get { return ContainProperty("MEF_PROJECTS") ? this["MEF_PROJECTS"] : ""; } }
        /// <summary>
        /// Setters of optional columns quietly ignore the write when the row has no such column.
        /// </summary>
        public Object NES_CTRL { get { return ContainProperty("NES_CTRL") ? this["NES_CTRL"] : null; } set { if (ContainProperty("NES_CTRL")) this["NES_CTRL"] = value; } }
        public Object MEF_EXP { get { return ContainProperty("MEF_EXP") ? this["MEF_EXP"] : null; } }
        public Object MEF_CHECK { get { return ContainProperty("MEF_CHECK") ? this["MEF_CHECK"] : null; } }
        /// <summary>
        /// Tests the value rather than whether the column exists, and substitutes
        /// Param.MefDefaultPriority when it is DBNull or null.
        /// </summary>
        public Object MEF_PRI { get { return (this["MEF_PRI"] == DBNull.Value || this["MEF_PRI"] == null) ? Param.MefDefaultPriority : this["MEF_PRI"] ; } set { this["MEF_PRI"] = value; } }
        public Object MEF_TIM { get { return ContainProperty("MEF_TIM") ? this["MEF_TIM"] : null; } set { if (ContainProperty("MEF_TIM")) this["MEF_TIM"] = value; } }
        public Object MEF_PCS { get { return ContainProperty("MEF_PCS") ? this["MEF_PCS"] : null; } set { if (ContainProperty("MEF_PCS")) this["MEF_PCS"] = value; } }
        public Object MEF_XID { get { return ContainProperty("MEF_XID") ? this["MEF_XID"] : null; } set { if (ContainProperty("MEF_XID")) this["MEF_XID"] = value; } }

        public FabjobMetaData MetaData { get { return _metaData; } }
        public Object CNT_NAM_LIST
        {
            // A present value is returned trimmed; DBNull also passes the null test and reads as
            // an empty string, because DBNull.ToString returns an empty string; only a missing
            // column or null gives DBNull.
            get { return ContainProperty("CNT_NAM_LIST") && (this["CNT_NAM_LIST"] != null) ? (Object)this["CNT_NAM_LIST"].ToString().Trim() : DBNull.Value; }
            // Writes only when the column exists and the new value is a different object; boxed
            // values compare by reference, so an equal string from elsewhere is still written.
            // After writing, the setter calls AcceptChanges.
            set
            {
                if (ContainProperty("CNT_NAM_LIST"))
                    if (this["CNT_NAM_LIST"] != value)
                    {
                        this["CNT_NAM_LIST"] = value;
                        AcceptChanges();
                    }
            }
        }
        /// <summary>
        /// Unlike the four late-loaded list setters, this one doesn't call AcceptChanges after
        /// writing.
        /// </summary>
        public Object COM_NAM_LIST { get { return ContainProperty("COM_NAM_LIST") ? this["COM_NAM_LIST"] : DBNull.Value; } set { if (ContainProperty("COM_NAM_LIST")) this["COM_NAM_LIST"] = value; } }
        public Object CLI_NAM_LIST { get { return ContainProperty("CLI_NAM_LIST") ? this["CLI_NAM_LIST"] : DBNull.Value; } }
        public Object NES_BON_LIST
        {
            get { return ContainProperty("NES_BON_LIST") ? this["NES_BON_LIST"] : DBNull.Value; }
            set { if (ContainProperty("NES_BON_LIST")) this["NES_BON_LIST"] = value; }
        }

        public Object FAS_NAM_LIST
        {
            get { return ContainProperty("FAS_NAM_LIST") && (this["FAS_NAM_LIST"] != null) ? (Object)this["FAS_NAM_LIST"].ToString().Trim() : DBNull.Value; }
            set
            {
                if (ContainProperty("FAS_NAM_LIST"))
                    if (this["FAS_NAM_LIST"] != value)
                    {
                        this["FAS_NAM_LIST"] = value;
                        AcceptChanges();
                    }
            }
        }
        public Object JOB_NAM_LIST
        {
            get { return ContainProperty("JOB_NAM_LIST") && (this["JOB_NAM_LIST"] != null) ? (Object)this["JOB_NAM_LIST"].ToString().Trim() : DBNull.Value; }
            set
            {
                if (ContainProperty("JOB_NAM_LIST"))
                    if (this["JOB_NAM_LIST"] != value)
                    {
                        this["JOB_NAM_LIST"] = value;
                        AcceptChanges();
                    }
            }
        }
        public Object WS_NAM_LIST
        {
            get { return ContainProperty("WS_NAM_LIST") && (this["WS_NAM_LIST"] != null) ? (Object)this["WS_NAM_LIST"].ToString().Trim() : DBNull.Value; }
            set
            {
                if (ContainProperty("WS_NAM_LIST"))
                    if (this["WS_NAM_LIST"] != value)
                    {
                        this["WS_NAM_LIST"] = value;
                        AcceptChanges();
                    }
            }
        }

        /// <summary>
        /// Read-only optional columns that return DBNull when the row lacks them.
        /// </summary>
        public Object SCHEDULED { get { return ContainProperty("SCHEDULED") ? this["SCHEDULED"] : DBNull.Value; } }
        public Object SCHEDULE_DATE { get { return ContainProperty("SCHEDULE_DATE") ? this["SCHEDULE_DATE"] : DBNull.Value; } }
        public Object MEF_DORREVIK { get { return ContainProperty("MEF_DORREVIK") ? this["MEF_DORREVIK"] : DBNull.Value; } }
        public Object MEF_DORREVIK_MIN { get { return ContainProperty("MEF_DORREVIK_MIN") ? this["MEF_DORREVIK_MIN"] : DBNull.Value; } }
        public Object NES_TYP_ICO { get { return ContainProperty("NES_TYP_ICO") ? this["NES_TYP_ICO"] : DBNull.Value; } }
        public Object HAS_FAB_ERROR { get { return ContainProperty("HAS_FAB_ERROR") ? this["HAS_FAB_ERROR"] : DBNull.Value; } }
        public Object NES_ID { get { return ContainProperty("NES_ID") ? this["NES_ID"] : DBNull.Value; } }

        public Object JOB_ID { get { return ContainProperty("JOB_ID") ? this["JOB_ID"] : DBNull.Value; } }
        public Object JOB_NAM { get { return ContainProperty("JOB_NAM") ? this["JOB_NAM"] : DBNull.Value; } }
        public Object FAS_ID { get { return ContainProperty("FAS_ID") ? this["FAS_ID"] : DBNull.Value; } }
        public Object FAS_NAM { get { return ContainProperty("FAS_NAM") ? this["FAS_NAM"] : DBNull.Value; } }
        public Object DWG_ID { get { return ContainProperty("DWG_ID") ? this["DWG_ID"] : DBNull.Value; } }
        public Object DWG_NAM { get { return ContainProperty("DWG_NAM") ? this["DWG_NAM"] : DBNull.Value; } }
        public Object COM_ID { get { return ContainProperty("COM_ID") ? this["COM_ID"] : DBNull.Value; } }
        public Object COM_NAM { get { return ContainProperty("COM_NAM") ? this["COM_NAM"] : DBNull.Value; } }


        /// <summary>
        /// Both constructors only pass their argument to the base Row.
        /// </summary>
        public Fabjob_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Fabjob_Row(DataTable dt)
            : base(dt)
        {
        }
        /// <summary>
        /// Returns true for exactly the four list columns whose setters call AcceptChanges, and
        /// false for any other name; these are also the only candidates LateLoadingInfos can list.
        /// </summary>
        public override bool IsLateLoadingProperty(string propertyName)
        {
            if (propertyName == "CNT_NAM_LIST")
                return true;
            if (propertyName == "FAS_NAM_LIST")
                return true;
            if (propertyName == "JOB_NAM_LIST")
                return true;
            if (propertyName == "WS_NAM_LIST")
                return true;

            return false;
        }

        /// <summary>
        /// Zeroes the error counters and MEF_CLE. The initial MEF_STA comes from
        /// Param.DefDrawingStatus when Param.DrawingStatus is set, and is ToBuild otherwise.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["NB_ERR"] = 0;
            this["MEF_NB_ERROR_FAB"] = 0;
            this["MEF_NB_ERROR_NEST"] = 0;
            this["MEF_CLE"] = 0;

            if (Param.DrawingStatus)
                this["MEF_STA"] = Param.DefDrawingStatus;
            else
                this["MEF_STA"] = (int)DrawingStatus.ToBuild;
        }

        /// <summary>
        /// Applies only to an Unchanged row; for any other state the call does nothing. The write
        /// is followed by DataRow.AcceptChanges, so the row stays Unchanged, and None is stored as
        /// DBNull.
        /// </summary>
        public void SetPartCheckState(PartCheckState state)
        {
            if (DataRow.RowState == DataRowState.Unchanged)
            {
                if (state == PartCheckState.None) 
                    this["PCE_CHK"] = DBNull.Value;
                else
                    this["PCE_CHK"] = (int)state;

                DataRow.AcceptChanges();
            }
        }
        /// <summary>
        /// The first call decides the result. An empty MEF_XID gives false; otherwise the metadata
        /// is parsed and the entry with the latest ProcessingDate must have Source exactly "pni"
        /// (case-sensitive). An empty list or any exception gives false. Example: an older "pni"
        /// entry followed by a newer entry from another source gives false.
        /// </summary>
        public Boolean IsPniOrigin()
        {
            if (!_isPni.HasValue)
            {
                if (MEF_XID.IsNullOrDbNull())
                {
                    _isPni = false;
                    return _isPni.Value;
                }
                try
                {
                    _metaData = FabjobMetaData.Deserialize(MEF_XID.ToString());

                    // When several entries share the latest date, OrderByDescending keeps their
                    // original order, so the first of them decides.
                    if (_metaData != null && _metaData.Count > 0)
                        _isPni = _metaData.OrderByDescending(mdInfo => mdInfo.ProcessingDate).First().Source == "pni";
                    else
                        _isPni = false;
                }
                catch
                {
                    _isPni = false;
                }
            }
            return _isPni.Value;
        }

        /// <summary>
        /// True for Calculing and for every status whose number is at or above Nested, so this
        /// depends on the numeric order of DrawingStatus; an unconvertible MEF_STA reads as 0.
        /// </summary>
        public Boolean IsLock()
        {
            var status = MEF_STA.ToInt32(0);
            return status == (int)DrawingStatus.Calculing ||
                   status >= (int)DrawingStatus.Nested;
        }

        /// <summary>
        /// Rebuilt on every read from the current Param flags. WS_NAM_LIST is always present,
        /// CNT_NAM_LIST only with Param.Contract, and the phase and job lists only with
        /// Param.bPhase, so there are between one and four entries.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                var result = new List<LateLoadingInfo>();
                if (Param.Contract)
                    result.Add(new LateLoadingInfo { ColumnName = "CNT_NAM_LIST" });
                if (Param.bPhase)
                {
                    result.Add(new LateLoadingInfo { ColumnName = "FAS_NAM_LIST" });
                    result.Add(new LateLoadingInfo { ColumnName = "JOB_NAM_LIST" });
                }
                result.Add(new LateLoadingInfo { ColumnName = "WS_NAM_LIST" });

                return result;
            }
        }

        /// <summary>
        /// Raises one change notification per entry, using whatever the Param flags are at the time
        /// of the call.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach (var lateLoadingInfo in LateLoadingInfos)
                NotifyPropertyChanged(lateLoadingInfo.ColumnName);
        }

        /// <summary>
        /// The same join as JoinExpression, keyed on this row's MEF_ID.
        /// </summary>
        public string LateLoadingJoinExpression
        {
            get { return JoinExpression; }
        }
    }
}
