/*
 * Project_Row presents one project record as typed properties over a data row, reading and writing
 * columns through the inherited indexer. Many getters first test ContainProperty, so a row loaded
 * without an optional column yields DBNull.Value, 0 or null instead of failing, and the matching
 * setters drop the write. SetDefaultValue fills a new row from Param settings, UpdateRow reloads
 * it through Project_Factory, and SetPartCheckState writes the check result without leaving the
 * row modified. SetWeightAndSum supplies the two weights that DelayWeightWarning compares.
 * LateLoadingInfos lists the columns that UpdateLateLoading re-announces through
 * NotifyPropertyChanged once they are filled.
 */
namespace NormeLin.Base.Project
{

    #region Usings
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.ProgressMonitor;
    using ValvoNia.Base.Tools;
    using NormeLin.Base.Feedback;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using Core = ValvoNia;
    #endregion

    [DebuggerDisplay("COM_ID={this.COM_ID}, COM_NAM={this.COM_NAM}")]
    public class Project_Row : Project_Base_Row, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading, IRowForFTScheduling
    {
        /// <summary>
        /// Holds the four profile categories UBOLT, SLEEVE, SPOTFACING and FLANGE as one shared
        /// static array.
        /// </summary>
        public static readonly Profile_Category[] ExcludedCategoryForPartChecking = new[] { Profile_Category.UBOLT, Profile_Category.SLEEVE, Profile_Category.SPOTFACING, Profile_Category.FLANGE };
        #region Properties

        public object COM_ID
        {
            get { return this["COM_ID"]; }
        }
        public object COM_REV
        {
            get { return this["COM_REV"]; }
            set { this["COM_REV"] = value; }
        }
        public object COM_NB_REV
        {
            get { return this["COM_NB_REV"]; }
            set { this["COM_NB_REV"] = value; }
        }
        public object COM_SRC
        {
            get { return this["COM_SRC"]; }
            set { this["COM_SRC"] = value; }
        }
        public object COM_STD
        {
            get { return this["COM_STD"]; }
            set { this["COM_STD"] = value; }
        }
        /// <summary>
        /// Shares the COM_STD column with COM_STD, so a write through either property changes both
        /// views; the getter converts with ToInt32, passing 0.
        /// </summary>
        public int COM_STD_Int
        {
            get { return this["COM_STD"].ToInt32(0); }
            set { this["COM_STD"] = value; }
        }
        public object COM_TYP_ID
        {
            get
            {
                // When the row was loaded without COM_TYP_ID, reads give DBNull.Value and the
                // setter ignores the value without error.
                if (ContainProperty("COM_TYP_ID"))
                    return this["COM_TYP_ID"];
                else
                    return DBNull.Value;
            }
            set
            {
                if (ContainProperty("COM_TYP_ID"))
                    this["COM_TYP_ID"] = value;
            }
        }
        public object COM_TYP
        {
            get { return this["COM_TYP"]; }
            set { this["COM_TYP"] = value; }
        }
        public object COM_MAJO_TYP
        {
            get { return this["COM_MAJO_TYP"]; }
            set { this["COM_MAJO_TYP"] = value; }
        }
        public object COM_PLAN_MGT_LVL
        {
            get { return this["COM_PLAN_MGT_LVL"]; }
            set { this["COM_PLAN_MGT_LVL"] = value; }
        }
        /// <summary>
        /// Declared as object despite its suffix; it reads the same COM_PLAN_MGT_LVL column through
        /// ToInt32 with 0 passed, and writes it unchanged.
        /// </summary>
        public object COM_PLAN_MGT_LVL_Int
        {
            get { return this["COM_PLAN_MGT_LVL"].ToInt32(0); }
            set { this["COM_PLAN_MGT_LVL"] = value; }
        }
        public object COM_COEF_PDS_GALVA
        {
            get { return this["COM_COEF_PDS_GALVA"]; }
            set { this["COM_COEF_PDS_GALVA"] = value; }
        }
        public object COM_TTL_NUM_PATTERN
        {
            get { return this["COM_TTL_NUM_PATTERN"]; }
            set { this["COM_TTL_NUM_PATTERN"] = value; }
        }
        public object COM_CAT_ID
        {
            get { return this["COM_CAT_ID"]; }
            set { this["COM_CAT_ID"] = value; }
        }
        public object COM_CAT_NAM
        {
            get { return this["COM_CAT_NAM"]; }
        }

