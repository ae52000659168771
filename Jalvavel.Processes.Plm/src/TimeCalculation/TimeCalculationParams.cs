/*
 * Gathers and caches, for one time-calculation run, the workstation, tool, part, assembly and
 * reference data that the time formulas read. Most getters check a dictionary or table field first
 * and only query a factory or the database on a miss, so repeated lookups for the same key reuse
 * one result for the life of the instance. Workstation parameters feed small extractors that
 * convert the raw value and pass one of the default constants as the fallback. Parameter-set
 * tables are handed to several callers, so their getters clear any filter before returning them.
 */
using NormeLin.Base.Customer;
using NormeLin.Plm.WSPARAM;
using static NormeLin.Base.Profile.Profile_Factory;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.Base.Assembly_Category_Time;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsTool;
using NormeLin.Plm.WsWeldingTime;
using NormeLin.Base.Tools;
using NormeLin.Base.Tooling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
    public partial class TimeCalculationParams
    {
        #region Default parameters for formulas

        /// <summary>
        /// Fallbacks handed to the parameter conversions in the extractors when a workstation has
        /// no usable value for the matching parameter.
        /// </summary>
        public const int DefaultWsCapacity = 100;
        public const double DefaultWsMovingSpeed = 30000;
        public const double DefaultLoadTime = 30;
        public const double DefaultUnloadTime = 30;
        public const double DefaultShotblasterLength = 3000;
        public const double DefaultBenchEntryLength = 99999;
        public const double DefaultBenchExitLength = 99999;

        #endregion Default parameters for formulas

        #region Private properties

        /// <summary>
        /// Whole parameter table per workstation id, filled by the first GetParameterValue call for
        /// that workstation.
        /// </summary>
        private Dictionary<int, WSPARAM_Table> _wsParams;
        private Dictionary<int, WsCutParamset_Table> _wsCutParams;
        private Dictionary<int, WsHoleParamset_Table> _wsHoleParams;
        private Dictionary<int, WsWeldingTime_Table> _wsWeldingTimes;
        private Dictionary<int, Assembly_Category_Time_Table> _asCateTimes;
        private Dictionary<int, Ws_Row> _ws;
        /// <summary>
        /// Keyed by the (workstation id, tool id) pair; Tuple compares by value, so the same pair
        /// always reaches the same entry.
        /// </summary>
        private Dictionary<Tuple<int, int>, WsTool_Row> _wsTool;
        /// <summary>
        /// Part info per part id, including default instances stored for parts that returned no
        /// row.
        /// </summary>
        private Dictionary<int, PartTimeCalcInfo> _partsInfos;
        private Dictionary<int, Cam3D> _assCam3D;
        private Dictionary<Tuple<int, int>, PartTool_Row> _partTool;
        /// <summary>
        /// The next two caches are created on first use, not in the constructor.
        /// </summary>
        private Dictionary<int, DataTable> _assParts;
        private Dictionary<int, DataRow> _assInfos;

        /// <summary>
        /// Holds the adapter of the latest GetAssemblyInfos query only; each new query replaces it.
        /// </summary>
        private DbDataAdapter _da;
        /// <summary>
        /// Reference tables loaded whole on first use and then searched by primary key.
        /// </summary>
        private Profile_Table _profiles;
        private GrpFab_Table _grpFabs;
        private Customer_Table _customers;
        private Project_Table _projects;
        private Tooling_Table _tooling;

        #endregion Private properties

        #region Constructor

        /// <summary>
        /// Constructor by default
        /// </summary>
        public TimeCalculationParams()
        {
            // Only six of the twelve dictionaries are created here; the other six are created on
            // demand inside their own getters.
            _wsParams = new Dictionary<int, WSPARAM_Table>();
            _wsTool = new Dictionary<Tuple<int, int>, WsTool_Row>();
            _partsInfos = new Dictionary<int, PartTimeCalcInfo>();
            _ws = new Dictionary<int, Ws_Row>();
            _assCam3D = new Dictionary<int, Cam3D>();
            _partTool = new Dictionary<Tuple<int, int>, PartTool_Row>();
        }
        #endregion Constructor

        #region Initializers

        /// <summary>
        /// The cache is keyed by workstation alone, so the technology used on the first call for a
        /// workstation decides which rows are loaded, and later calls with another technology get
        /// that same table.
        /// </summary>
        private void InitByWsIdWsCutParamsParam(int wsId, WksCuttingTechno? cuttingTechno = null)
        {
            if (_wsCutParams == null)
                _wsCutParams = new Dictionary<int, WsCutParamset_Table>();
            if (!_wsCutParams.ContainsKey(wsId))
            {
                if (cuttingTechno == null)
                {
                    // With no technology given, the method starts from All, and only certain
                    // workstation types override it.
                    cuttingTechno = WksCuttingTechno.All;
                    var ws = GetWsRow(wsId);

                    // Workstation types 1, 5 and 11 read the technology from a general workstation
                    // parameter; every other type keeps All.
                    if (ws.WS_TYPint == 1 || ws.WS_TYPint == 5 || ws.WS_TYPint == 11)
                        cuttingTechno = GetParameterValue(wsId, global::abc.lch(3799), WsParamType.General).ToEnumType<WksCuttingTechno>();
                }
                // Only the values 1 or 2 select the typed query, for example technology 2 calls
                // GetByWsIdAndWscTyp(wsId, 2); All or any other value loads every cut set of the
                // workstation.
                if (cuttingTechno != null && cuttingTechno != WksCuttingTechno.All && ((int)cuttingTechno == 1 || (int)cuttingTechno == 2))
                    _wsCutParams[wsId] = WsCutParamset_Factory.GetByWsIdAndWscTyp(wsId, (int)cuttingTechno);
                else
                    _wsCutParams[wsId] = WsCutParamset_Factory.GetByWS_ID(wsId);
            }
            // The cached table is shared, so a filter left by an earlier caller would hide rows;
            // it is cleared on every call, cache hit or not.
            if (!String.IsNullOrEmpty(_wsCutParams[wsId].Filter))
                _wsCutParams[wsId].RemoveFilter();
        }

        private void InitByWsIdWsHolParams(int wsId)
        {
            if (_wsHoleParams == null)
                _wsHoleParams = new Dictionary<int, WsHoleParamset_Table>();
            if (!_wsHoleParams.ContainsKey(wsId))
            {
                _wsHoleParams[wsId] = WsHoleParamset_Factory.GetByWS_ID(wsId);
            }
            // Same filter reset as for cut parameter sets, so each caller sees all hole rows.
            if (!String.IsNullOrEmpty(_wsHoleParams[wsId].Filter))
                _wsHoleParams[wsId].RemoveFilter();
        }

        private void InitByWsIdWsWeldingTimeParam(int wsId)
        {
            if (_wsWeldingTimes == null)
                _wsWeldingTimes = new Dictionary<int, WsWeldingTime_Table>();
            if (!_wsWeldingTimes.ContainsKey(wsId))
            {
                _wsWeldingTimes[wsId] = WsWeldingTime_Factory.GetByWsId(wsId);
            }
            if (!String.IsNullOrWhiteSpace(_wsWeldingTimes[wsId].Filter))
                _wsWeldingTimes[wsId].RemoveFilter();
        }

        private void InitByComIdAssCateTimesParam(int comId)
        {
            if (_asCateTimes == null)
                _asCateTimes = new Dictionary<int, Assembly_Category_Time_Table>();
            if (!_asCateTimes.ContainsKey(comId))
            {
                // Category times are cached per project id and loaded through the factory once.
                _asCateTimes[comId] = Assembly_Category_Time_Factory.GetByComId(comId);
            }
            if (!String.IsNullOrWhiteSpace(_asCateTimes[comId].Filter))
                _asCateTimes[comId].RemoveFilter();
        }

        #endregion Initializers

        #region Getter or Loaded accessors

        /// <summary>
        /// A missing assembly returns null without caching anything, so the next call queries the
        /// factory again.
        /// </summary>
        public Cam3D GetAssemblyCam3D(int assId)
        {
            if (!_assCam3D.ContainsKey(assId))
            {
                var assTable = Assembly_Factory.GetById(assId);
                if (assTable != null && assTable.Count > 0)
                {
                    _assCam3D[assId] = assTable.GetFirst().Cam3D;
                }
                else return null;
            }
            return _assCam3D[assId];
        }
        /// <summary>
        /// Like the assembly lookup, a pair with no row returns null and is retried on the next
        /// call.
        /// </summary>
        public PartTool_Row GetPartToolRow(int pceId, int tolId)
        {
            var key = Tuple.Create(pceId, tolId);
            if (!_partTool.ContainsKey(key))
            {
                var tab = PartTool_Factory.GetByPceIdAndTolId(pceId, tolId);
                if (tab != null && tab.Count > 0)
                {
                    _partTool[key] = tab.GetFirst();
                }
                else return null;
            }
            return _partTool[key];
        }
        public WsTool_Row GetWsToolRow(int wsId, int tolId)
        {
            var key = Tuple.Create(wsId, tolId);
            if (!_wsTool.ContainsKey(key))
            {
                // The first row is stored without checking the table's row count.
                _wsTool[key] = WsTool_Factory.GetByWsIdAndTolId(wsId, tolId).GetFirst();
            }
            return _wsTool[key];
        }
        /// <summary>
        /// Reads the first row's columns in constructor order: six doubles, then a string, then an
        /// int; with no rows a default info is built and cached, so the part is not queried again.
        /// </summary>
        public PartTimeCalcInfo GetPartInfo(int pceId)
        {
            if (!_partsInfos.ContainsKey(pceId))
            {
                DataTable tab;

                tab = Part_Factory.GetTimeCalcInfo(pceId);
                PartTimeCalcInfo infos;

                if (tab != null && tab.Rows.Count > 0)
                    infos = new PartTimeCalcInfo(tab.Rows[0][global::abc.lch(3403)].ToDouble(), tab.Rows[0][global::abc.lch(3445)].ToDouble(),
                                                        tab.Rows[0][global::abc.lch(3189)].ToDouble(), tab.Rows[0][global::abc.lch(3098)].ToDouble(), tab.Rows[0][global::abc.lch(3090)].ToDouble(),
                                                        tab.Rows[0][global::abc.lch(3114)].ToDouble(), tab.Rows[0][global::abc.lch(3125)].ToString(), tab.Rows[0][global::abc.lch(973)].ToInt32());
                else
                    infos = new PartTimeCalcInfo();
                _partsInfos[pceId] = infos;
            }
            return _partsInfos[pceId];
        }
        public object GetParameterValue(int wsId, string paramName, WsParamType paramType = WsParamType.General)
        {
            if (!_wsParams.ContainsKey(wsId))
            {
                // Loads the workstation's parameter table once, with a null name argument; every
                // later lookup by name and type reads that cached table.
                _wsParams[wsId] = WSPARAM_Factory.GetByWsIdWithNam(wsId, null);
            }
            return _wsParams[wsId].GetParameterValue(wsId, paramName, paramType);
        }
        public int GetWsCapacity(int wsId)
        {
            // A missing or unconvertible capacity falls back to 100.
            return GetParameterValue(wsId, global::abc.lch(1014), WsParamType.General).ToInt32(DefaultWsCapacity);
        }
        public double GetSpeedValue(double speed)
        {
            // Guards later divisions: -5 or 0 become 1, while 0.5 is returned unchanged.
            if (speed <= 0) speed = 1;
            return speed;
        }
        /// <summary>
        /// Each call also resets any filter on the returned table.
        /// </summary>
        public WsCutParamset_Table GetWsCutParamset(int wsId, WksCuttingTechno? cuttingTechno = null)
        {
            InitByWsIdWsCutParamsParam(wsId, cuttingTechno);
            return _wsCutParams[wsId];
        }
        public WsHoleParamset_Table GetWsHoleParamset(int wsId)
        {
            InitByWsIdWsHolParams(wsId);
            return _wsHoleParams[wsId];
        }
        public WsWeldingTime_Table GetWsWeldingTime(int wsId)
        {
            InitByWsIdWsWeldingTimeParam(wsId);
            return _wsWeldingTimes[wsId];
        }
        /// <summary>
        /// Returns 0 when the project has no category times; otherwise the table picks the best
        /// match for the assembly, count and weight.
        /// </summary>
        public double GetAssemblyCategoryTime(int comId, int assId, int nb, double weight)
        {
            Assembly_Category_Time_Table tab;

            double val = 0;
            InitByComIdAssCateTimesParam(comId);

            tab = _asCateTimes[comId];
            if (tab != null && tab.Count > 0)
                val = tab.FindBestByAssIdNbAndWeight(assId, nb, weight);
            return val;
        }

        public DataTable GetAssemblyParts(int assId)
        {
            if (_assParts == null)
                _assParts = new Dictionary<int, DataTable>();
            if (!_assParts.ContainsKey(assId))
            {
                // Part rows for the assembly are loaded once and the same DataTable is returned on
                // later calls.
                _assParts[assId] = KeyAss_Factory.GetByAssIdForXlsCalc(assId);
            }
            return _assParts[assId];
        }

        public Profile_Row GetProfileRow(int prfId)
        {
            if (_profiles == null)
                _profiles = Profile_Factory.GetAll();

            return _profiles.FindPrimaryKey(prfId);
        }

        public GrpFab_Row GetGrpFabRow(int grpId)
        {
            // Loaded for the company that is current at the first call; a later change of
            // CurrentCompany does not reload it.
            if (_grpFabs == null)
                _grpFabs = GrpFab_Factory.GetForCompany(CurrentCompany.ID);

            return _grpFabs.FindPrimaryKey(grpId);
        }

        public Customer_Row GetCustomerRow(int cliId)
        {
            if (_customers == null)
                _customers = Customer_Factory.GetAll();

            return _customers.FindPrimaryKey(cliId);
        }

        public Project_Row GetProjectRow(int comId)
        {
            if (_projects == null)
                _projects = Project_Factory.GetByCpyId(CurrentCompany.ID, true);

            return _projects.FindPrimaryKey(comId);
        }

        public Ws_Row GetWsRow(int wsId)
        {
            if (!_ws.ContainsKey(wsId))
            {
                // The first workstation row is cached; InitByWsIdWsCutParamsParam reads its type
                // from here.
                _ws[wsId] = Ws_Factory.GetById(wsId).GetFirst();
            }
            return _ws[wsId];
        }

        public Tooling_Table GetToolingTable()
        {
            // Whole tooling table for the current company, loaded once and returned as the same
            // instance.
            if (_tooling == null)
                _tooling = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
            return _tooling;
        }

        /// <summary>
        /// The cache is keyed by assembly alone, so the ratNedId of the first successful call
        /// decides the row kept for that assembly.
        /// </summary>
        public DataRow GetAssemblyInfos(int assId, int ratNedId = -1)
        {
            if (_assInfos == null)
                _assInfos = new Dictionary<int, DataRow>();
            // A null row stored for an assembly with no match is also returned from here without
            // querying again.
            if (_assInfos.ContainsKey(assId))
                return _assInfos[assId];

            SP_DataTable tab = null;
            try
            {
                // With ratNedId -1 the select reads "AS_THI AS_THI, AS_WEIGHT PRT_WEIGHT"; with 7
                // it reads "RTD_THI AS_THI, RTD_WEIGHT PRT_WEIGHT", so callers always see the same
                // column names.
                var query = string.Format("SELECT AS_L,AS_H,AS_W,{0} AS_THI,{1} PRT_WEIGHT,{2} AS_DESC FROM V_{3} WHERE AS_ID=@ASID", ratNedId <= 0 ? "AS_THI" : "RTD_THI", ratNedId > 0 ? "RTD_WEIGHT" : "AS_WEIGHT", PartWeight.DbField("AS_WEIGHT", true), Company.Db.CurrentModulePrefix);
                var comm = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddIntParameter(comm, "ASID", assId);
                if (ratNedId > 0)
                    ConnexionManager.PlmMain.AddIntParameter(comm, "RATNEDID", ratNedId);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comm,  out tab, false, false);
                DataRow row = null;

                // No matching row leaves row null, and that null is cached on the next line.
                if (tab.Rows.Count > 0)
                    row = tab.Rows[0];

                _assInfos.Add(assId, row);
                return row;
            }
            catch
            {
                // Any exception yields null and caches nothing, so a later call runs the query
                // again.
                return null;
            }
        }

        #endregion Getter or Loaded accessors

        #region Extractors
        /// <summary>
        /// Loading and unloading times each fall back to 30 when the parameter is missing or
        /// unreadable.
        /// </summary>
        public double GetLoadingTime(int wsId)
        {
            return GetParameterValue(wsId, global::abc.lch(6264), WsParamType.General).ToDouble(DefaultLoadTime);
        }
        public double GetUnloadingTime(int wsId)
        {
            return GetParameterValue(wsId, global::abc.lch(6146), WsParamType.General).ToDouble(DefaultUnloadTime);
        }
        public double GetMovingSpeed(int wsId)
        {
            // Falls back to 30000 when the workstation has no usable speed.
            return GetParameterValue(wsId, global::abc.lch(6162), WsParamType.General).ToDouble(DefaultWsMovingSpeed);
        }
        public double GetShotblasterLength(int wsId)
        {
            return GetParameterValue(wsId, global::abc.lch(6178), WsParamType.General).ToDouble(DefaultShotblasterLength);
        }
        /// <summary>
        /// With the default speed 30000 and a length of 3000, CalcTime gives 3000 / 30000 * 60 = 6.
        /// </summary>
        public double CalcMovingTime(double entityLength, int wsId)
        {
            return CalcTime(entityLength, GetMovingSpeed(wsId));
        }
        /// <summary>
        /// A missing or unreadable mode falls back to Always, which enables timing for both parts and
        /// nestings.
        /// </summary>
        public TimeCalcMod GetTimeCalculationMod(int wsId)
        {
            return GetParameterValue(wsId, global::abc.lch(6198), WsParamType.General).ToEnumType(TimeCalcMod.Always);
        }
        public bool UseTelsazoTime(int wsId)
        {
            // A missing or unreadable flag means false.
            return GetParameterValue(wsId, global::abc.lch(8007), WsParamType.General).ToBoolean(false);
        }
        /// <summary>
        /// Parts are timed when the mode is Always or Parts; Nestings leaves them out.
        /// </summary>
        public bool IsTimeCalculationEnabledForParts(int wsId)
        {
            // Reads the parameter on every call, though the parameter table itself comes from the
            // cache.
            var @enum = GetTimeCalculationMod(wsId);
            return @enum == TimeCalcMod.Always || @enum == TimeCalcMod.Parts;
        }
        /// <summary>
        /// Nestings are timed when the mode is Always or Nestings; Parts leaves them out.
        /// </summary>
        public bool IsTimeCalculationEnabledForNestings(int wsId)
        {
            var @enum = GetTimeCalculationMod(wsId);
            return @enum == TimeCalcMod.Always || @enum == TimeCalcMod.Nestings;
        }

        #endregion Extractors

        #region Static methods
        /// <summary>
        /// Divides length by speed and scales by 60, for example 1500 / 500 * 60 = 180.
        /// </summary>
        public static double CalcTime(double length, double speed)
        {
            // Zero or negative speed returns 0 instead of dividing, so a bad speed gives no time
            // rather than infinity or a negative value.
            if (speed <= 0)
                return 0;

            return length / speed * 60;
        }

        #endregion Static methods
    }
}
