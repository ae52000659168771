/*
 * Wraps one task row of a DataTable, exposing its columns as boxed properties whose setters
 * normalise values, and validates the row's dates and name through IDataErrorInfo. LinkRow ties
 * the row to the other rows of its Task_Table. It reads the "id|type|lag" entries of PRED_LIST
 * into TaskPred links, rebuilds the included-resource list from EXCL_RSC, then raises
 * LinksInitialize. The date checks walk Links.Predecessors, so their answers reflect the last
 * LinkRow call rather than the current PRED_LIST text. The TSK_ORD setter keeps order values
 * distinct within one PLP_ID by swapping with the row that already holds the requested value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Plm.Plan.PlanningProject;
using ValvoNia.Base;
using NormeLin.Plm.Production;
using System.ComponentModel;
using ZalneBex.Enums;
using Math = System.Math;

namespace NormeLin.Plm.Plan.Task
{
    public partial class Task_Row : Row, IDataErrorInfo
    {
        /// <summary>
        /// Created by every constructor with this row as owner; filled and pruned by LinkRow and
        /// exposed through Links.
        /// </summary>
        NormeLin.Plm.Plan.Task.TaskLinks links;
        /// <summary>
        /// Only stored and returned by LinksBs; nothing in this class reads it.
        /// </summary>
        object _linksBs;

        #region private fields
        /// <summary>
        /// Emptied when RSC_TYP changes to a different value and rebuilt from EXCL_RSC by
        /// EraseIncludedResources.
        /// </summary>
        private NormeLin.Plm.Plan.Task.IncludedResources inclRsc;
        #endregion
        #region Validate messages
        /// <summary>
        /// These texts are passed through Traduction.TradWord before being returned, so each one is
        /// used as a translation key.
        /// </summary>
        private const string TASK_AFTER_LATE_FINISH = "Incoherence avec date fin";
        private const string TASK_AFTER_LATE_S_FINISH = "Incoherence date fin au plus tard";
        private const string TASK_AFTER_EARLY_S_FINISH = "Incoherence date fin au plus tot";
        private const string TASK_BEFORE_EARLY_START = "Incoherence avec date debut";
        private const string TASK_BEFORE_LATE_START = "Incoherence date debut au plus tard";
        private const string TASK_BEFORE_EARLY_S_START = "Incoherence date debut au plus tot";
        private const string TASK_HORS_PREDECESSEUR = "Incoherence avec un predecesseur";
        #endregion
        /// <summary>
        /// Raised at the end of LinkRow, and only when PRED_LIST held at least one entry.
        /// </summary>
        public event EventHandler LinksInitialize;

        // Names of the row properties, as PropertyChanged raises them (the column names; "Links" for the links).
        public const string IdPropertyName = "TSK_ID";
        public const string NamPropertyName = "TSK_NAM";
        public const string DurationPropertyName = "TSK_DURATION";
        public const string EarlyStartPropertyName = "TSK_EARLY_START";
        public const string LateStartPropertyName = "TSK_LATE_START";
        public const string EarlyFinishPropertyName = "TSK_EARLY_FINISH";
        public const string LateFinishPropertyName = "TSK_LATE_FINISH";
        public const string LinksPropertyName = "Links";

        #region Properties
        public object TSK_ID { get { return this["TSK_ID"]; } }
        public object TSK_NAM { get { return this["TSK_NAM"]; } set { this["TSK_NAM"] = value; } }
        public object PLP_ID { get { return this["PLP_ID"]; } set { this["PLP_ID"] = value; } }
        public object PLP_NAM { get { return this["PLP_NAM"]; } set { this["PLP_NAM"] = value; } }
        /// <summary>
        /// Changing the resource type empties the included-resource list. The boxed values are
        /// compared with Equals, so assigning an equal value keeps it.
        /// </summary>
        public object RSC_TYP { get { return this["RSC_TYP"]; } set { if (!object.Equals(value, this["RSC_TYP"])) { this["RSC_TYP"] = value; inclRsc.Clear(); } } }
        public object COM_ID { get { return this["COM_ID"]; } set { this["COM_ID"] = value; } }
        public object DWG_ID { get { return this["DWG_ID"]; } set { this["DWG_ID"] = value; } }
        public object TSK_DES { get { return this["TSK_DES"]; } set { this["TSK_DES"] = value; } }

        public object TSK_CMT1 { get { return this["TSK_CMT1"]; } set { this["TSK_CMT1"] = value; } }
        public object TSK_CMT2 { get { return this["TSK_CMT2"]; } set { this["TSK_CMT2"] = value; } }
        public object TSK_CMT3 { get { return this["TSK_CMT3"]; } set { this["TSK_CMT3"] = value; } }

        /// <summary>
        /// The value is converted with the fallback argument 0 and rounded to three decimals, e.g.
        /// 2.34567 is stored as 2.346.
        /// </summary>
        public object TSK_DURATION { get { return this["TSK_DURATION"]; } set { this["TSK_DURATION"] = Math.Round(value.ToDouble(0), 3); } }
        public object TSK_SLACK { get { return this["TSK_SLACK"]; } set { this["TSK_SLACK"] = value; } }
        /// <summary>
        /// Equals DateTime.MinValue; the four date setters store DBNull for any value converting to
        /// this date or earlier, so assigning default(DateTime) clears the column.
        /// </summary>
        private static DateTime unsetDate = new DateTime(1, 1, 1);
        public object TSK_EARLY_START { get { return this["TSK_EARLY_START"]; } set { if (value.ToDateTime(true) <= unsetDate) value = DBNull.Value; this["TSK_EARLY_START"] = value; } }
        public object TSK_LATE_START { get { return this["TSK_LATE_START"]; } set { if (value.ToDateTime(true) <= unsetDate) value = DBNull.Value; this["TSK_LATE_START"] = value; } }
        public object TSK_EARLY_FINISH { get { return this["TSK_EARLY_FINISH"]; } set { if (value.ToDateTime(true) <= unsetDate) value = DBNull.Value; this["TSK_EARLY_FINISH"] = value; } }
        public object TSK_LATE_FINISH { get { return this["TSK_LATE_FINISH"]; } set { if (value.ToDateTime(true) <= unsetDate) value = DBNull.Value; this["TSK_LATE_FINISH"] = value; } }
        /// <summary>
        /// Setting null or DBNull does nothing. Otherwise, if another row with the same PLP_ID
        /// already has the requested order, the two rows swap values. Example: this row has 3,
        /// another has 5, and 5 is assigned; the other row goes to -1, this row takes 5, then the
        /// other row takes 3. The temporary -1 keeps the two rows from holding the same value at
        /// any moment.
        /// </summary>
        public object TSK_ORD
        {
            get { return this["TSK_ORD"]; }
            set
            {
                if (!value.IsNullOrDbNull())
                {
                    DataRow dtRowPredecessor = null;
                    Task_Table dt = Table as Task_Table;
                    if (dt != null)
                    {
                        // The filter is built from the raw values and excludes this row by TSK_ID;
                        // only the first match is used.
                        DataRow[] dtRows = dt.SelectDataRows(string.Format("PLP_ID={0} AND TSK_ORD={1} And TSK_ID<>{2}", PLP_ID, value, TSK_ID));
                        if (dtRows.Length != 0)
                            dtRowPredecessor = dtRows[0];
                    }
                    if (dtRowPredecessor != null)
                        dtRowPredecessor[Task_Schema.TSK_ORD.ToString()] = -1;
                    // The old order is read before overwriting it so the displaced row can receive
                    // it.
                    int value2 = this["TSK_ORD"].ToInt32(0);
                    this["TSK_ORD"] = value;
                    if (dtRowPredecessor != null)
                        dtRowPredecessor["TSK_ORD"] = value2;
                }
            }
        }

        public object PRED_LIST { get { return this["PRED_LIST"]; } set { this["PRED_LIST"] = value; } }
        public object EXCL_RSC { get { return this["EXCL_RSC"]; } set { this["EXCL_RSC"] = value; } }

        public object HAS_TASK_ITEM { get { return this["HAS_TASK_ITEM"]; } }

        /// <summary>
        /// Returns 0 when the row has no PLP_MODE column; PlanningProjectMode casts this value.
        /// </summary>
        public object PLP_MODE { get { if (ContainProperty(PlanningProject_Schema.PLP_MODE.ToString())) return this[PlanningProject_Schema.PLP_MODE.ToString()]; return 0; } }
        /// <summary>
        /// Derived from the duration and the capacity, e.g. duration 2 with capacity 3.5 gives 7;
        /// setting 7 stores a duration of 7 / 3.5 = 2. When the capacity evaluates to zero, the
        /// getter returns DBNull and the setter clears the duration.
        /// </summary>
        public object TSK_PDS
        {
            get
            {
                if (PLP_PROD_CAPACITY.ToDouble(0) == 0d)
                    return DBNull.Value;
                return (TSK_DURATION.ToDouble(0) * PLP_PROD_CAPACITY.ToDouble(0));
            }
            set
            {
                if (PLP_PROD_CAPACITY.ToDouble(0) == 0d)
                {
                    TSK_DURATION = DBNull.Value;
                    return;
                }
                TSK_DURATION = value.ToDouble(0) / PLP_PROD_CAPACITY.ToDouble(0);
            }
        }
        /// <summary>
        /// Falls back to 3.5 when the column is absent or its value converts to zero.
        /// </summary>
        public object PLP_PROD_CAPACITY { get { if (ContainProperty(PlanningProject.PlanningProject_Schema.PROD_CAPACITY.ToString()) && this[PlanningProject.PlanningProject_Schema.PROD_CAPACITY.ToString()].ToDouble(0) != 0) return this[nameof(PlanningProject.PlanningProject_Schema.PROD_CAPACITY)]; return 3.5; } }
        /// <summary>
        /// DBNull when the row carries no PLP_LOCK column.
        /// </summary>
        public object PLP_LOCK { get { if (ContainProperty(PlanningProject.PlanningProject_Schema.PLP_LOCK.ToString())) return this[PlanningProject.PlanningProject_Schema.PLP_LOCK.ToString()]; return DBNull.Value; } }
        public NormeLin.Plm.Plan.Task.TaskLinks Links { get { return links; } }
        public object LinksBs { get { return _linksBs; } set { _linksBs = value; } }
        public NormeLin.Plm.Plan.Task.IncludedResources InclRsc { get { return inclRsc; } set { inclRsc = value; } }
        public PlanningProjectMode PlanningProjectMode { get { return (PlanningProjectMode)PLP_MODE; } }
        #endregion
        #region Constructor
        /// <summary>
        /// Every constructor creates the links and the included-resource list bound to this row, so
        /// both are non-null right after construction.
        /// </summary>
        public Task_Row(DataRow dtRow) : base(dtRow) { this.links = new NormeLin.Plm.Plan.Task.TaskLinks(this); inclRsc = new NormeLin.Plm.Plan.Task.IncludedResources(this); }
        public Task_Row(DataTable dt) : base(dt) { this.links = new NormeLin.Plm.Plan.Task.TaskLinks(this); inclRsc = new NormeLin.Plm.Plan.Task.IncludedResources(this); }
        public Task_Row() { this.links = new NormeLin.Plm.Plan.Task.TaskLinks(this); inclRsc = new NormeLin.Plm.Plan.Task.IncludedResources(this); }
        #endregion
        #region Link
        protected virtual void OnLinksInitialize()
        {
            if (LinksInitialize != null)
                LinksInitialize(this, new EventArgs());
        }
        /// <summary>
        /// Needs the row to belong to a Task_Table, else it throws InvalidOperationException. A
        /// link is updated or added for every other row of the table, not only for the listed
        /// predecessors. With PRED_LIST "12|0|30,27|1|0", row 12 gets IsPred true, type 0 and lag
        /// 30, and row 27 gets type 1 and lag 0. Links that already exist for other rows are reset
        /// to IsPred false, type 0 and lag 0.
        /// </summary>
        public void LinkRow()
        {
            Task_Table dt = Table as Task_Table;
            if (dt == null) throw new InvalidOperationException();

            // Removes links whose predecessor row is no longer in the table. The index only
            // advances when nothing was removed, so the element shifted into slot i is still
            // checked.
            for (int i = 0; i < Links.All.Count; )
            {
                if (!dt.Contains(Links.All[i].Predecessor))
                    Links.All.RemoveAt(i);
                else
                    i++;

            }
            // Parsed once and looked up by each row's TSK_ID converted with fallback 0.
            Dictionary<int, Tuple<int, double>> splitList = SplitPredList(); ;

            foreach (Task_Row row in dt)
            {
                if (row != this)
                {
                    TaskPred existingPred = Links.GetByTaskRow(row);
                    if (existingPred != null)//if link already exist update
                    {
                        // verify if task is in pred list
                        if (splitList.ContainsKey(row.TSK_ID.ToInt32(0)))
                        {
                            existingPred.IsPred = true;
                            existingPred.PredType = splitList[row.TSK_ID.ToInt32(0)].Item1;//predType
                            existingPred.Lag = splitList[row.TSK_ID.ToInt32(0)].Item2;//lag
                        }
                        else
                        {
                            existingPred.IsPred = false;
                            existingPred.PredType = 0;
                            existingPred.Lag = 0;
                        }

                    }
                    else
                    {
                        // A new link for a row missing from PRED_LIST keeps TaskPred's own
                        // defaults for IsPred, PredType and Lag.
                        TaskPred pred = new TaskPred();
                        pred.Predecessor = row;
                        if (splitList.ContainsKey(row.TSK_ID.ToInt32(0)))
                        {
                            pred.IsPred = true;
                            pred.PredType = splitList[row.TSK_ID.ToInt32(0)].Item1;//predType
                            pred.Lag = splitList[row.TSK_ID.ToInt32(0)].Item2;//lag
                        }
                        Links.Add(pred);
                    }
                }
            }
            // The included resources are rebuilt on every LinkRow call, discarding any changes
            // made to InclRsc since.
            EraseIncludedResources();
            if (splitList.Count > 0)
                OnLinksInitialize();
        }
        #endregion
        /// <summary>
        /// RSC_TYP is written through the indexer so that the property's list-clearing side effect
        /// is not triggered.
        /// </summary>
        public override void SetDefaultValue()
        {
            TSK_NAM = "";
            PLP_ID = 0;
            COM_ID = 0;
            this["RSC_TYP"] = 0;
            EXCL_RSC = string.Empty;
            PRED_LIST = "";
            this["TSK_ORD"] = ((DataTable)Table.GetTable()).Compute("Max(TSK_ORD)", string.Format("PLP_ID={0}", PLP_ID)).ToInt32(-2) + 1;
            if (ContainProperty(Task_Schema.TSK_ID.ToString())) this["TSK_ID"] = 0;
            if (ContainProperty(Task_Schema.TSK_ORD.ToString())) this["TSK_ORD"] = 0;
        }
        /// <summary>
        /// Both move methods delegate to the owning Task_Table and throw InvalidOperationException
        /// when the row has none.
        /// </summary>
        public void MoveUp()
        {
            Task_Table dt = Table as Task_Table;
            if (dt != null)
            {
                dt.MoveUp(this);
            }
            else throw new InvalidOperationException();
        }
        public void MoveDown()
        {
            Task_Table dt = Table as Task_Table;
            if (dt != null)
            {
                dt.MoveDown(this);
            }
            else throw new InvalidOperationException();
        }

        #region ValidData
        /// <summary>
        /// Returns "" when early start is unset, otherwise the first failing rule. Early start must
        /// not pass either finish date or the late start. For each link marked IsPred, type 0
        /// requires it to lie between the predecessor's early and late finish. Type 1 requires it
        /// to lie between the predecessor's early and late start. Other types and the lag are not
        /// checked.
        /// </summary>
        private string isEarlyStartLimitsOk()
        {
            if (CompareFunctions.NullOrDbNull(TSK_EARLY_START))
                return "";
            DateTime earlyStart = TSK_EARLY_START.ToDateTime(true);
            if ((earlyStart > TSK_LATE_FINISH.ToDateTime(false)) || (earlyStart > TSK_EARLY_FINISH.ToDateTime(false)))
                return Traduction.TradWord(TASK_AFTER_LATE_FINISH);
            if (earlyStart > TSK_LATE_START.ToDateTime(false))
                return Traduction.TradWord(TASK_AFTER_LATE_S_FINISH);
            if (Links.Predecessors.Count > 0)
                foreach (TaskPred it in Links.Predecessors)
                {
                    if (it.IsPred)
                    {
                        int predType = it.PredType;
                        if (predType == 0)
                        {
                            // finish after start
                            if ((it.PredEarlyFinish > earlyStart) || (earlyStart > it.PredLateFinish))
                                return Traduction.TradWord(TASK_HORS_PREDECESSEUR);
                        }
                        else if (predType == 1)
                        {
                            // start after start                        
                            if ((it.PredEarlyStart > earlyStart) || (earlyStart > it.PredLateStart))
                                return Traduction.TradWord(TASK_HORS_PREDECESSEUR);
                        }
                    }
                }
            return "";
        }
        /// <summary>
        /// Same scheme as the early-start check applied to late start: it must not pass late finish
        /// nor precede early start, and must lie inside the predecessor window chosen by PredType.
        /// </summary>
        private string isLateStartLimitsOk()
        {
            if (CompareFunctions.NullOrDbNull(TSK_LATE_START))
                return "";
            DateTime lateStart = TSK_LATE_START.ToDateTime(true);
            if (lateStart > TSK_LATE_FINISH.ToDateTime(false))
                return Traduction.TradWord(TASK_BEFORE_LATE_START);
            if (TSK_EARLY_START.ToDateTime(true) > lateStart)
                return Traduction.TradWord(TASK_BEFORE_EARLY_START);
            if (Links.Predecessors.Count > 0)
                foreach (TaskPred it in Links.Predecessors)
                {
                    if (it.IsPred)
                    {
                        int predType = it.PredType;
                        if (predType == 0)
                        {
                            // finish after start
                            if ((it.PredEarlyFinish > lateStart) || (lateStart > it.PredLateFinish))
                                return Traduction.TradWord(TASK_HORS_PREDECESSEUR);
                        }
                        else if (predType == 1)
                        {
                            // start after start                        
                            if ((it.PredEarlyStart > lateStart) || (lateStart > it.PredLateStart))
                                return Traduction.TradWord(TASK_HORS_PREDECESSEUR);
                        }
                    }
                }
            return "";
        }
        /// <summary>
        /// Early finish must not pass late finish nor precede early start. For type 0 the
        /// predecessor's early finish must be strictly before it, and for type 1 its early start;
        /// equal dates count as an error.
        /// </summary>
        private string isEarlyFinishLimitsOk()
        {
            if (CompareFunctions.NullOrDbNull(TSK_EARLY_FINISH))
                return "";
            DateTime earlyFinish = TSK_EARLY_FINISH.ToDateTime(true);
            if (earlyFinish > TSK_LATE_FINISH.ToDateTime(false))
                return Traduction.TradWord(TASK_AFTER_LATE_S_FINISH);
            if (earlyFinish < TSK_EARLY_START.ToDateTime(true))
                return Traduction.TradWord(TASK_BEFORE_EARLY_START);
            if (Links.Predecessors.Count > 0)
                foreach (TaskPred it in Links.Predecessors)
                {
                    if (it.IsPred)
                    {
                        int predType = it.PredType;
                        if (predType == 0)
                        {
                            // finish after start
                            if (it.PredEarlyFinish >= earlyFinish)
                                return Traduction.TradWord(TASK_AFTER_EARLY_S_FINISH);
                        }
                        else if (predType == 1)
                        {
                            // start after start                        
                            if (it.PredEarlyStart >= earlyFinish)
                                return Traduction.TradWord(TASK_AFTER_EARLY_S_FINISH);
                        }
                    }
                }
            return "";
        }
        /// <summary>
        /// Late finish must not precede either start date or early finish. Predecessor dates are
        /// compared strictly, as in the early-finish check.
        /// </summary>
        private string isLateFinishLimitsOk()
        {
            if (CompareFunctions.NullOrDbNull(TSK_LATE_FINISH))
                return "";
            DateTime lateFinish = TSK_LATE_FINISH.ToDateTime(true);
            if ((lateFinish < TSK_EARLY_START.ToDateTime(true)) || (lateFinish < TSK_LATE_START.ToDateTime(true)))
                return Traduction.TradWord(TASK_BEFORE_LATE_START);
            if (lateFinish < TSK_EARLY_FINISH.ToDateTime(true))
                return Traduction.TradWord(TASK_BEFORE_EARLY_S_START);
            if (Links.Predecessors.Count > 0)
                foreach (TaskPred it in Links.Predecessors)
                {
                    if (it.IsPred)
                    {
                        int predType = it.PredType;
                        if (predType == 0)
                        {
                            // finish after start
                            if (it.PredEarlyFinish >= lateFinish)
                                return Traduction.TradWord(TASK_AFTER_EARLY_S_FINISH);
                        }
                        else if (predType == 1)
                        {
                            // start after start                        
                            if (it.PredEarlyStart >= lateFinish)
                                return Traduction.TradWord(TASK_AFTER_EARLY_S_FINISH);
                        }
                    }
                }
            return "";
        }
        /// <summary>
        /// Returns a message when the trimmed name is empty, or when another row with the same
        /// PLP_ID already uses it; otherwise returns "". The name goes through StringToRowFilter
        /// before being placed inside the quoted filter expression.
        /// </summary>
        private string TSK_NAMIsValid()
        {
            string name = TSK_NAM.ToString().Trim();
            if (name.Length > 0)
            {
                Task_Table dt = (Table as Task_Table);
                if (dt.SelectDataRows(string.Format("TSK_NAM='{0}' AND TSK_ID<>{1} AND PLP_ID={2}", StringFunctions.StringToRowFilter(name), TSK_ID, PLP_ID)).Length != 0)
                {
                    return Traduction.TradWord("Le nom existe d√©ja");
                }
            }
            else
                return Traduction.TradWord("Le nom est vide.");
            return "";
        }
        #endregion
        /// <summary>
        /// split column string
        ///            0|0|30,12|0,27|0|0  
        ///            Task.TSK_ID|type|lag
        /// </summary>
        Dictionary<int, Tuple<int, double>> SplitPredList()
        {
            // PRED_LIST is a comma-separated list of entries "id|type|lag"; missing parts become
            // empty strings, which convert with fallback 0. For example "30|1|2.5,12" yields 30 →
            // (1, 2.5) and 12 → (0, 0), and an empty or blank list yields an empty dictionary.
            Dictionary<int, Tuple<int, double>> splitList = new Dictionary<int, Tuple<int, double>>();
            if (this["PRED_LIST"].ToString().Trim().Length > 0)
            {
                string[] intStr = this["PRED_LIST"].ToString().Trim().Split(',');
                for (int i = 0; i < intStr.Length; i++)
                {
                    string task_id = "";
                    string type = "";
                    string lag = "";
                    string[] item = intStr[i].Split('|');

                    if (item.Length > 0) task_id = item[0];
                    if (item.Length > 1) type = item[1];
                    if (item.Length > 2) lag = item[2];
                    // Dictionary.Add throws ArgumentException if the same task id appears twice in
                    // the list.
                    splitList.Add(task_id.ToInt32(0), new Tuple<int, double>(type.ToInt32(0), lag.ToDouble(0)));
                }
            }
            return splitList;
        }
        /// <summary>
        /// EXCL_RSC is read as a comma-separated list of ids; only values above zero are kept, each
        /// once. For example "4,4,-2,7" gives 4 and 7.
        /// </summary>
        private void EraseIncludedResources()
        {
            string[] intStr = this["EXCL_RSC"].ToString().Trim().Split(',');
            // List-changed events are switched off during the rebuild so listeners are not
            // notified once per cleared or added item; they are switched back on afterwards.
            inclRsc.RaiseListChangedEvents = false;
            inclRsc.Clear();
            for (int i = 0; i < intStr.Length; i++)
            {
                int rscId = intStr[i].ToInt32(-1);
                if (rscId > 0 && !inclRsc.Contains(rscId))
                    inclRsc.Add(rscId);
            }
            inclRsc.RaiseListChangedEvents = true;
        }

        #region IDataErrorInfo Membres
        /// <summary>
        /// Runs all five checks in a fixed order and joins each non-empty message with a trailing
        /// newline; the result is "" when every check passes.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                string error;
                string err = "";
                error = TSK_NAMIsValid();
                if (error.Length > 0) err += error + Environment.NewLine;
                error = isEarlyStartLimitsOk();
                if (error.Length > 0) err += error + Environment.NewLine;
                error = isLateStartLimitsOk();
                if (error.Length > 0) err += error + Environment.NewLine;
                error = isEarlyFinishLimitsOk();
                if (error.Length > 0) err += error + Environment.NewLine;
                error = isLateFinishLimitsOk();
                if (error.Length > 0) err += error + Environment.NewLine;

                return err;
            }
        }

        /// <summary>
        /// Routes each known column to its own check; any other column name yields "", meaning no
        /// error.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == Task_Schema.TSK_EARLY_START.ToString())
                {
                    return isEarlyStartLimitsOk();
                }
                if (columnName == Task_Schema.TSK_LATE_START.ToString())
                {
                    return isLateStartLimitsOk();
                }
                if (columnName == Task_Schema.TSK_EARLY_FINISH.ToString())
                {
                    return isEarlyFinishLimitsOk();
                }
                if (columnName == Task_Schema.TSK_LATE_FINISH.ToString())
                {
                    return isLateFinishLimitsOk();
                }
                if (columnName == Task_Schema.TSK_NAM.ToString())
                {
                    return TSK_NAMIsValid();
                }
                return "";
            }
        }


        #endregion
    }
}