        //Preparation
        public object COM_DEG_PREP
        {
            get
            {
                // An empty column is reported as Param.DefaultPreparationDegree cast to int, but
                // nothing is stored, so writing DBNull later brings the default back on the next
                // read.
                if (CompareFunctions.NullOrDbNull(this["COM_DEG_PREP"]))
                    return (int)Param.DefaultPreparationDegree;
                else
                    return this["COM_DEG_PREP"];
            }
            set
            {
                this["COM_DEG_PREP"] = value;
            }
        }

        public object COM_CALC_PROD
        {
            get { return this["COM_CALC_PROD"]; }
            set { this["COM_CALC_PROD"] = value; }
        }
        public object SCE_ID
        {
            get { return this["SCE_ID"]; }
            set { this["SCE_ID"] = value; }
        }
        public object COM_PARTIAL_EQUIV
        {
            get { return this["COM_PARTIAL_EQUIV"]; }
            set { this["COM_PARTIAL_EQUIV"] = value; }
        }

        public object COM_DEB
        {
            get { return this["COM_DEB"]; }
            set { this["COM_DEB"] = value; }
        }
        public object COM_DEB_PROD
        {
            get { return this["COM_DEB_PROD"]; }
            set { this["COM_DEB_PROD"] = value; }
        }
        public object COM_FIN_PROD
        {
            get { return this["COM_FIN_PROD"]; }
            set { this["COM_FIN_PROD"] = value; }
        }

        public int[] ProjectSourceList
        {
            // Has three distinct results: null when the row has no COM_CSRC column, an empty array
            // when the value is null or DBNull, otherwise the parsed ids.
            get
            {
                if (ContainProperty("COM_CSRC"))
                {
                    if (!this["COM_CSRC"].IsNullOrDbNull())
                    {
                        // Trim applies only to the whole string. For example " 3, x,0,7 " splits
                        // into "3", " x", "0" and "7 "; int.TryParse accepts the surrounding
                        // spaces, " x" becomes -1, and the v > 0 filter leaves {3, 7}.
                        string[] comCsrc = this["COM_CSRC"].ToStringValue(null).Trim().Split(',');
                        return comCsrc.Select(
                            a =>
                            {
                                int val = -1;
                                if (int.TryParse(a, out val))
                                    return val;
                                else
                                    return -1;
                            }).Where(v => v > 0).ToArray();
                    }
                    return new int[0];
                }
                return null;
            }
            set
            {
                // Writes a comma-joined list, for example {4, 9} becomes "4,9"; a null array
                // stores an empty string, which reads back as an empty array, and any zero or
                // negative id written here is dropped on the next read.
                if (ContainProperty("COM_CSRC"))
                {
                    String s = String.Empty;
                    if (value != null)
                    {
                        int i = 0;
                        foreach (int v in value)
                        {
                            if (i == 0)
                                s = v.ToString();
                            else
                                s += "," + v.ToString();
                            i++;
                        }
                    }
                    this["COM_CSRC"] = s;
                }
            }
        }

        /// <summary>
        /// This and the following count getters return a boxed 0 when the column was not loaded, so
        /// the ToInt32 arithmetic below still works on such rows.
        /// </summary>
        public object NB_PART
        {
            get
            {
                if (ContainProperty("NB_PART"))
                    return this["NB_PART"];
                else
                    return 0;
            }
        }

        public object NB_PART_NESTED
        {
            get
            {
                if (ContainProperty("NB_PART_NESTED"))
                    return this["NB_PART_NESTED"];
                else
                    return 0;
            }
        }

        public object NB_PART_IMBRIQ
        {
            get
            {
                if (ContainProperty("NB_PART_IMBRIQ"))
                    return this["NB_PART_IMBRIQ"];
                else
                    return 0;
            }
        }

        public object NB_SUBASSEMBLY
        {
            get
            {
                if (ContainProperty("NB_SUBASSEMBLY"))
                    return this["NB_SUBASSEMBLY"];
                else
                    return 0;
            }
        }

        public object NB_PART_FABDET
        {
            get
            {
                if (ContainProperty("NB_PART_FABDET"))
                    return this["NB_PART_FABDET"];
                else
                    return 0;
            }
        }

        public object CNT_NAM
        {
            get
            {
                if (ContainProperty("CNT_NAM"))
                    return this["CNT_NAM"];
                else
                    return DBNull.Value;
            }
        }

        public object PCE_MAX_LEN
        {
            get
            {
                if (ContainProperty("PCE_MAX_LEN"))
                    return this["PCE_MAX_LEN"];
                else
                    return DBNull.Value;
            }
        }

