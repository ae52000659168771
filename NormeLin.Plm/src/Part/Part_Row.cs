/*
 * Presents one part record as a row object whose properties read and write named columns of an
 * underlying data row. Optional columns return DBNull.Value when the table lacks them. When
 * Param.PartChecking is on, the profile, length and width setters store a value only if it
 * changed, then reset PCE_CHK to 0. The PCE_CHK setter keeps the owning Part_Table's
 * InitChekedRowCollection in step with that status. Setting the net weight can rewrite the gross
 * weight so gross is not left below net. The macro list and the preparation degree are loaded
 * lazily and cached.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad.Modeler;
using NormeLin.Base.Material;
using NormeLin.Base.MacroTechnologies;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;
using NormeLin.Plm.WsMacro;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;


namespace NormeLin.Plm.Part
{
    [DebuggerDisplay("PCE_ID={this.PCE_ID}, PCE_NAM={this.PCE_NAM}, PCE_SRC={this.PCE_SRC}, PRD_ID={this.PRD_ID}, PRD_NAME={this.PRD_NAME}")]
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        private AutoMarkPartStat autoMarkPartSTat;
        private Dictionary<string, ProgressMonitorData> _ProgressMonitor;

        private List<int> _MacroTechnoLinked;
        private List<int> _MacroProfileLinked;

        private bool _NeedCalculateWeight;

        private Material_Row _MaterialRow;
        private Profile_Row _ProfileRow;
        private Product_Row _ProductRow;
        private MillingMacroNestingInfo _MillNestigInfo;
        private PartTool_Table _PartToolTable;
        private IMacroTechnologiesList _MacroTable;
        private bool _IsInitialized;
        /// <summary>
        /// Backs Loaded and is only stored and returned as given, so it stays null until something
        /// assigns it.
        /// </summary>
        private Dictionary<string, bool> _Loaded;
        private string _Description;
        public IMacroTechnologiesList MacroTable
        {
            get
            {
                // The list is fetched on the first read for CurrentCompany.ID and then reused;
                // nothing in this getter refreshes it, so it keeps the company that was current at
                // first access.
                if (_MacroTable == null)
                {
                    _MacroTable = WsMacro_Factory.GetMacroTechnologies(CurrentCompany.ID, null);
                }
                return _MacroTable;
            }
        }
        #region part checking

        public override object PRF_ID
        {
            get
            {
                return base.PRF_ID;
            }
            set
            {
                if (Param.PartChecking)
                {
                    // -1 is the fallback passed to the conversion and stands for no profile. It is
                    // compared against the current profile converted the same way, and when stored
                    // it is written as DBNull.Value rather than -1.
                    var profileId = value.ToInt32(-1);
                    if (PRF_ID.ToInt32(-1) == profileId)
                    {
                        return;
                    }
                    if (profileId == -1)
                    {
                        base.PRF_ID = DBNull.Value;
                    }
                    else
                    {
                        base.PRF_ID = profileId;
                    }
                    // The profile is written before the reset, so the PCE_CHK setter sees the new
                    // profile. If the profile was just cleared, that setter does nothing, because
                    // it requires PRF_ID to be set.
                    PCE_CHK = 0;
                }

                else
                {
                    // With checking off, the raw value is stored without conversion and PCE_CHK is
                    // left untouched.
                    base.PRF_ID = value;
                }
            }
        }
        public override object PCE_LEN
        {
            get { return base.PCE_LEN; }
            set
            {
                if (Param.PartChecking)
                {
                    // The new value is converted without a fallback, while the current one falls
                    // back to -1. The two are compared with exact double equality, so 2500 and
                    // 2500.0 match and neither the column nor PCE_CHK is touched.
                    var len = value.ToDouble();
                    var currenctLen = PCE_LEN.ToDouble(-1);
                    if (currenctLen == len)
                    {

                    }
                    else
                    {
                        // Only a real change stores the converted double and resets the check
                        // status to 0, which queues the row for checking through the PCE_CHK
                        // setter.
                        base.PCE_LEN = len;
                        PCE_CHK = 0;
                    }
                }
                else
                {
                    // With checking off, the value goes in as given and the check status is not
                    // reset.
                    base.PCE_LEN = value;
                }
            }
        }

        public override object PCE_WDT
        {
            get { return base.PCE_WDT; }
            set
            {
                if (Param.PartChecking)
                {
                    // The same compare-then-reset rule as PCE_LEN applies, using exact double
                    // equality against the current width with -1 as its fallback.
                    var wdt = value.ToDouble();
                    var currenctWDT = PCE_WDT.ToDouble(-1);
                    if (currenctWDT == wdt)
                    {

                    }
                    else
                    {
                        base.PCE_WDT = wdt;
                        PCE_CHK = 0;
                    }
                }
                else
                {
                    base.PCE_WDT = value;
                }
            }
        }

        public object PCE_CHK
        {
            get
            {
                // Parts whose profile category is excluded from checking, or that are linked to a
                // product through PRD_ID, report DBNull.Value whatever the column holds.
                if (Enumerable.Contains(Project_Row.ExcludedCategoryForPartChecking, PRF_CAT.ToProfileCategory()) || !this.PRD_ID.NullOrDbNull() )
                {
                    return DBNull.Value;
                }
                return this["PCE_CHK"];
            }
            set
            {
                // The setter only acts when a profile is set and its category is not excluded;
                // otherwise the assignment is dropped. It does not look at PRD_ID, so a
                // product-linked part can store a status that the getter then hides.
                var excludedForPartChecking = Enumerable.Contains(Project_Row.ExcludedCategoryForPartChecking, PRF_CAT.ToProfileCategory());

                if (!PRF_ID.NullOrDbNull()&& !excludedForPartChecking)
                {
                    if (!Param.PartChecking)
                    {
                        // With checking off, the values 0 and 1 are ignored, so in that mode only
                        // other status codes are stored.
                        if (value.ToInt32(0) == 0 || value.ToInt32(0) == 1)
                        {
                            return;
                        }
                    }
                    var newValue = value.ToInt32(0);
                    // Returning on an unchanged value keeps a repeated reset to 0 from queuing the
                    // row a second time.
                    if (this["PCE_CHK"].ToInt32(0) == newValue)
                    {
                        return;
                    }
                    this["PCE_CHK"] = newValue;
                    // Status 0 queues the row in the owning table's InitChekedRowCollection, and
                    // any other status takes it out. Table must be a Part_Table, or the cast
                    // throws InvalidCastException.
                    if (newValue == 0)
                    {
                        ((Part_Table)Table).InitChekedRowCollection.Add(this);
                    }
                    else
                    {
                        if (((Part_Table)Table).InitChekedRowCollection.Contains(this))
                        {
                            ((Part_Table)Table).InitChekedRowCollection.Remove(this);
                        }
                    }

                }

            }
        }
        #endregion part checking

        public override object PCE_PDS
        {
            get
            {
                return base.PCE_PDS;
            }

            set
            {
                // The net weight is stored first, and the gross weight is then reconciled against
                // it.
                base.PCE_PDS = value;

                // The gross weight is corrected only when net now exceeds it. Example: gross 10,
                // net 12, computed 11 gives 10 - (11 - 12) = 11; since 12 > 11, gross ends at 12.
                if (PCE_PDS.ToDouble() > PCE_PDS_BRUT.ToDouble())
                {
                    // A gross weight of zero or less is left as it is, even when the net weight
                    // exceeds it.
                    if (PCE_PDS_BRUT.ToDouble() > 0)
                    {
                        // The weight is recomputed from the model with the weight-and-bounding-box
                        // option and the X/Y symmetry profile modelling.
                        var newWeight = ComputeWeight(ModelComputationData.ComputeWeightAndBbox, ModelComputationProfileModelling.UseSymXSymY);

                        // Gross is shifted by the gap between the stored net and the computed
                        // weight. With computed 9, the shift is 10 - (9 - 12) = 13. The write goes
                        // through the indexer rather than the PCE_PDS_BRUT property.
                        this["PCE_PDS_BRUT"] = PCE_PDS_BRUT.ToDouble() - ((newWeight - PCE_PDS.ToDouble()));

                        // This clamp makes gross at least net. In the computed-9 example the 13 is
                        // kept, because 12 is not greater than 13.
                        if (PCE_PDS.ToDouble() > PCE_PDS_BRUT.ToDouble())
                        {
                            this["PCE_PDS_BRUT"] = PCE_PDS.ToDouble();
                        }
                    }
                }


            }
        }

        public object FFAM_ID
        {
            // The getter and the setter both use PRF_FFAM, so a value set here comes back through
            // the getter.
            get
            {
                return this["PRF_FFAM"];
            }
            set
            {
                this["PRF_FFAM"] = value;
            }
        }

        public object PRD_MAJO
        {
            get
            {
                return this["PRD_MAJO"];
            }
            set
            {
                this["PRD_MAJO"] = value;
            }
        }

        public object FAM_MAJO
        {
            get
            {
                return this["FAM_MAJO"];
            }
            set
            {
                this["FAM_MAJO"] = value;
            }
        }

        public object PRD_NAME
        {
            get
            {
                return this["PRD_NAME"];
            }
            set
            {
                this["PRD_NAME"] = value;
            }
        }

        public object PRD_CLA
        {
            get
            {
                return this["PRD_CLA"];
            }
            set
            {
                this["PRD_CLA"] = value;
            }
        }

        public object PRD_NRM
        {
            get
            {
                return this["PRD_NRM"];
            }
            set
            {
                this["PRD_NRM"] = value;
            }
        }

        public object PRD_CODE
        {
            get
            {
                return this["PRD_CODE"];
            }
            set
            {
                this["PRD_CODE"] = value;
            }
        }

        /// <summary>
        /// The property name differs from its column, which is PRD_UNI_WGT.
        /// </summary>
        public object PRD_UNI_WEIGHT
        {
            get
            {
                return this["PRD_UNI_WGT"];
            }
            set
            {
                this["PRD_UNI_WGT"] = value;
            }
        }

        public object COM_SRC
        {
            get
            {
                return this["COM_SRC"];
            }
            set
            {
                this["COM_SRC"] = value;
            }
        }

        public object PCE_SRC
        {
            get
            {
                return this["PCE_SRC"];
            }
            set
            {
                this["PCE_SRC"] = value;
            }
        }

        public object REV_SRC
        {
            get
            {
                return this["REV_SRC"];
            }
            set
            {
                this["REV_SRC"] = value;
            }
        }


        public object PCE_REV
        {
            get
            {
                return this["PCE_REV"];
            }
            set
            {
                this["PCE_REV"] = value;
            }
        }

        public object PCE_ERR_IMP
        {
            get
            {
                return this["PCE_ERR_IMP"];
            }
            set
            {
                this["PCE_ERR_IMP"] = value;
            }
        }

        public object PCE_ARROW
        {
            get
            {
                return this["PCE_ARROW"];
            }
            set
            {
                this["PCE_ARROW"] = value;
            }
        }

        public object PCE_DEG_PREP
        {
            get
            {
                // Fallback order: the part's own PCE_DEG_PREP, then IDE_DEG_PREP, then a value
                // looked up by part id.
                if (this["PCE_DEG_PREP"].IsNullOrDbNull())
                {
                    if (this["IDE_DEG_PREP"].IsNullOrDbNull())
                    {
                        // A row still in Added state skips the lookup and reports DBNull.Value.
                        if (this.DataRow.RowState == DataRowState.Added)
                        {
                            return DBNull.Value;
                        }
                        else
                        {
                            // The looked-up value is cached in calcDegPrep, so later reads do not
                            // repeat the query. PCE_ID is converted with 0 as its fallback.
                            if (calcDegPrep == null)
                            {
                                calcDegPrep = Part_Factory.GetPartPreprationDegree(this.PCE_ID.ToInt32(0));
                            }
                            return calcDegPrep;
                        }
                    }
                    return this["IDE_DEG_PREP"];
                }
                return this["PCE_DEG_PREP"];

            }
            set
            {
                this["PCE_DEG_PREP"] = value;
                // Clearing the cache makes the next read, if both columns are empty, look the
                // degree up again instead of returning the earlier result.
                calcDegPrep = null;

            }
        }
        public object PCE_FC
        {
            get
            {
                return this["PCE_FC"];
            }
            set
            {
                this["PCE_FC"] = value;
            }
        }

        public object PCE_WELD_WIRE
        {
            get
            {
                return this["PCE_WELD_WIRE"];
            }
            set
            {
                this["PCE_WELD_WIRE"] = value;
            }
        }

        public object PCE_3D_CUT
        {
            get
            {
                return this["PCE_3D_CUT"];
            }
            set
            {
                this["PCE_3D_CUT"] = value;
            }
        }

        /// <summary>
        /// Read-only and guarded: when the row's table has no such column, DBNull.Value comes back
        /// instead of an error. PCE_CHK reads this category in both its getter and its setter.
        /// </summary>
        public object PRF_CAT
        {
            get
            {
                if (base.ContainProperty("PRF_CAT"))
                {
                    return this["PRF_CAT"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// The read-only profile values below follow the same guard and return DBNull.Value when
        /// their column is absent.
        /// </summary>
        public object PRF_A
        {
            get
            {
                if (base.ContainProperty("PRF_A"))
                {
                    return this["PRF_A"];
                }
                return DBNull.Value;
            }
        }
        public object PRF_PRS
        {
            get
            {
                if (base.ContainProperty("PRF_PRS"))
                {
                    return this["PRF_PRS"];
                }
                return DBNull.Value;
            }
        }

        public object PRF_PDS
        {
            get
            {
                if (base.ContainProperty("PRF_PDS"))
                {
                    return this["PRF_PDS"];
                }
                return DBNull.Value;
            }
        }

        public object PNT_SYMX
        {
            get
            {
                if (base.ContainProperty("PNT_SYMX"))
                {
                    return this["PNT_SYMX"];
                }
                return DBNull.Value;
            }
        }

        public object PNT_SYMY
        {
            get
            {
                if (base.ContainProperty("PNT_SYMY"))
                {
                    return this["PNT_SYMY"];
                }
                return DBNull.Value;
            }
        }
        public object PNT_SYMXY
        {
            get
            {
                if (base.ContainProperty("PNT_SYMXY"))
                {
                    return this["PNT_SYMXY"];
                }
                return DBNull.Value;
            }
        }

        public object COM_NAM
        {
            get
            {
                if (base.ContainProperty("COM_NAM"))
                {
                    return this["COM_NAM"];
                }
                return DBNull.Value;
            }
            set
            {
                // The write is skipped silently when the column is absent, so the value is dropped
                // without an error.
                if (base.ContainProperty("COM_NAM"))
                {
                    this["COM_NAM"] = value;
                }
            }
        }

        public object COM_STD
        {
            get
            {
                if (base.ContainProperty("COM_STD"))
                {
                    return this["COM_STD"];
                }
                return DBNull.Value;
            }
            set
            {
                if (base.ContainProperty("COM_STD"))
                {
                    this["COM_STD"] = value;
                }
            }
        }

        public object PRF_NAM
        {
            get
            {
                if (base.ContainProperty("PRF_NAM"))
                {
                    return this["PRF_NAM"];
                }
                return DBNull.Value;
            }
        }


        public object TOL_NAM_LIST
        {
            get
            {
                if (base.ContainProperty("TOL_NAM_LIST"))
                {
                    return this["TOL_NAM_LIST"];
                }
                return DBNull.Value;
            }
            set
            {
                // The value is kept only if the table carries the tool name list column; otherwise
                // the assignment has no effect.
                if (base.ContainProperty("TOL_NAM_LIST"))
                {
                    this["TOL_NAM_LIST"] = value;
                }
            }
        }

        public object KEYR_QTY
        {
            get
            {
                if (base.ContainProperty("KEYR_QTY"))
                {
                    return this["KEYR_QTY"];
                }
                return DBNull.Value;
            }
            set
            {
                this["KEYR_QTY"] = value;
            }
        }
        /// <summary>
        /// This view row is held on the row object itself, not in a column, so it is not part of
        /// the DataRow's values.
        /// </summary>
        private PartView.PartView_Row _PartViewRow;
        public PartView.PartView_Row PartViewRow
        {
            get
            {
                return _PartViewRow;
            }
            set
            {
                _PartViewRow = value;
            }
        }
        /// <summary>
        /// The operation counts below are plain fields on the object rather than columns, so each
        /// starts null and none is saved with the row.
        /// </summary>
        private object _NUMBEROFDRILLINGS;

        public object NUMBEROFDRILLINGS
        {
            get
            {
                return _NUMBEROFDRILLINGS;
            }
            set
            {
                _NUMBEROFDRILLINGS = value;
            }
        }

        private object _NUMBEROFMARKINGS;

        public object NUMBEROFMARKINGS
        {
            get
            {
                return _NUMBEROFMARKINGS;
            }
            set
            {
                _NUMBEROFMARKINGS = value;
            }
        }

        private object _NUMBEROFCUTTINGS;

        public object NUMBEROFCUTTINGS
        {
            get
            {
                return _NUMBEROFCUTTINGS;
            }
            set
            {
                _NUMBEROFCUTTINGS = value;
            }
        }

        private object _NUMBEROFCOPINGS;

        public object NUMBEROFCOPINGS
        {
            get
            {
                return _NUMBEROFCOPINGS;
            }
            set
            {
                _NUMBEROFCOPINGS = value;
            }
        }

        private object _NUMBEROFSCRIBINGS;

        public object NUMBEROFSCRIBINGS
        {
            get
            {
                return _NUMBEROFSCRIBINGS;
            }
            set
            {
                _NUMBEROFSCRIBINGS = value;
            }
        }

        private object _NUMBEROFBENDINGS;

        public object NUMBEROFBENDINGS
        {
            get
            {
                return _NUMBEROFBENDINGS;
            }
            set
            {
                _NUMBEROFBENDINGS = value;
            }
        }
        private object _NUMBEROFCHAMFERS;

        public object NUMBEROFCHAMFERS


        {
            get
            {
                return _NUMBEROFCHAMFERS;
            }
            set
            {
                _NUMBEROFCHAMFERS = value;
            }
        }

        public object CON_TYP
        {
            get
            {
                if (base.ContainProperty("CON_TYP"))
                {
                    return this["CON_TYP"];
                }
                return DBNull.Value;
            }
        }
        /// <summary>
        /// The tool table is only stored and returned here; it stays null until assigned.
        /// </summary>
        public PartTool_Table PartToolTable
        {
            get
            {
                return _PartToolTable;
            }

            set
            {
                _PartToolTable = value;
            }
        }

        public object NB_TOOLING
        {
            get
            {
                if (base.ContainProperty("NB_TOOLING"))
                {
                    return this["NB_TOOLING"];
                }
                return DBNull.Value;
            }
        }

        public object MAT_NAM
        {
            get
            {
                if (base.ContainProperty("MAT_NAM"))
                {
                    return this["MAT_NAM"];
                }
                return DBNull.Value;
            }
            // another version's PartView_Table writes the material name of a new part row
            set { if (base.ContainProperty("MAT_NAM")) this["MAT_NAM"] = value; }
        }

        public object TRT_NOM
        {
            get
            {
                if (base.ContainProperty("TRT_NOM"))
                {
                    return this["TRT_NOM"];
                }
                return DBNull.Value;
            }
        }

        public bool NeedCalculateWeight
        {
            get
            {
                return _NeedCalculateWeight;
            }

            set
            {
                // The notification is raised only on an actual change, so assigning the same flag
                // twice notifies once.
                if (_NeedCalculateWeight != value)
                {
                    _NeedCalculateWeight = value;
                    OnPropertyChanged("NeedCalculateWeight");
                }
            }
        }


        #region SOLVEVAN_MasterPartRow Members
        public int MaxQty
        {
            get
            {
                // -1 is returned for every part; no limit is read from the row.
                return -1;
            }
        }

        public string JoinExpression
        {
            // For PCE_ID 42, this gives "PCE_ID = '42'", a filter expression with the id quoted as
            // text.
            get { return string.Format("PCE_ID = '{0}'", PCE_ID); }
        }

        public string Name
        {
            // The name is read straight from the PCE_NAM column and converted with ToString.
            get { return this["PCE_NAM"].ToString(); }
        }

        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get
            {
                // The dictionary is shared by reference: callers that modify it change what this
                // row reports, and UpdateProgressMonitor announces such changes.
                return this._ProgressMonitor;
            }
            set
            {
                this._ProgressMonitor = value;
            }
        }

        public Dictionary<string, bool> Loaded { get => _Loaded; set => _Loaded = value; }

        public void UpdateProgressMonitor()
        {
            // The notification uses the name ProgressMonitor_, not the ProgressMonitor property
            // name, so listeners must watch that exact string. It leaves the dictionary unchanged.
            this.NotifyPropertyChanged("ProgressMonitor_");
        }
        #endregion
    }
}
