/*
 * Wraps one data row from a shipment detail view and exposes its columns as loosely typed
 * properties, mostly read-only, while also keeping a few values only in memory. Which id columns
 * are filled (part, bar, processing) decides whether the row counts as an assembly, and that
 * choice picks the column behind the shipped quantity, remaining quantity, id, name and filter
 * members. QTY_LFT combines the available quantity, an allowance percentage and an allowance type
 * read from COM_MAJO_TYP, then subtracts the shipped total; IsAvailable and IncreasedProductQty
 * build on it. Optional columns are checked with ContainProperty before reading, other columns are
 * indexed directly, and the in-memory values raise NotifyPropertyChanged so bound views refresh.
 */
using ValvoNia.Base.ProgressMonitor;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using NormeLin.Plm.Ship.Commons;
using ValvoNia.Base.Data;
using NormeLin.Base;
using NormeLin.Base.Enums;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    /// <summary>
    /// Wraps one shipment detail row that describes either an assembly or a part, and works out how
    /// much of it is still left to ship.
    /// </summary>
    [DebuggerDisplay("{this.GetDisplayedName()}")]
    public class ShipmentComponentView_Row : Row, IWeightCheckable, IAssPriCheckable, IComponentKind, IDetRow, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow
    {
        #region core
        #region construction/destruction
        /// <summary>
        /// Wraps an existing data row; every property below reads or writes that row through the
        /// base indexer.
        /// </summary>
        public ShipmentComponentView_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Hands the table to the base Row, which decides which row of it this object reads and
        /// writes.
        /// </summary>
        public ShipmentComponentView_Row(DataTable dt)
            : base(dt)
        {
        }
        #endregion //construction/destruction
        #endregion //core

        #region properties
        public object BOO_PRODUCT
        {
            get
            {
                return this["BOO_PRODUCT"];
            }
        }

        public object CLI_ID
        {
            get
            {
                return this["CLI_ID"];
            }
        }

        public object COM_ID
        {
            get
            {
                return this["COM_ID"];
            }
        }

        public object COM_NAM
        {
            get
            {
                return this["COM_NAM"];
            }
        }

        public object COM_MAJO_TYP
        {
            get
            {
                // An absent column gives DBNull, the same as an empty value, so
                // ProjectProductsMajorationType falls back to Mixed and IncreasedProductQty
                // returns 0 either way.
                if (this.ContainProperty("COM_MAJO_TYP"))
                    return this["COM_MAJO_TYP"];
                else
                    return DBNull.Value;
            }
        }

        public object DWG_ID
        {
            get
            {
                return this["DWG_ID"];
            }
        }

        public object DWG_NAM
        {
            get
            {
                return this["DWG_NAM"];
            }
        }

        public object DWG_LIV
        {
            get
            {
                return this["DWG_LIV"];
            }
        }

        public object ASS_ID
        {
            get
            {
                return this["ASS_ID"];
            }
        }

        public object ASS_NAM
        {
            get
            {
                return this["ASS_NAM"];
            }
        }

        public object ASS_LIV
        {
            get
            {
                return this["ASS_LIV"];
            }
        }

        public object ASS_PRI
        {
            get
            {
                return this["ASS_PRI"];
            }
        }

        public object ASS_FIN
        {
            get
            {
                return this["ASS_FIN"];
            }
        }

        /// <summary>
        /// Reads the ASS_MASTER_OR_FINISHED column even though the property name carries an extra
        /// suffix.
        /// </summary>
        public object ASS_MASTER_OR_FINISHED_D
        {
            get
            {
                return this["ASS_MASTER_OR_FINISHED"];
            }
        }

        public object PCE_ID
        {
            get
            {
                return this["PCE_ID"];
            }
        }

        public object PCE_NAM
        {
            get
            {
                return this["PCE_NAM"];
            }
        }

        public object QTY
        {
            get
            {
                return this["QTY"];
            }
        }

        public object QTY_DISPO
        {
            get
            {
                return this["QTY_DISPO"];
            }
        }

        public object PCE_MAJO
        {
            // An absent column gives 0, which QTY_LFT treats as no allowance and skips to the next
            // percentage.
            get
            {
                if (this.ContainProperty("PCE_MAJO"))
                    return this["PCE_MAJO"];
                else
                    return 0;
            }
        }

        public object PRD_MAJO
        {
            get
            {
                if (this.ContainProperty("PRD_MAJO"))
                    return this["PRD_MAJO"];
                else
                    return 0;
            }
        }

        public object FAM_MAJO
        {
            get
            {
                if (this.ContainProperty("FAM_MAJO"))
                    return this["FAM_MAJO"];
                else
                    return 0;
            }
        }

        /// <summary>
        /// Quantity still to ship: QTY_DISPO raised by the first positive percentage among
        /// PCE_MAJO, PRD_MAJO and FAM_MAJO, minus what was already shipped.
        /// </summary>
        public object QTY_LFT
        {
            get
            {
                // Stays 0 unless one of the three percentages is positive, and then QTY_DISPO is
                // returned unchanged apart from the shipped subtraction.
                double majo = 0;
                // A missing or unconvertible QTY_DISPO counts as 0, so the result can go negative
                // once shipments are subtracted.
                int qtyWithMajo = QTY_DISPO.ToInt32(0);
                // The part percentage wins over the product one, which wins over the family one;
                // zero or negative values fall through to the next.
                if (PCE_MAJO.ToDouble(0) > 0)
                    majo = PCE_MAJO.ToDouble(0);
                else if (PRD_MAJO.ToDouble(0) > 0)
                    majo = PRD_MAJO.ToDouble(0);
                else if (FAM_MAJO.ToDouble(0) > 0)
                    majo = FAM_MAJO.ToDouble(0);

                // With an allowance, the type from ProjectProductsMajorationType picks between
                // rounding the percentage result and adding the percentage as a plain count.
                if (majo > 0)
                {
                    // The percentage is worked out in double so the fraction survives until the
                    // chosen rounding step.
                    double qtyWithMajoDouble = qtyWithMajo;
                    // Example: 40 available with a 5 percent allowance gives 40 * 105 / 100 =
                    // 42.0.
                    qtyWithMajoDouble = qtyWithMajoDouble * (100 + majo) / 100;

                    // AllSuccessiveTypes always rounds up, so 40 with 2 percent (40.8) becomes 41.
                    if (ProjectProductsMajorationType == ProjectProductsMajorationType.AllSuccessiveTypes)
                        qtyWithMajo = (int)System.Math.Ceiling(qtyWithMajoDouble);
                    else if (ProjectProductsMajorationType == ProjectProductsMajorationType.AllSuccessiveTypesRounded)
                        qtyWithMajo = (int)ValvoNia.Base.Tools.Math.Round(qtyWithMajoDouble, false);
                    else if (QTY.ToInt32(0) < 100)
                        qtyWithMajo = qtyWithMajo + majo.ToInt32(0);
                    else
                        qtyWithMajo = (int)ValvoNia.Base.Tools.Math.Round(qtyWithMajoDouble, false);
                }

                //cumul des qte deja sorties
                int qtySorti = 0;
                // Assemblies subtract the assembly shipped total and everything else the part
                // shipped total, matching SHP_DET_QTY.
                if (IsAssembly())
                    qtySorti = SHP_DET_ASS_QTY.ToInt32(0);
                else
                    qtySorti = SHP_DET_PCE_QTY.ToInt32(0);
                // Example: 42 after the allowance with 10 already shipped returns 32; shipped
                // totals above the allowed quantity give a negative result.
                return qtyWithMajo - qtySorti;
            }
        }

        /// <summary>
        /// -1 means no ratio has been set yet.
        /// </summary>
        private double _AssemblyQtyRatio = -1;
        /// <summary>
        /// Plain in-memory value with no validation; callers test for the -1 default themselves.
        /// </summary>
        public double AssemblyQtyRatio
        {
            get
            {
                return _AssemblyQtyRatio;
            }
            set
            {
                _AssemblyQtyRatio = value;
            }
        }

        /// <summary>
        /// Stored in ASS_PRI for assemblies and ASS_ZIP for parts, so writing here overwrites those
        /// columns.
        /// </summary>
        public object SHP_DET_QTY_LFT
        {
            // Bar and processing rows are not assemblies under IsAssembly, so they also read and
            // write ASS_ZIP here.
            get
            {
                if (IsAssembly()) //assemblage
                    return this["ASS_PRI"];
                else    //piece
                    return this["ASS_ZIP"];
            }
            set
            {
                if (IsAssembly()) //assemblage
                    this["ASS_PRI"] = value;
                else    //piece
                    this["ASS_ZIP"] = value;
            }
        }

        public object SHP_DET_QTY
        {
            // Reads the same column that QTY_LFT subtracts, so writing through the setter lowers
            // QTY_LFT by the same amount.
            get
            {
                if (IsAssembly()) //assemblage
                    return this["SHP_DET_ASS_QTY"];
                else    //piece
                    return this["SHP_DET_PCE_QTY"];
            }
            set
            {
                // Assignment goes through the base indexer, which receives the new value exactly
                // as passed here.
                if (IsAssembly()) //assemblage
                    this["SHP_DET_ASS_QTY"] = value;
                else    //piece
                    this["SHP_DET_PCE_QTY"] = value;
            }
        }

        public object SHP_ID
        {
            get
            {
                return this["SHP_ID"];
            }
            set
            {
                this["SHP_ID"] = value;
            }
        }

        public object SHP_DET_ID
        {
            get
            {
                return this["SHP_DET_ID"];
            }
            set
            {
                this["SHP_DET_ID"] = value;
            }
        }

        public object SHP_DET_ASS_QTY
        {
            get
            {
                return this["SHP_DET_ASS_QTY"];
            }
            set
            {
                this["SHP_DET_ASS_QTY"] = value;
            }
        }

        public object SHP_DET_PCE_QTY
        {
            get
            {
                return this["SHP_DET_PCE_QTY"];
            }
            set
            {
                this["SHP_DET_PCE_QTY"] = value;
            }
        }

        public object PRF_NAM
        {
            get
            {
                return this["PRF_NAM"];
            }
        }

        public object PDS
        {
            get
            {
                return this["PDS"];
            }
        }

        public object PDS_BRUT
        {
            get
            {
                return this["PDS_BRUT"];
            }
        }

        /// <summary>
        /// The dimension properties LENGTH, WIDTH and DEPTH map to the ASS_LNG, ASS_WIDTH and
        /// ASS_DEPTH columns.
        /// </summary>
        public object LENGTH
        {
            get
            {
                return this["ASS_LNG"];
            }
        }

        public object WIDTH
        {
            get
            {
                return this["ASS_WIDTH"];
            }
        }

        public object DEPTH
        {
            get
            {
                return this["ASS_DEPTH"];
            }
        }

        /// <summary>
        /// Maps to ASS_DESCRIPTION, just as REVISION below maps to ASS_REV.
        /// </summary>
        public object DESCRIPTION
        {
            get
            {
                return this["ASS_DESCRIPTION"];
            }
        }

        public object COMMENTAIRE
        {
            get
            {
                return this["COMMENTAIRE"];
            }
        }

        public object SURFACE
        {
            get
            {
                return this["SURFACE"];
            }
        }

        public object JOB_ID
        {
            get
            {
                return this["JOB_ID"];
            }
        }

        public object JOB_NAM
        {
            get
            {
                return this["JOB_NAM"];
            }
        }

        public object FAS_ID
        {
            get
            {
                return this["FAS_ID"];
            }
        }

        public object FAS_NAM
        {
            get
            {
                return this["FAS_NAM"];
            }
        }

        public object REVISION
        {
            get
            {
                return this["ASS_REV"];
            }
        }

        public object DET_ID
        {
            // A bar-only row is not an assembly, so it returns PCE_ID, which is empty for such a
            // row.
            get
            {
                if (IsAssembly()) //assemblage
                    return ASS_ID;
                else    //piece
                    return PCE_ID;
            }
        }

        public object DET_NAM
        {
            // Follows the same assembly test as DET_ID, so the id and the name always come from
            // the same kind.
            get
            {
                if (IsAssembly()) //assemblage
                    return ASS_NAM;
                else    //piece
                    return PCE_NAM;
            }
        }

        public object MEF_ID
        {
            get
            {
                return this["MEF_ID"];
            }
        }

        public object MEF_NAM
        {
            get
            {
                return this["MEF_NAM"];
            }
        }

        public object LMF_ID
        {
            get
            {
                return this["LMF_ID"];
            }
        }

        public object SFP_ID
        {
            get
            {
                return this["SFP_ID"];
            }
        }

        public object WS_ID
        {
            get
            {
                return this["WS_ID"];
            }
        }

        public object WS_LIB
        {
            get
            {
                return this["WS_LIB"];
            }
        }

        public object PCS_ID
        {
            get
            {
                return this["PCS_ID"];
            }
        }

        /// <summary>
        /// Held only in memory and never written to the data row.
        /// </summary>
        bool _input_done = false;
        /// <summary>
        /// Exposed as a CheckState so a grid check box column can bind to it directly.
        /// </summary>
        public CheckState INPUT_DONE
        {
            get
            {
                if (!_input_done)
                    return CheckState.Unchecked;
                else
                    return CheckState.Checked;
            }
            set
            {
                // Any state other than Checked, Indeterminate included, is stored as false.
                if (value == CheckState.Checked)
                    _input_done = true;
                else
                    _input_done = false;
                // Raised on every assignment, even when the value is unchanged.
                this.NotifyPropertyChanged("INPUT_DONE");
            }
        }

        /// <summary>
        /// Returns 0 both when the column is absent and when it holds DBNull.
        /// </summary>
        public object WS_INPUT_DONE
        {
            get
            {
                if (this.ContainProperty("WS_INPUT_DONE"))
                    if (this["WS_INPUT_DONE"] != System.DBNull.Value)
                        return this["WS_INPUT_DONE"];
                return 0;
            }
        }

        public object BAR_ID
        {
            get
            {
                return this["BAR_ID"];
            }
        }

        public object BAR_IDT
        {
            get
            {
                return this["BAR_IDT"];
            }
        }

        public object NES_BON
        {
            get { return this["NES_BON"]; }
        }

        public object NST_DATE_LIV
        {
            get
            {
                return this["NST_DATE_LIV"];
            }
        }

        private int _QTY_SELECTED = 0;
        /// <summary>
        /// Held only in memory, like INPUT_DONE, but unlike it raises the change event only when
        /// the value actually differs.
        /// </summary>
        public int QTY_SELECTED
        {
            get { return _QTY_SELECTED; }
            set
            {
                if (_QTY_SELECTED != value)
                {
                    _QTY_SELECTED = value;
                    this.NotifyPropertyChanged("QTY_SELECTED");
                }
            }
        }

        public object MAT_NAM {
            get
            {
                return this["MAT_NAM"];
            }
        }

        public object TRT_NOM
        {
            get
            {
                return this["TRT_NOM"];
            }
        }

        public object PNT_NOM
        {
            get
            {
                return this["PNT_NOM"];
            }
        }

        public object REAL_PCE_NAM
        {
            get
            {
                return this["REAL_PCE_NAM"];
            }
        }

        /// <summary>
        /// Mixed is used when the row carries no COM_MAJO_TYP value or column.
        /// </summary>
        public ProjectProductsMajorationType ProjectProductsMajorationType
        {
            get
            {
                // The stored value is converted with ToEnumType and then cast, so it must map onto
                // a member of the enum.
                if (COM_MAJO_TYP != DBNull.Value)
                    return (ProjectProductsMajorationType)COM_MAJO_TYP.ToEnumType<ProjectProductsMajorationType>();
                else
                    return ProjectProductsMajorationType.Mixed;
            }
        }

        /// <summary>
        /// 0 when no allowance type is set, otherwise the same value as QTY_LFT.
        /// </summary>
        public int IncreasedProductQty
        {
            get
            {
                if (COM_MAJO_TYP == DBNull.Value)
                    return 0;
                else
                    return QTY_LFT.ToInt32(0);
            }
        }
        #endregion //properties

        #region methods
        /// <summary>
        /// A row counts as an assembly only when it has no part, no bar and no processing id.
        /// </summary>
        public bool IsAssembly()
        {
            // Rows that have any of these three ids fall to the part columns in every assembly or
            // part switch of this class.
            return (CompareFunctions.NullOrDbNull(PCE_ID) && CompareFunctions.NullOrDbNull(BAR_ID) && CompareFunctions.NullOrDbNull(PCS_ID));
        }

        /// <summary>
        /// A processing row with a part id is a part processing, not a part.
        /// </summary>
        public bool IsPart()
        {
            // Rows with only a bar id are neither assemblies nor parts.
            return (!CompareFunctions.NullOrDbNull(PCE_ID) && CompareFunctions.NullOrDbNull(PCS_ID));

        }

        public bool IsPartProcessing()
        {
            // This and IsBarProcessing are not exclusive: a processing row holding both a part and
            // a bar id satisfies both.
            return (!CompareFunctions.NullOrDbNull(PCS_ID) && !CompareFunctions.NullOrDbNull(PCE_ID));
        }

        public bool IsBarProcessing()
        {
            return (!CompareFunctions.NullOrDbNull(PCS_ID) && !CompareFunctions.NullOrDbNull(BAR_ID));
        }

        public bool IsPartForSite()
        {
            // Independent of IsPart, so a part row that also carries LMF_ID and WS_ID is both a
            // part and a part for site.
            return (!CompareFunctions.NullOrDbNull(PCE_ID) && !CompareFunctions.NullOrDbNull(LMF_ID) && !CompareFunctions.NullOrDbNull(WS_ID));
        }

        public bool IsPackage()
        {
            // Rows of this view are never packages, whatever their columns hold.
            return false;
        }

        public bool IsFreeProduct()
        {
            // Tested only against SFP_ID, so a free product can also be an assembly or a part.
            return (!CompareFunctions.NullOrDbNull(SFP_ID));
        }

        public bool IsWeightNull()
        {
            // A missing or unconvertible weight counts as 0, so it reports a null weight too.
            return (this.PDS.ToDouble(0) == 0);
        }

        public bool HasAssPri()
        {
            // For assemblies ASS_PRI also backs SHP_DET_QTY_LFT, so writing that property changes
            // this result.
            return !CompareFunctions.NullOrDbNull(this.ASS_PRI);
        }

        public bool IsProduct()
        {
            // A product is always a part whose BOO_PRODUCT flag is set; a missing flag means
            // false.
            return this.IsPart() && this.BOO_PRODUCT.ToBoolean(false);
        }

        /// <summary>
        /// Names are joined with no separator and trailing spaces trimmed; null or empty names add
        /// nothing.
        /// </summary>
        public string GetDisplayedName()
        {
            // Each part starts empty, so a null, DBNull or blank column contributes nothing to the
            // joined name.
            string name = "";
            string grpName = "";
            string assName = "";
            if (!CompareFunctions.NullOrDbNull(this.COM_NAM)) if (this.COM_NAM.ToString() != string.Empty) name = this.COM_NAM.ToString().TrimEnd();
            if (!CompareFunctions.NullOrDbNull(this.DWG_NAM)) if (this.DWG_NAM.ToString() != string.Empty) grpName = this.DWG_NAM.ToString().TrimEnd();
            if (!CompareFunctions.NullOrDbNull(this.ASS_NAM)) if (this.ASS_NAM.ToString() != string.Empty) assName = this.ASS_NAM.ToString().TrimEnd();


            // Example: COM_NAM "C1 ", DWG_NAM "D2", ASS_NAM "A3" give "C1D2A3"; a part row named
            // "P4" gives "C1D2A3P4".
            if (this.IsAssembly())
                return string.Format("{0}{1}{2}", name, grpName, assName);
            else
                return string.Format("{0}{1}{2}{3}", name, grpName, assName, System.Convert.ToString(this.PCE_NAM).TrimEnd());
        }

        /// <summary>
        /// A row is available when something is left to ship and nothing has been shipped under the
        /// other kind's quantity column.
        /// </summary>
        public bool IsAvailable()
        {
            // Example: an assembly with QTY_LFT 5 and nothing in SHP_DET_PCE_QTY is available; the
            // same row with 2 shipped as parts is not.
            if (this.IsAssembly()) //assemblage
                return (this.QTY_LFT.ToInt32(0) > 0 && this.SHP_DET_PCE_QTY.ToInt32(0) == 0);
            else    //piece
                return (this.QTY_LFT.ToInt32(0) > 0 && this.SHP_DET_ASS_QTY.ToInt32(0) == 0);
        }

        /// <summary>
        /// INPUT_DONE is the only editable property.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // The comparison is case-sensitive, so "input_done" is read-only.
            return PropertyName != "INPUT_DONE";
        }

        public bool CanDeleteObject()
        {
            // Rows of this view can never be deleted through this interface.
            return false;
        }

        public int MaxQty
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Values are put into the filter as they are, without quoting, so they need to be numeric
        /// for the expression to work.
        /// </summary>
        public string JoinExpression
        {
            get
            {
                // Example: DWG_ID 7 and ASS_ID 12 give "DWG_ID=7 AND ASS_ID=12"; a part with
                // PCE_ID 30 adds the PCE_ID=30 clause.
                if (this.IsAssembly()) //assemblage
                    return string.Format("DWG_ID={0} AND ASS_ID={1}", this.DWG_ID, this.ASS_ID);
                else    //piece
                    return string.Format("DWG_ID={0} AND ASS_ID={1} ANd PCE_ID={2}", this.DWG_ID, this.ASS_ID, this.PCE_ID);

            }
        }

        public string Name
        {
            get
            {
                // Reads the columns directly and calls ToString, so a DBNull name comes back as an
                // empty string.
                if (this.IsAssembly())
                    return (this["ASS_NAM"]).ToString();
                else
                    return (this["PCE_NAM"]).ToString();
            }
        }

        private Dictionary<string, ProgressMonitorData> _ProgressMonitor;
        /// <summary>
        /// Null until a caller assigns it; nothing in this class creates or fills the dictionary.
        /// </summary>
        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get
            {
                return _ProgressMonitor;
            }
            set
            {
                _ProgressMonitor = value;
            }
        }

        private const int _bars_count = 100;

        private Dictionary<string, bool> _Loaded;
        /// <summary>
        /// Like ProgressMonitor, a caller-owned dictionary that this class only stores and returns.
        /// </summary>
        public Dictionary<string, bool> Loaded
        {
            get
            {
                return _Loaded;
            }
            set
            {
                _Loaded = value;
            }
        }


        public void UpdateProgressMonitor()
        {
            // Raises the change under the name ProgressMonitorBars, not ProgressMonitor, so
            // bindings on that name refresh without the dictionary being replaced.
            this.NotifyPropertyChanged("ProgressMonitorBars");
        }


        #endregion //methods
    }
}