        public object PCE_UNI
        {
            get
            {
                if (ContainProperty("PCE_UNI"))
                    return this["PCE_UNI"];
                else
                    return DBNull.Value;
            }
        }

        ///<summary>
        /// COM_PDS_CALCULATED != COM_PDS 
        /// ----------------------------
        /// Valeur du champ COM_PDS recu de l'ordo
        /// 
        /// Lorsque le poids est recu pour un sous ensemble on le recalcul je garde la valeur qui est
        /// recu en brut ici pour le passer au recalcul si on recalcul par la suite
        ///</summary>
        public object COM_PDS_CALCULATED { get; set; } //Ordo_COM_PDS

        public int NB_PART_NON_TRAITE
        {
            get
            {
                // Counts parts neither fabrication-detailed nor subassemblies, for example 10 - 4
                // - 3 = 3; nothing clamps the result, so inconsistent counts give a negative
                // number.
                return NB_PART.ToInt32(0) - NB_PART_FABDET.ToInt32(0) - NB_SUBASSEMBLY.ToInt32(0);
            }
        }

        public int NB_PART_NESTED_NON_IMBRIQ
        {
            get
            {
                // Uses NB_PART_FABDET rather than NB_PART_NESTED as the total, for example 4
                // fabrication-detailed parts with 1 counted in NB_PART_IMBRIQ gives 3.
                return NB_PART_FABDET.ToInt32(0) - NB_PART_IMBRIQ.ToInt32(0);
            }
        }

        public object CAD_NAM
        {
            get { if (ContainProperty("CAD_NAM")) return this["CAD_NAM"]; else return DBNull.Value; }
            set { if (ContainProperty("CAD_NAM")) this["CAD_NAM"] = value; }
        }

        public object ADR_STR
        {
            get { if (ContainProperty("ADR_STR")) return this["ADR_STR"]; else return DBNull.Value; }
            set { if (ContainProperty("ADR_STR")) this["ADR_STR"] = value; }
        }

        public object CPY_NAM
        {
            get { if (ContainProperty("CPY_NAM")) return this["CPY_NAM"]; else return DBNull.Value; }
        }

        public object DWG_NAM_LIST
        {
            get { if (ContainProperty("DWG_NAM_LIST")) return this["DWG_NAM_LIST"]; else return DBNull.Value; }
        }

        ///<summary>
        /// Retourne -1 s'il n'y a pas de problème et le nb de pièce maximale autorisée à partir du dessin
        ///</summary>
        public int MaxQty
        {
            // Returns the constant -1 in every case.
            get { return -1; }
        }

        public string JoinExpression
        {
            // For COM_ID 42 this yields "Com_Id=42"; LateLoadingJoinExpression returns this same
            // string.
            get { return String.Format("Com_Id={0}", COM_ID); }
        }

        public string Name
        {
            get { return this["COM_NAM"].ToString(); }
        }

        #region SOLVEVAN_ProgressMonitorRow

        /// <summary>
        /// Stays null until a caller assigns a dictionary; UpdateProgressMonitor does not create
        /// one.
        /// </summary>
        Dictionary<string, Core.Base.ProgressMonitor.ProgressMonitorData> progressMonitor = null;
        public Dictionary<string, Core.Base.ProgressMonitor.ProgressMonitorData> ProgressMonitor
        {
            get { return progressMonitor; }
            set { progressMonitor = value; }
        }

        public Dictionary<string, bool> Loaded { get; set; }

        public void UpdateProgressMonitor()
        {
            // Changes no data; it only raises the change notification so bound views re-read
            // ProgressMonitor after its dictionary entries were edited in place.
            this.NotifyPropertyChanged("ProgressMonitor");
        }

        #endregion


        public object COM_TYP_NAM
        {
            get
            {
                if (ContainProperty("COM_TYP_NAM"))
                    return this["COM_TYP_NAM"];
                else
                    return DBNull.Value;
            }
            set
            {
                if (ContainProperty("COM_TYP_NAM"))
                    this["COM_TYP_NAM"] = value;
            }
        }

        public bool Locked
        {
            get
            {
                // True for the SUPPORTSTRUCTURE, SITE and DETAIL categories; Convert.ToInt32
                // throws on DBNull, so COM_CAT must hold a value before this is read.
                return (Convert.ToInt32(COM_CAT) == (int)Profile_Category.SUPPORTSTRUCTURE
                    || Convert.ToInt32(COM_CAT) == (int)Profile_Category.SITE
                    || Convert.ToInt32(COM_CAT) == (int)Profile_Category.DETAIL);
            }
        }

