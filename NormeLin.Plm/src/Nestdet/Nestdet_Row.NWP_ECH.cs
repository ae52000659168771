/*
 * Exposes typed accessors over a row whose columns may or may not exist. Most properties check
 * ContainProperty first: reads of an absent column return DBNull, 0, 1 or 99, and writes to it are
 * ignored. The *_VIEW properties can show a shared flange-visibility value in place of their own
 * column. Hole-tooling queries build workstation parameters from the owning Nestdet_Table and pass
 * them through one cached diameter manager per workstation. Angle and break getters recompute
 * lazily through RefreshBreak while breakStale is set.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.ToolingValue;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.WSPARAM;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading
    {
        #region DateTimePart

        /// <summary>
        /// Returns DBNull both when the column is absent and when it holds DBNull, so callers
        /// cannot tell the two apart. Setting a value on a row without this column does nothing and
        /// raises no error.
        /// </summary>
        public object NWP_ECH
        {
            get
            {
                if (this.ContainProperty("NWP_ECH"))
                    return this["NWP_ECH"];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("NWP_ECH"))
                    this["NWP_ECH"] = value;
            }
        }

        /// <summary>
        /// Same guarded pattern as NWP_ECH. An absent column reads as DBNull, and a write to it is
        /// dropped.
        /// </summary>
        public object NWP_ECB
        {
            get
            {
                if (this.ContainProperty("NWP_ECB"))
                    return this["NWP_ECB"];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("NWP_ECB"))
                    this["NWP_ECB"] = value;
            }
        }

        public object NWP_ECD_VIEW
        {
            get
            {
                // When NWP_ECA reads as true, or cannot be read and falls back to true, every
                // *_VIEW property shows the flange-visibility value cachedValue in place of its own
                // column. The visibility is refreshed before each read.
                if (NWP_ECA.ToBoolean(true))
                {
                    // The refresh runs on every read in this branch, because cachedValue is shared
                    // by all four *_VIEW getters and must reflect the row's current state before
                    // it is returned.
                    _UpdateFlangeVisibility();
                    return this.cachedValue;
                }
                // When NWP_ECA reads false, the raw column is returned with no refresh, and
                // cachedValue is left as it was.
                return this.NWP_ECD;
            }
        }

        public object NWP_ECG_VIEW
        {
            get
            {
                if (NWP_ECA.ToBoolean(true))
                {
                    _UpdateFlangeVisibility();
                    return this.cachedValue;
                }
                return this.NWP_ECG;
            }
        }
        
        public object NWP_ECH_VIEW
        {
            get
            {
                if (NWP_ECA.ToBoolean(true))
                {
                    _UpdateFlangeVisibility();
                    return this.cachedValue;
                }
                return this.NWP_ECH;
            }
        }


        public object NWP_ECB_VIEW
        {
            get
            {
                if (NWP_ECA.ToBoolean(true))
                {
                    _UpdateFlangeVisibility();
                    return this.cachedValue;
                }
                return this.NWP_ECB;
            }
        }


        /// <summary>
        /// DEFAULT_NED_PRI pour compatibilité de / vers DEFAULT_WS_PRI
        /// </summary>
        public object DEFAULT_NED_PRI
        {
            // 99 is the fallback when the row has no DEFAULT_NED_PRI column. NED_PRIORITY passes
            // it through whenever its own value is empty.
            get
            {
                if (this.ContainProperty("DEFAULT_NED_PRI"))
                    return this["DEFAULT_NED_PRI"];
                else
                    return 99;
            }
            set
            {
                if (this.ContainProperty("DEFAULT_NED_PRI"))
                    this["DEFAULT_NED_PRI"] = value;
            }
        }

        /// <summary>
        /// An empty priority falls back through DEFAULT_NED_PRI. For example, a null NED_PRIORITY
        /// on a row with no DEFAULT_NED_PRI column reads as 99. The setter writes only when the
        /// column exists.
        /// </summary>
        public object NED_PRIORITY { get => (!this["NED_PRIORITY"].IsNullOrDbNull() ? this["NED_PRIORITY"] : DEFAULT_NED_PRI); set { if (this.ContainProperty("NED_PRIORITY")) this["NED_PRIORITY"] = value; } }

        public object BOO_GUID
        {
            get
            {
                if (this.ContainProperty("BOO_GUID"))
                    return this["BOO_GUID"];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("BOO_GUID"))
                    this["BOO_GUID"] = value;
            }
        }

        /// <summary>
        /// Unlike the object-typed accessors, this one returns an int. An absent column reads as 0,
        /// and the setter stores the int boxed in the row.
        /// </summary>
        public int BOO_UPDATE_NIV
        {
            get
            {
                if (this.ContainProperty("BOO_UPDATE_NIV"))
                    return Convert.ToInt32(this["BOO_UPDATE_NIV"]);
                else
                    return 0;
            }
            set
            {
                if (this.ContainProperty("BOO_UPDATE_NIV"))
                    this["BOO_UPDATE_NIV"] = value;
            }
        }

        /// <summary>
        /// Declared as object but holds a boxed int, with 0 for an absent column. Callers such as
        /// NB_PART_NON_TRAITE and MaxQty unbox it again with ToInt32(0).
        /// </summary>
        public object QTY { get => (this.ContainProperty("QTY") ? Convert.ToInt32(this["QTY"]) : 0); }

        public object NB_PART { get => (this.ContainProperty("NB_PART") ? Convert.ToInt32(this["NB_PART"]) : 0); }

        public object NB_PART_NESTED { get => (this.ContainProperty("NB_PART_NESTED") ? Convert.ToInt32(this["NB_PART_NESTED"]) : 0); }

        /// <summary>
        /// This is the only count here that also maps a present but null or DBNull value to 0
        /// before converting. The other counts only guard against a missing column.
        /// </summary>
        public object NB_PART_IMBRIQ { get => (this.ContainProperty("NB_PART_IMBRIQ") ? (CompareFunctions.NullOrDbNull(this["NB_PART_IMBRIQ"]) ? 0 : Convert.ToInt32(this["NB_PART_IMBRIQ"])) : 0); }

        public object NB_SUBASSEMBLY { get => (this.ContainProperty("NB_SUBASSEMBLY") ? Convert.ToInt32(this["NB_SUBASSEMBLY"]) : 0); }

        /// <summary>
        /// Parts still to handle are the total minus the nested parts and the subassemblies. For
        /// example, NB_PART 10, NB_PART_NESTED 6 and NB_SUBASSEMBLY 1 give 10 - 6 - 1 = 3.
        /// </summary>
        public int NB_PART_NON_TRAITE => NB_PART.ToInt32(0) - NB_PART_NESTED.ToInt32(0) - NB_SUBASSEMBLY.ToInt32(0);

        /// <summary>
        /// Nested parts not yet counted as imbricated. For example, NB_PART_NESTED 6 and
        /// NB_PART_IMBRIQ 4 give 2. An empty NB_PART_IMBRIQ counts as 0, so all 6 are returned.
        /// </summary>
        public int NB_PART_NESTED_NON_IMBRIQ => NB_PART_NESTED.ToInt32(0) - NB_PART_IMBRIQ.ToInt32(0);

        public object DWG_CAT
        {
            get
            {
                if (this.ContainProperty("DWG_CAT"))
                    return this["DWG_CAT"];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("DWG_CAT"))
                    this["DWG_CAT"] = value;
            }
        }

        public object DWG_CAT_LIB
        {
            get
            {
                if (this.ContainProperty("DWG_CAT_LIB"))
                    return this["DWG_CAT_LIB"];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty("DWG_CAT_LIB"))
                    this["DWG_CAT_LIB"] = value;
            }
        }

        /// <summary>
        /// ACT01 : détection des changements de révision, on ne considère pas l'alternative
        /// </summary>
        public object PCE_REV { get => (this.ContainProperty("PCE_REV") ? this["PCE_REV"] : System.DBNull.Value); set { if (this.ContainProperty("PCE_REV")) this["PCE_REV"] = value; } }

        /// <summary>
        /// The stored check result is shown only when the column exists and PRF_CAT, converted by
        /// ToProfileCategory, is not in Project_Row.ExcludedCategoryForPartChecking. Rows in an
        /// excluded category read DBNull whatever the column holds.
        /// </summary>
        public object PCE_CHK { get => (this.ContainProperty("PCE_CHK") && !Project_Row.ExcludedCategoryForPartChecking.Contains(this.PRF_CAT.ToProfileCategory())) ? this["PCE_CHK"] : System.DBNull.Value; }

        public object PCE_ERR_IMP { get => (this.ContainProperty("PCE_ERR_IMP") ? this["PCE_ERR_IMP"] : System.DBNull.Value); }

        /// <summary>
        /// Feeds the exclusion test in PCE_CHK, so changing the category can hide or reveal
        /// PCE_CHK.
        /// </summary>
        public object PRF_CAT { get => (this.ContainProperty("PRF_CAT") ? this["PRF_CAT"] : System.DBNull.Value); set { if (this.ContainProperty("PRF_CAT")) this["PRF_CAT"] = value; } }

        public object PRF_H { get => (this.ContainProperty("PRF_H") ? this["PRF_H"] : System.DBNull.Value); set { if (this.ContainProperty("PRF_H")) this["PRF_H"] = value; } }

        public object PRF_A { get => (this.ContainProperty("PRF_A") ? this["PRF_A"] : System.DBNull.Value); set { if (this.ContainProperty("PRF_A")) this["PRF_A"] = value; } }

        public object PRF_B { get => (this.ContainProperty("PRF_B") ? this["PRF_B"] : System.DBNull.Value); set { if (this.ContainProperty("PRF_B")) this["PRF_B"] = value; } }

        public object PRF_PDS { get => (this.ContainProperty("PRF_PDS") ? this["PRF_PDS"] : System.DBNull.Value); set { if (this.ContainProperty("PRF_PDS")) this["PRF_PDS"] = value; } }
        #endregion

        #region IRatInfoInput
        /// <summary>
        /// Diameter managers are built once per workstation and cached in diameterManagersByWs, so later calls for
        /// the same wsId reuse the same manager and see no change in the workstation parameters.
        /// </summary>
        private TrusquinsDiameterManager _GetDiamManager(int wsId)
        {
            if (this.diameterManagersByWs.ContainsKey(wsId))
                return this.diameterManagersByWs[wsId];
            else
            {
                // The parameters come from GetHoleToolParam, so the first call for a workstation
                // needs the row's table to be a Nestdet_Table with a WsParamTable. If it is not,
                // the exception propagates before anything is cached.
                var _dm = new TrusquinsDiameterManager(this.GetManager().GetCam3D(Cam3DUpdateLevel.TrusquinDiameterManager), this.GetHoleToolParam(wsId));
                // The manager is cached only after it has been built, so a failed construction
                // leaves no entry and the next call for that wsId tries again.
                this.diameterManagersByWs.Add(wsId, _dm);
                return _dm;
            }
        }

        public HoleToolParam GetHoleToolParam(int wsId)
        {
            // Each value is read as Numeric for the given workstation and converted. The enum
            // fields are cast from the converted number: a double cast to SlotProcess or
            // SlotProcessNibble is truncated toward zero, so 2.0 selects the member with value 2.
            // A new HoleToolParam is built on every call.
            if (this.Table is Nestdet_Table _table && _table.WsParamTable != null)
                return new HoleToolParam
                {
                    UndefinedHoleToolingParam = (WSPARAM.UndefinedHoleTooling)_table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.UNDEFINED_HOLE_TOOLING, WsParamType.Numeric).ToInt32(),
                    MinDiamOxycuttingParam = _table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.MIN_DIAM_OXYCUTTING, WsParamType.Numeric).ToDouble(),
                    MinDiamPunchingParam = _table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.MIN_BIGGER_DIAMETER, WsParamType.Numeric).ToDouble(),
                    MaxDiamPunchingParam = _table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.MAX_DIAM_FOR_AUTOMATIC_PUNCHING, WsParamType.Numeric).ToDouble(),
                    MaxThicknessPunchingParam = _table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.MAX_THICKNESS_FOR_AUTOMATIC_PUNCHING, WsParamType.Numeric).ToDouble(),
                    SlotProcessParam = (WSPARAM.SlotProcess)_table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.SLOT_PROCESS, WsParamType.Numeric).ToDouble(),
                    SlotProcessNibbleParam = (WSPARAM.SlotProcessNibble)_table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.SLOT_PROCESS_NIBBLE, WsParamType.Numeric).ToDouble(),
                    RoughnessParam = _table.WsParamTable.GetParameterValue(wsId, WSPARAMETERNAMES.ROUGHNESS, WsParamType.Numeric).ToDouble()
                };
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// This and the accessors below delegate to the per-workstation manager. The first query
        /// for a wsId builds and caches it, and every later query reads the same instance.
        /// </summary>
        public bool WebHoleOnAxis(int wsId) => this._GetDiamManager(wsId).WebHoleOnAxis;

        public NotchToolList BradavanNotchTool(int wsId) => this._GetDiamManager(wsId).BradavanNotchTool;

        public HoleToolList BradavanWebDiameters(int wsId) => this._GetDiamManager(wsId).BradavanWebDiameters;

        public HoleToolList BradavanBackWebDiameters(int wsId) => this._GetDiamManager(wsId).BradavanBackWebDiameters;

        public HoleToolList BradavanTopFlangeDiameters(int wsId) => this._GetDiamManager(wsId).BradavanTopFlangeDiameters;

        public HoleToolList BradavanBottomFlangeDiameters(int wsId) => this._GetDiamManager(wsId).BradavanBottomFlangeDiameters;

        public double? MinHeightTruAme(int wsId) => this._GetDiamManager(wsId).MinHeightTruAme;

        public double? MinHeightTruAileSup(int wsId) => this._GetDiamManager(wsId).MinHeightTruAileSup;
        #endregion

        #region Grp part

        /// <summary>
        /// The column key comes from nameof, so it always matches the property name. Absent columns
        /// read as DBNull and ignore writes.
        /// </summary>
        public object GRP_ID
        {
            get
            {
                if (this.ContainProperty(nameof(GRP_ID)))
                    return this[nameof(this.GRP_ID)];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty(nameof(GRP_ID)))
                    this[nameof(this.GRP_ID)] = value;
            }
        }

        /// <summary>
        /// Its value drives NED_CTL, which is active only at 1, and NED_CTL_AFF, which shows 3 as
        /// is.
        /// </summary>
        public object PCE_DORREVIK
        {
            get
            {
                if (this.ContainProperty(nameof(this.PCE_DORREVIK)))
                    return this[nameof(this.PCE_DORREVIK)];
                else
                    return System.DBNull.Value;
            }
            set
            {
                if (this.ContainProperty(nameof(this.PCE_DORREVIK)))
                    this[nameof(this.PCE_DORREVIK)] = value;
            }
        }

        /// <summary>
        /// Control is active only when PCE_DORREVIK is 1 and NED_CTL_DISABLE is 0. A missing or
        /// unreadable value turns into -1, which fails both tests, so the result is 0.
        /// </summary>
        public object NED_CTL => this.PCE_DORREVIK.ToInt32(-1) == 1 && this.NED_CTL_DISABLE.ToInt32(-1) == 0 ? 1 : 0;

        /// <summary>
        /// PCE_DORREVIK 3 is shown as 3. Any other value shows the computed NED_CTL, 0 or 1.
        /// </summary>
        public object NED_CTL_AFF => this.PCE_DORREVIK.ToInt32(-1) == 3 ? 3 : NED_CTL;

        /// <summary>
        /// ACT01: passage d'unn calcul du MASTER_OR_FINISHED dans Nestdet => pour ne pas avoir a re détermnié lors des rebuilds
        /// </summary>
        public string MASTER_OR_FINISHED { get => masterOrFinished; set => masterOrFinished = value; }

        /// <summary>
        /// Same quantity as QTY, unboxed to int. A missing or unconvertible value gives 0.
        /// </summary>
        public int MaxQty => QTY.ToInt32(0);

        /// <summary>
        /// Rebuilt on every read from DWG_ID, ASS_ID, PCE_ID, FAS_ID and JOB_ID, passed in that
        /// order to Fabdet_Factory.GetMonitorFilterString.
        /// </summary>
        public string JoinExpression => Fabdet_Factory.GetMonitorFilterString(this.DWG_ID, this.ASS_ID, this.PCE_ID, this.FAS_ID,this.JOB_ID);

        #endregion

        #region MonitorPart

        /// <summary>
        /// Reads NED_DES directly, without the ContainProperty guard used elsewhere in this class,
        /// and converts it with ToString.
        /// </summary>
        public string Name => this["NED_DES"].ToString();

        /// <summary>
        /// Sensé afficher un résumé sur la fabrication , par atelier... ?
        /// </summary>
        public Dictionary<string, ProgressMonitorData> ProgressMonitor { get => progressMonitorData; set => progressMonitorData = value; }

        /// <summary>
        /// Savoir si les données ont été chargés ... avec un booléen = true par atelier voir LinearMonitorRow
        /// </summary>
        public Dictionary<string, bool> Loaded { get => flagsByKey; set => flagsByKey = value; }

        /// <summary>
        /// The ProgressMonitor setter only assigns the field, and changes made inside the
        /// dictionary raise nothing. Calling this method sends the property-changed notification,
        /// so bound views read the monitor data again.
        /// </summary>
        public void UpdateProgressMonitor() => base.NotifyPropertyChanged(nameof(ProgressMonitor));

        #endregion

        #region Compute angle

        /// <summary>
        /// breakStale marks the break values as stale. Every angle and break getter refreshes them first,
        /// so the values returned come from a single RefreshBreak.
        /// </summary>
        public double FrontFlangeAngle { get { if (this.breakStale) this.RefreshBreak(); return this.cachedValue2; } }

        /// <summary>
        /// Each angle getter refreshes only while breakStale is set. Repeated reads between two
        /// invalidations return the cached values without recomputing.
        /// </summary>
        public double FrontWebAngle { get { if (this.breakStale) this.RefreshBreak(); return this.cachedValue3; } }

        public double BackFlangeAngle { get { if (this.breakStale) this.RefreshBreak(); return this.cachedValue4; } }

        public double BackWebAngle { get { if (this.breakStale) this.RefreshBreak(); return this.cachedValue5; } }

        /// <summary>
        /// Returns the stored breakTooling1 after the same staleness check. FrontCutting reads its
        /// angles from this same object.
        /// </summary>
        public LinearNestingBreakTooling FrontBreak { get { if (this.breakStale) this.RefreshBreak(); return this.breakTooling1; } }

        public LinearNestingBreakTooling BackBreak { get { if (this.breakStale) this.RefreshBreak(); return this.breakTooling2; } }

        public CuttingValue FrontCutting
        {
            get
            {
                if (this.breakStale)
                    this.RefreshBreak();

                // A new CuttingValue is built on each read, so changing the returned object does
                // not alter breakTooling1.
                return new CuttingValue
                {
                    WebAngle = breakTooling1.WebAngle,
                    FlangeAngle = breakTooling1.FlangeAngle
                };
            }
        }

        public CuttingValue BackCutting
        {
            get
            {
                if (this.breakStale)
                    this.RefreshBreak();

                // Like FrontCutting, this copies the angles from breakTooling2 into a new object on each
                // read.
                return new CuttingValue
                {
                    WebAngle = breakTooling2.WebAngle,
                    FlangeAngle = breakTooling2.FlangeAngle
                };
            }
        }
        #endregion

        #region Pnt symxy

        /// <summary>
        /// An absent column reads as 1, and the same default applies to PNT_SYMY and PNT_SYMXY.
        /// Writes are stored only when the column exists.
        /// </summary>
        public object PNT_SYMX { get => (this.ContainProperty(nameof(PNT_SYMX)) ? this[nameof(PNT_SYMX)] : 1); set { if (this.ContainProperty(nameof(PNT_SYMX))) this[nameof(PNT_SYMX)] = value; } }

        public object PNT_SYMY { get => (this.ContainProperty(nameof(PNT_SYMY)) ? this[nameof(PNT_SYMY)] : 1); set { if (this.ContainProperty(nameof(PNT_SYMY))) this[nameof(PNT_SYMY)] = value; } }

        public object PNT_SYMXY { get => (this.ContainProperty(nameof(PNT_SYMXY)) ? this[nameof(PNT_SYMXY)] : 1); set { if (this.ContainProperty(nameof(PNT_SYMXY))) this[nameof(PNT_SYMXY)] = value; } }
        #endregion

    }
}
