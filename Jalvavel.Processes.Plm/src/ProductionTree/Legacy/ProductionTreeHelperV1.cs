using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsPath;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    /// <summary>
    /// Helper class for production tree operations.
    /// </summary>
    public static partial class ProductionTreeHelperV1
    {
        /***********************
         * Private static flags*
         **********************/

        #region Private static fields...
        private const string StartStep = "START";

        /// <summary>
        /// For current permutation.
        /// </summary>
        /// <remarks>This is for palettisation algorithm.</remarks>
        private static DataTable _currentPermutation;

        /// <summary>
        /// For ReportProgress event.
        /// </summary>
        private static System.ComponentModel.ProgressChangedEventHandler _reportProgress;

        /// <summary>
        /// Production manager.
        /// </summary>
        private static ProcessProductionManager _productionManager;

        /// <summary>
        /// To store ProdTols_Row.
        /// </summary>
        /// <remarks>This is for palettisation algorithm.</remarks>
        private static SP_DataTable _prodTools;

        /// <summary>
        /// Store all the Fabdet_Row to iterate only once the Fabdet_Table.
        /// </summary>
        /// <remarks>Treat only on Fabjob associated to mef.</remarks>
        private static Fabdet_Table _fabdets;

        /// <summary>
        /// prf id dico to speed up process (avoid call to queries).
        /// </summary>
        private static Dictionary<int, PrfEntity> _prfById;

        /// <summary>
        /// Wether or not to check the lengths of the bars.
        /// </summary>
        private static bool _checkLengths;

        /// <summary>
        /// Length of most common length.
        /// </summary>
        private static int _mostCommonLength;

        /// <summary>
        /// Millimeters.
        /// </summary>
        private static int _millimeters;

        /// <summary>
        /// Occurrences in most common length.
        /// </summary>
        private static int _mostCommonLengthOccurrences;

        /// <summary>
        /// How many bar to cut.
        /// </summary>
        private static int _barsToCut;

        /// <summary>
        /// How many count to process.
        /// </summary>
        private static int _countToProcess;

        /// <summary>
        /// Transitory attribute, to store mef_id.
        /// </summary>
        private static int _transitoryMefId;

        /// <summary>
        /// Mef id, for fabjob of level 0 or 4.
        /// </summary>
        private static int _mefId;

        /// <summary>
        /// Bdl Ids concerned by the workload.
        /// </summary>
        private static HashSet<int> _filteredBdlIds;

        /// <summary>
        /// Bar Ids concerned by the workload.
        /// </summary>
        private static HashSet<int> _filteredBarIds;

        #endregion
        /********************
         * Public properties*
         *******************/

        #region Public static properties...
        public static HashSet<int> FilteredBdlIds
        {
            get { return _filteredBdlIds; }
            set { _filteredBdlIds = value; }
        }

        public static HashSet<int> FilteredBarIds
        {
            get { return _filteredBarIds; }
            set { _filteredBarIds = value; }
        }

        internal static Tooling_Table ToolingTable
        {
            // Returns null until a production manager with production data has been set.
            get { return _productionManager?.ProcessProductionData?.ToolingTable; }
        }
        #endregion
        /**********************
         * Public static events*
         *********************/

        #region Public static events...
        /// <summary>
        /// To report progress during operations that have to be long (the UI then would have to be kept responsive).
        /// </summary>
        public static event System.ComponentModel.ProgressChangedEventHandler ReportProgress
        {
            // The handler is stored in a static delegate, so subscribers stay attached across
            // builds until they are removed explicitly.
            add
            {
                _reportProgress += value;
            }
            remove
            {
                _reportProgress -= value;
            }
        }
        #endregion
        /***********
         * Methods *
         **********/

        #region Public static methods...

        /// <summary>
        /// Main function to build the production tree.
        /// </summary>
        /// <param name="initialProdDataManager">ProcessProductionManager that contain mef_id.</param>
        /// <param name="wsAllowedList">Only machine which id are in the list will be taken into account.</param>
        /// <param name="wsExcludedList">Only machine which id are not in the list will be taken into account.</param>
        /// <param name="wsTryCutOnlyList">Only relevant with multicut algorithm ; machine which id are in the list will be tried first for cutting, but the bar can be sent to another.</param>
        /// <param name="currentPathOnly">Indicate if tree must be built with the gived paths by the nomenclature or if it must build all the paths (including replacement)</param>
        public static Project BuildTree(
            ProcessProductionManager initialProdDataManager,
            List<int> wsAllowedList,
            List<int> wsExcludedList,
            List<int> wsTryCutOnlyList,
            bool currentPathOnly = false)
        {
            // An empty allowed list makes the build return null instead of an empty tree; a null
            // list throws here before any other check.
            if (wsAllowedList.Count <= 0) return null;
            if (initialProdDataManager == null) return null;
            if (initialProdDataManager.ProcessProductionData == null) return null;
            if (initialProdDataManager.ProcessProductionData.MefId <= 0) return null;

            // This overload only checks that an order id is present on the manager and then hands
            // it to the id-based build.
            return BuildTree(
                initialProdDataManager.ProcessProductionData.MefId,
                wsAllowedList,
                wsExcludedList,
                wsTryCutOnlyList,
                currentPathOnly);
        }

        public static Project BuildTree(
            int mefId,
            List<int> wsAllowedList,
            List<int> wsExcludedList,
            List<int> wsTryCutOnlyList,
            bool currentPathOnly = false)
        {
            if (wsAllowedList.Count <= 0) return null;
            if (mefId <= 0) return null;

            // ResetData runs before the project is created, and the project copies the current
            // length-check flag, so SetCheckLength has to be called before a build for the flag to
            // apply.
            ResetData();
            var guid = Guid.NewGuid();
            // The order id is kept in a static field, so concurrent builds would overwrite each
            // other's state; every build is expected to run on one thread at a time.
            _mefId = mefId;

            Project
                project = new Project(guid.ToString(), "Projet")
                {
                    LengthsChecked = _checkLengths
                };

            BuildLayout(
                project,
                wsAllowedList,
                wsExcludedList);

            // Exactly one fabrication job is created for the single order, and FillFabricationJob fills it after
            // the layout exists, since jobs refer to the machines it holds.
            var job = new FabricationJob(currentPathOnly);
            project.FabricationJobs.Add(job);

            FillFabricationJob(
                project,
                mefId,
                wsAllowedList,
                wsExcludedList,
                wsTryCutOnlyList,
                job);

            return project;
        }

        /// <summary>
        /// Builds one project holding a job for each order in the workload, reusing the id of the
        /// project passed in; the layout is built once and shared by all jobs.
        /// </summary>
        public static Project BuildWorkloadTree(
            Project export,
            HashSet<int> workloadMefList,
            List<int> wsAllowedList,
            List<int> wsTryCutOnlyList,
            List<int> wsExcludedList)
        {
            if (wsAllowedList.Count <= 0) return null;
            if (workloadMefList.Count <= 0) return null;
            if (export == null) return null;

            ResetData();

            Project project = new Project(export.Id, "Projet");
            project.LengthsChecked = _checkLengths;
            project.Workload = true;

            BuildLayout(
                project,
                wsAllowedList,
                wsExcludedList);

            FabricationJob workloadJob;

            // An order with no simulation info gets no job and is skipped without any report, so
            // the job count can be lower than the workload size.
            foreach (var mef in workloadMefList)
            {
                var dataV = Fabjob_Factory.GetMefInfoForSimul(mef);

                if (dataV != null && dataV.Rows.Count > 0)
                {
                    // Each order carries its own current-path-only flag, which defaults to false
                    // when the value is missing or not a boolean.
                    var currentPathOnly = ObjectExtensions.ToBoolean(dataV.Rows[0][global::abc.lch(17027)], false);

                    workloadJob = new FabricationJob(currentPathOnly);

                    project.FabricationJobs.Add(workloadJob);

                    FillFabricationJob(
                        project,
                        mef,
                        wsAllowedList,
                        wsExcludedList,
                        wsTryCutOnlyList,
                        workloadJob);
                }
            }

            return project;
        }

        public static void SetCheckLength(bool value)
        {
            _checkLengths = value;
        }
        #endregion
        /********************
         * Private methods  *
         *******************/

        #region Building the tree...

        private static void BuildLayout(
            Project project,
            List<int> wsAllowedList,
            List<int> wsExcludedList)
        {
            // Progress goes through a fixed series of START values, here 0, then 25000 and 50000,
            // as loading moves through its stages.
            RaiseReportProgress(
                ProgressArgType.Info,
                0,
                Traduction.TradWord(global::abc.lch(16970)));

            int
                wsid;

            WSPARAM_Table
                wsparam;

            project.Layout = new Layout(CurrentCompany.Name.Trim());

            project.Layout.LoadingAreas.Add(new LoadingArea(global::abc.lch(16993)));

            Ws_Table
                wss = Ws_Factory.GetByCpyId(
                    CurrentCompany.ID);

            WsPath_Table
                paths = WsPath_Factory.GetByCpyId(
                    CurrentCompany.ID);


            RaiseReportProgress(
                ProgressArgType.Info,
                25000,
                Traduction.TradWord(global::abc.lch(16999)));

            foreach (Ws_Row ws in wss)
            {
                wsid = ObjectExtensions.ToInt32(ws.WS_ID, 0);

                //If the current machine is not part of the ws_path (no link with other machine), do not create it.
                if (paths.SelectDataRows(string.Format(global::abc.lch(16904), wsid, wsid)).Count() <= 0) continue;

                // A null or empty allowed list keeps every station here, although the public entry
                // points return null before reaching this when the list is empty.
                if (wsAllowedList != null && wsAllowedList.Count > 0)
                    if (!wsAllowedList.Contains(wsid)) continue;

                // Station types 9 and 99 become unloading areas and get no bar length parameters;
                // every other type becomes a machine.
                if (ws.WS_TYPint != 9 && ws.WS_TYPint != 99)
                {
                    var machine = new Machine(ws.WS_NAM.ToString(), ObjectExtensions.ToInt32(ws.WS_ID, 0));

                    wsparam = WSPARAM_Factory.GetByWsIdWithNam(wsid, null);

                    machine.ExtendedId = ws.WS_DES.ToString().Trim();

                    if (wsparam != null && wsparam.Count > 0)
                    {
                        // The parameter table is re-filtered for each setting, and Count then
                        // reflects only the filtered rows; a missing or unreadable value leaves
                        // -1.
                        wsparam.Filter = string.Format(global::abc.lch(16917), global::abc.lch(16931));

                        if (wsparam.Count > 0)
                            machine.BarMaxLen = ObjectExtensions.ToDouble(wsparam[0].WPM_N, -1);

                        wsparam.Filter = string.Format(global::abc.lch(16917), global::abc.lch(16951));

                        if (wsparam.Count > 0)
                            machine.BarMaxLenExit = ObjectExtensions.ToDouble(wsparam[0].WPM_N, -1);
                    }

                    project.Layout.Machines.Add(machine);
                }
                else
                {
                    project.Layout.UnloadingAreas.Add(
                        new Machine(ws.WS_NAM.ToString(),
                        ObjectExtensions.ToInt32(ws.WS_ID, 0)));
                }
            }

            RaiseReportProgress(
                ProgressArgType.Info,
                50000,
                Traduction.TradWord(global::abc.lch(16858)));

            // Links are built after all machines and unloading areas exist, because each link
            // needs its two ends already present in the layout.
            foreach (WsPath_Row path in paths)
            {
                // A path is kept only when every non-null end is in the allowed list; a null
                // upstream end marks a loading-area path and is not checked.
                if (wsAllowedList != null && wsAllowedList.Count > 0)
                {
                    if (path.WS1_ID != DBNull.Value)
                        if (!wsAllowedList.Contains(ObjectExtensions.ToInt32(path.WS1_ID, 0))) continue;

                    if (path.WS2_ID != DBNull.Value)
                        if (!wsAllowedList.Contains(ObjectExtensions.ToInt32(path.WS2_ID, 0))) continue;
                }

                // A path with no upstream machine starts at the single loading area added earlier,
                // which is always index 0; its downstream machine is looked up among Machines
                // only, so a missing id drops the path without a link.
                if (path.WS1_ID == DBNull.Value)
                {
                    Machine first = project.Layout.Machines.GetById(ObjectExtensions.ToInt32(path.WS2_ID, 0));

                    if (first != null)
                        project.Layout.LoadingAreas[0].Links.Add(
                            new DownLink(first));
                }
                else
                {
                    // The downstream end may be a machine or an unloading area, so both
                    // collections are searched; when neither holds the id the path is dropped
                    // without a link.
                    Machine down = project.Layout.Machines.GetById(ObjectExtensions.ToInt32(path.WS2_ID, 0));

                    if (down == null)
                        down = project.Layout.UnloadingAreas.GetById(ObjectExtensions.ToInt32(path.WS2_ID, 0));

                    // The upstream end is looked up among Machines only, so a path whose
                    // upstream id is an unloading area or a filtered-out station is dropped.
                    Machine up = project.Layout.Machines.GetById(ObjectExtensions.ToInt32(path.WS1_ID, 0));

                    if (down != null && up != null)
                    {
                        up.Links.Add(
                                new DownLink(down));
                    }
                }
            }

            // The perimeter tooling groups are queried only while the cached table is still null,
            // so every later build reuses the first result even when it is called with different
            // allowed or excluded lists.
            if (_prodTools == null)
            {
                var cmd = ConnexionManager.PlmMain.GetCommand(Queries
                    .PrfGroupToolingOnPerimetrQry(
                    wsAllowedList,
                    wsExcludedList));

                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref _prodTools);
            }
        }
        #endregion
    }
}