        public bool ArcLocked
        {
            get
            {
                // Any positive COM_ARCM counts as locked, so ArcMoved (value 2) always implies
                // ArcLocked; the 0 written by SetDefaultValue leaves both false.
                return this.COM_ARCM.ToInt32(-1) > 0;
            }
        }

        public bool ArcMoved
        {
            get
            {
                return this.COM_ARCM.ToInt32(-1) == 2;
            }
        }

        public object PCE_CHK
        {
            get
            {
                if (ContainProperty("PCE_CHK"))
                    return this["PCE_CHK"];
                else
                    return DBNull.Value;
            }
        }

        public object PCE_ERR_IMP
        {
            get
            {
                if (ContainProperty("PCE_ERR_IMP"))
                    return this["PCE_ERR_IMP"];
                else
                    return DBNull.Value;
            }
        }

        public object BOOKED
        {
            get
            {
                if (ContainProperty("BOOKED"))
                    return this["BOOKED"];
                else
                    return DBNull.Value;
            }
        }

        /// <summary>
        /// A plain flag held on the object, not in the data row, starting at false.
        /// </summary>
        public bool ForbiddenDefaultPlanCreation { get; set; } = false;

        /// <summary>
        /// Held only in memory; it is set by SetWeightAndSum and read by DelayWeightWarning.
        /// </summary>
        double ProvisionnalWeightSum { get; set; } = 0;

        public string DelayWeightWarning
        {
            get
            {
                // Returns a resource key, not display text, when the project weight is below the
                // provisional sum, for example PART_PDS 100 against a sum of 120; equal values
                // give an empty string.
                if (PART_PDS < ProvisionnalWeightSum)
                    return "Planning.Calc.WEIGHT.SumOverProjectWeight.Warning";
                return String.Empty;
            }
        }

        #region IRowForFTScheduling

        public object WEIGHT { get; set; }
        public object WEIGHT_PRD { get; set; }
        public object AVGPARTWGT { get; set; }
        public object AREA { get; set; }
        public object NUMBEROFPARTS { get; set; }
        public object NUMBEROFDRILLINGS { get; set; }
        public object SCHEDULING_PERIOD
        {
            get
            {
                // Both bounds must be non-null; DBNull is not null, so a DBNull bound passes this
                // test and goes through ToInt32 with 0.
                if (this.SCHEDULING_PERIOD_MAX_YEARWEEK != null && this.SCHEDULING_PERIOD_MIN_YEARWEEK != null)
                {
                    int minYearWeek = this.SCHEDULING_PERIOD_MIN_YEARWEEK.ToInt32(0);
                    // The stored value packs year and week as year * 100 + week, so a value ending
                    // in 07 yields week 7 and the leading digits yield the year.
                    var minWk = minYearWeek % 100;
                    var minYear = minYearWeek / 100;
                    int maxYearWeek = this.SCHEDULING_PERIOD_MAX_YEARWEEK.ToInt32(0);
                    var maxWk = maxYearWeek % 100;
                    var maxYear = maxYearWeek / 100;
                    return FeedbackHelper.GetWeekPeriodLabel(WeekNumber.GetWeekNumber(minYear, minWk), WeekNumber.GetWeekNumber(maxYear, maxWk));
                }
                else
                    return null;
            }
        }
        public object SCHEDULING_PERIOD_MAX_YEARWEEK { get; set; }
        public object SCHEDULING_PERIOD_MIN_YEARWEEK { get; set; }
        public object NUMBEROFMARKINGS { get; set; }
        public object NUMBEROFCUTTINGS { get; set; }
        public object NUMBEROFCOPINGS { get; set; }
        public object NUMBEROFSCRIBINGS { get; set; }
        public object NUMBEROFBENDINGS { get; set; }
        public object NUMBEROFCHAMFERS { get; set; }
        public object BOO_PRODUCT { get; set; }

        #endregion
        #endregion


        #region ctors

        /// <summary>
        /// Both constructors defer entirely to the base row, which owns the underlying DataRow or
        /// builds one from the table.
        /// </summary>
        public Project_Row(DataRow dtRow) : base(dtRow) { }

        public Project_Row(DataTable dt) : base(dt) { }

        #endregion

        #region methods

        public override void SetDefaultValue()
        {
            // COM_ARCM 0 makes ArcLocked and ArcMoved false for a new project.
            this["COM_PCE_COUNT"] = -1;
            this["COM_ARCM"] = 0;

            // COM_DWG_STAT must be set first, because the status name below is derived from the
            // value just written.
            if (Param.DrawingStatus)
                this["COM_DWG_STAT"] = Param.DefDrawingStatus;
            else
                this["COM_DWG_STAT"] = (int)DrawingStatus.ToBeAccepted;
            // The name is written only when the row carries that column, matching the
            // ContainProperty guards used elsewhere.
            if (ContainProperty("COM_DWG_STAT_NAM"))
                this["COM_DWG_STAT_NAM"] = ((DrawingStatus)this["COM_DWG_STAT"].ToInt32(0)).GetDescription();

            this["COM_PDS_CRE"] = 0;
            this["COM_PDS"] = 0;
            // The phase flag, both equivalence flags and the partial equivalence flag each become
            // 1 or 0 from the matching Param switch.
            if (Param.bPhase)
                this["COM_FON"] = 1;
            else
                this["COM_FON"] = 0;
            this["COM_DAT"] = DateTime.Now;
            //On récupère les paramétrage pour les valeurs par défaut de "Equiv Nuance" et "Equiv profil"
            if (Param.EquivNuanceDefault)
                this["COM_EQUIV_NUAN"] = 1;
            else
                this["COM_EQUIV_NUAN"] = 0;
            if (Param.EquivProfileDefault)
                this["COM_EQUIV_ART"] = 1;
            else
                this["COM_EQUIV_ART"] = 0;

            if (Param.EquivPartialDefault)
                this["COM_PARTIAL_EQUIV"] = 1;
            else
                this["COM_PARTIAL_EQUIV"] = 0;
            this["COM_EQUIV_POSS"] = 0;

            this["COM_TAI_RAT_EXC"] = 0;
            this["COM_PRIORITE"] = Param.MefDefaultPriority;
            this["COM_MAT_RAT_EXC"] = 0;
            this["COM_QUA_RAT_EXC"] = 0;
            this["COM_PRO_RAT_EXC"] = 0;
            // Nuance, treatment and finish ids are written only when the parameter is positive;
            // otherwise the column keeps whatever the row already holds.
            if (Param.DefNuance > 0)
                this["NUA_ID"] = Param.DefNuance;
            if (Param.DefTrt > 0)
                this["TRT_ID"] = Param.DefTrt;
            if (Param.DefFinition > 0)
                this["FNT_ID"] = Param.DefFinition;

            // COM_PDS is set again here through its property after the indexer write above; both
            // store 0.
            this.COM_PDS = 0;

            COM_COEF_PDS_GALVA = 1;
            COM_MAJO_TYP = (int)Profile_Major_Type.PERFO;

            // Without blueprint management the transmittal pattern is stored as DBNull rather than
            // copied from the parameter.
            if (Param.BlueprintManagement)
                COM_TTL_NUM_PATTERN = Core.Base.Param.TransmittalNumberPattern;
            else
                COM_TTL_NUM_PATTERN = DBNull.Value;
            COM_PLAN_MGT_LVL = 0;
            COM_PROJ_PROD_TYP = default(Core.Base.Enums.PlanProjectType);
        }

        /// <summary>
        /// Determine si la ligne a été modifée depuis sa création en mémoire
        /// </summary>
        /// <returns>Renvois True si elle à été modifié</returns>
        public bool IsUpToDate()
        {
            // Passes COM_ID and a one-element array holding PROPERTY_COM_NB_CHECKED to the
            // inherited overload, which performs the comparison.
            return IsUpToDate("COM_ID", new string[]
            {
                Project_Base_Row.PROPERTY_COM_NB_CHECKED
            });
        }

        public void UpdateRow()
        {
            // The parameterless form always reloads in non-view mode.
            UpdateRow(false);
        }

        public void UpdateRow(bool ViewMode)
        {
            // Convert.ToInt32 throws when COM_ID is DBNull, so the row must already have an id
            // before it can be refreshed.
            Int32 _com_id = Convert.ToInt32(this.COM_ID);
            // ViewMode only changes the third argument of GetDataRowByComId; the row is then
            // merged back through UpdateWithDataRow.
            DataRow updatedRow = (!ViewMode) ? Project_Factory.GetDataRowByComId(_com_id, false, false) : Project_Factory.GetDataRowByComId(_com_id, false, true);
            this.UpdateWithDataRow(updatedRow, true, null);
        }

        public void SetPartCheckState(PartCheckState state)
        {
            // Writes only when the row has no pending edits, because AcceptChanges would commit
            // those edits too; a row that is already modified keeps its old PCE_CHK.
            if (this.DataRow.RowState == DataRowState.Unchanged)
            {
                // NotRunned is stored as DBNull, so it reads back the same as a row that was never
                // checked.
                if (state != PartCheckState.NotRunned)
                    this["PCE_CHK"] = (int)state;
                else
                    this["PCE_CHK"] = DBNull.Value;
                // Accepting changes keeps this display-only update from marking the row modified
                // and being saved.
                this.DataRow.AcceptChanges();
            }
        }

        public void SetWeightAndSum(Dictionary<int, ProjectInfos> dicProjectInfos)
        {
            // The dictionary must contain this project's COM_ID; a missing key throws
            // KeyNotFoundException before either value is assigned.
            PART_PDS = dicProjectInfos[this.COM_ID.ToInt32(0)].Weight;
            ProvisionnalWeightSum = dicProjectInfos[this.COM_ID.ToInt32(0)].ProvisionnalWeightSum;
        }

        #region SOLVEVAN_LateLoading Member

        public virtual List<LateLoadingInfo> LateLoadingInfos
        {
            // Builds a new list on every read; as defined here it names fifteen columns, and
            // UpdateLateLoading walks it to raise notifications.
            get
            {
                return new List<LateLoadingInfo>
                {
                    new LateLoadingInfo { ColumnName= Core.Base.Param.PROPERTY_PROJECT_NAME_NAME },
                    new LateLoadingInfo { ColumnName= Core.Base.Param.PROPERTY_CLIENT_NAME },
                    new LateLoadingInfo { ColumnName= Core.Base.Param.PROPERTY_COUNTRY_NAME },
                    new LateLoadingInfo { ColumnName= "CNT_CODE" },
                    new LateLoadingInfo { ColumnName= "COM_SRC_NAM" },
                    new LateLoadingInfo { ColumnName= "COM_STD_NAM" },

                    new LateLoadingInfo { ColumnName= "COM_MAT_NAM" },
                    new LateLoadingInfo { ColumnName= "COM_MAT_CODE" },
                    new LateLoadingInfo { ColumnName= "COM_QUA_NAM" },
                    new LateLoadingInfo { ColumnName= "COM_QUA_CODE" },
                    new LateLoadingInfo { ColumnName= "COM_PRO_NAM" },

                    new LateLoadingInfo { ColumnName= PROPERTY_END_DAT },
                    new LateLoadingInfo { ColumnName= PROPERTY_PART_PDS },
                    new LateLoadingInfo { ColumnName= PROPERTY_PROJECT_WEIGHT_TABLE },
                    new LateLoadingInfo { ColumnName= "COM_DWG_STAT_NAM" },
                };
            }
        }

        public virtual void UpdateLateLoading()
        {
            // Reads LateLoadingInfos through the virtual property, so a derived row that overrides
            // the list also changes which notifications are raised here.
            foreach (LateLoadingInfo lateLoadingInfo in LateLoadingInfos)
            {
                this.NotifyPropertyChanged(lateLoadingInfo.ColumnName);
            }
        }

        public virtual string LateLoadingJoinExpression
        {
            // Late loading joins on the same "Com_Id=" expression as JoinExpression.
            get { return this.JoinExpression; }
        }

        #endregion

        #region IRowForFTScheduling

        /// <summary>
        /// These read-only accessors expose the base row's entity id, project name and end date
        /// columns under the names the scheduling interface uses.
        /// </summary>
        public object ID => this[PROPERTY_ENT_ID];

        public object NAM => this[PROPERTY_PROJECT_NAME_NAME];

        public object END_DAT => this[PROPERTY_END_DAT];

        public object Scheduling_ID
        {
            get { return this[PROPERTY_PROJECT_SCHEDULING_ID]; }
            set
            {
                // The != between object operands compares references, so a value is skipped only
                // when it is the very object already stored; an equal but separately boxed value
                // is still written.
                if (value != this[PROPERTY_PROJECT_SCHEDULING_ID])
                    this[PROPERTY_PROJECT_SCHEDULING_ID] = value;
            }
        }

        /// <summary>
        /// Reads the column named by PROPERTY_COM_KPI_NO_KPI, a different column from the one
        /// behind the COM_CALC_PROD property.
        /// </summary>
        public object ComCalcProd => this[PROPERTY_COM_KPI_NO_KPI];

        #endregion
        #endregion
    }
}
