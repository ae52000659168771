using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsPath;
using Jalvavel.Fnc.Entity;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    /// <summary>
    /// Production building tools
    /// </summary>
    /// 
    public static partial class NewProductionTreeHelper
    {
        #region Private Variables

        private const string START = "START";

        private static DataTable siDataTable = null;
        private static System.ComponentModel.ProgressChangedEventHandler reportProgress;
        private static ProcessProductionManager prodDataManager;
        private static SP_DataTable sspSpTable = null;
        private static Fabdet_Table prfFabdetTable = null;
        private static Dictionary<int, PrfEntity> prfSubAssemblyUccDictionary = null;
        private static bool checkLengths = false;
        private static int loadingAreaW;
        private static int referenceWorkshopId;
        private static int mainWorkshopId;
        private static int idMefOuv;
        private static int previousWorkshopId;
        private static int nextWorkshopId;
        private static int currentMefId;

        private static HashSet<int> workloadBdlIdList;
        private static HashSet<int> workloadBarIdList;

        #endregion

        #region Public Methods

        public static HashSet<int> FilteredBdlIds { get => workloadBdlIdList; set => workloadBdlIdList = value; }
        public static HashSet<int> FilteredBarIds { get => workloadBarIdList; set => workloadBarIdList = value; }

        /// <summary>
        /// La table tooling courante
        /// </summary>
        internal static Tooling_Table ToolingTable => prodDataManager?.ProcessProductionData?.ToolingTable;

        public static event System.ComponentModel.ProgressChangedEventHandler ReportProgress
        {
            add { reportProgress += value; }
            remove { reportProgress -= value; }
        }

        /// <summary>
        /// Creates the production tree / exports of production in JSON format
        /// 1 Main loading area
        /// 1 to N fabrication jobs
        /// N bundles / Each Bundle belongs to a fabrication job 
        /// N bars    / Each Bar belongs to a bundle
        /// N operations / Each operation belongs to a bar
        /// </summary>
        /// <param name="initialProdDataManager">The process production manager with initial data loaded (mefId)</param>
        /// <param name="wsAllowedList">List of available workshops</param> 
        /// <param name="loadingAreaWsId">id of the main machine where the loading area will be generated.</param>
        public static Project BuildTree(ProcessProductionManager initialProdDataManager, List<int> wsAllowedList, List<int> wsExcludedList, List<int> wsTryCutOnlyList, int loadingAreaWsId, bool currentPathOnly = false)
        {
            // Empty workshop lists or a missing or non-positive order id give null rather than an
            // empty project.
            if (wsAllowedList.Count <= 0)
            {
                return null;
            }

            if (initialProdDataManager == null)
            {
                return null;
            }

            if (initialProdDataManager.ProcessProductionData == null)
            {
                return null;
            }

            if (initialProdDataManager.ProcessProductionData.MefId <= 0)
            {
                return null;
            }

            return BuildTree(initialProdDataManager.ProcessProductionData.MefId, wsAllowedList, wsExcludedList, wsTryCutOnlyList, loadingAreaWsId, currentPathOnly);
        }

        public static Project BuildTree(int mefId, List<int> wsAllowedList, List<int> wsExcludedList, List<int> wsTryCutOnlyList, int loadingAreaWsId, bool currentPathOnly = false)
        {
            Project export;
            Guid guid;
            FabricationJob fabricationJob;
            if (wsAllowedList.Count <= 0)
            {
                return null;
            }

            if (mefId <= 0)
            {
                return null;
            }

            Log.WriteLog(LogEventType.Debug, @"CreateProductionTree Enter");
            // Cached tables from a previous build are dropped first so one tree never mixes data
            // from another order.
            Reset();
            // Take the last id
            currentMefId = mefId;
            Log.WriteLog(LogEventType.Debug, @"Create Guid");

            guid = System.Guid.NewGuid();
            Log.WriteLog(LogEventType.Debug, @"Create Project");

            // Serialization object
            export = new Project(guid.ToString(), "ProductionLine") { LengthsChecked = checkLengths };

            // Add the work load calculator
            Log.WriteLog(LogEventType.Debug, @"Add work load");
            // The layout must exist before jobs are added, since building jobs resolves workshops
            // against it.
            CreateWorkload(export, wsAllowedList, wsExcludedList, loadingAreaWsId);

            // Add the jobs' fabrications, could be many if more than 1 point of load
            Log.WriteLog(LogEventType.Debug, @"Create FabricationJob");
            fabricationJob = new FabricationJob(currentPathOnly);
            export.FabricationJobs.Add(fabricationJob);
            CreateTreeFromNestings(export, mefId, wsAllowedList, wsExcludedList, wsTryCutOnlyList, fabricationJob, loadingAreaWsId);

            return export;
        }

        /// <summary>
        /// Builds one project holding a job for each order in the list that has fabrication info,
        /// all sharing a single layout.
        /// </summary>
        public static Project BuildWorkloadTree(Project export, HashSet<int> workloadMefList, List<int> wsAllowedList, List<int> wsTryCutOnlyList, List<int> wsExcludedList, int loadingAreaWsId)
        {
            Project proj;
            DataTable prfMef;
            FabricationJob fabricationJob;
            if (wsAllowedList.Count <= 0)
            {
                return null;
            }

            if (workloadMefList.Count <= 0)
            {
                return null;
            }

            if (export == null)
            {
                return null;
            }

            Reset();

            // The new project keeps the id of the given one, so callers can match the workload
            // result to it.
            proj = new Project(export.Id, "ProductionLine")
            {
                Workload = true,
                LengthsChecked = checkLengths,
            };

            CreateWorkload(proj, wsAllowedList, wsExcludedList, loadingAreaWsId);

            foreach (var mefId in workloadMefList)
            {
                // Orders with no info row are skipped silently, so the project can end up with
                // fewer jobs than orders.
                prfMef = Fabjob_Factory.GetMefInfoForSimul(mefId);

                if (prfMef != null)
                {
                    if (prfMef.Rows.Count > 0)
                    {
                        var isMain = prfMef.Rows[0]["PRF_MAIN"].ToBoolean();
                        _ = isMain;

                        // Workload jobs always follow the current path only, whatever the
                        // single-order build uses.
                        fabricationJob = new FabricationJob(onlyCurrentPath: true);
                        proj.FabricationJobs.Add(fabricationJob);

                        CreateTreeFromNestings(proj, mefId, wsAllowedList, wsExcludedList, wsTryCutOnlyList, fabricationJob,
                            loadingAreaWsId);
                    }
                }
            }

            return proj;
        }

        /// <summary>
        /// This flag is static, so it applies to every later build until changed and is copied into
        /// each project as LengthsChecked.
        /// </summary>
        public static void SetCheckLength(bool value)
        {
            checkLengths = value;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Cree les postes de chargement et dechargement et 
        /// créer les parcours des postes de travail de l'usine
        /// </summary>
        /// <param name="export">creation des postes</param>
        /// <param name="wsAllowedList">postes autorisés</param>
        /// <param name="wsExcludedList">postes non autorisés</param>
        private static void CreateWorkload(Project export, List<int> wsAllowedList, List<int> wsExcludedList, int loadingAreaWsId)
        {
            Machine machine;
            Ws_Row row;
            var loadingAreaWs = loadingAreaWsId;

            RaiseOnProgress(ProgressArgType.WidthPixel, 0, Traduction.TradWord("Creating Layout"));

            // Nouveau layout du off line simulator
            export.Layout = new Layout(CurrentCompany.Name.Trim());

            // Chargement des libellés de la table PRFWS
            Ws_Table wsList = NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);

            // The loading area takes the name of the first workshop in company order that is
            // neither a loading nor an unloading type and is not one of the listed test workshops.
            var wsValue = wsList
                .Where(ws =>
                    ws.WS_TYPint != (int)WsType.Loading
                    && ws.WS_TYPint != (int)WsType.Unloading
                    //Parfois pas à jour en DB, on ignore
                    && ws.WS_NAM.ToString().Trim() != "TEST_WALL_ROBOT"
                    && ws.WS_NAM.ToString().Trim() != "TEST_ROB"
                    && ws.WS_NAM.ToString().Trim() != "TEST_ASSEMBL"
                    && ws.WS_NAM.ToString().Trim() != "TEST_ASSEMBL_A"
                    && ws.WS_NAM.ToString().Trim() != "TEST_ASSEMBL_B")
                .Select(ws => ws.WS_NAM.ToString())
                .FirstOrDefault();

            // With no such workshop the loading area is still created, named UNKNOWN, because
            // routes below always address LoadingAreas[0].
            if (wsValue == null)
            {
                wsValue = "UNKNOWN";
            }

            export.Layout.LoadingAreas.Add(new LoadingArea(wsValue));
            var wsPathTable = WsPath_Factory.GetByCpyId(CurrentCompany.ID, false);

            // Frise de progression
            RaiseOnProgress(ProgressArgType.WidthPixel, 25000, Traduction.TradWord("Creating Workshops"));

            //Boucle sur les tous les postes qui ont des parcours de la table PrfWsPath
            for (var i = 0; i < wsList.Count; i = i + 1)
            {
                row = wsList[i];

                //On prend tous les postes mais si le poste n'a pas de parcours associe alors le WSId est null
                int wsId = row.WS_ID.ToInt32();
                // A workshop is kept only if at least one path in PrfWsPath involves it; the query
                // is formatted with the id twice so it can match either end of a path.
                if (wsPathTable.SelectDataRows(string.Format(NormeLin.Plm.WsPath.wsPath.Query.ID, wsId, wsId)).Count() > 0)
                {
                    // A null or empty allowed list means every workshop with a path is allowed.
                    if (wsAllowedList != null && wsAllowedList.Count > 0)
                    {
                        if (!wsAllowedList.Contains(wsId))
                        {
                            continue;
                        }
                    }

                    // Postes pas exclus ou qui ne servent pas au calcul de charge
                    if (loadingAreaWs <= 0 || loadingAreaWs != wsId)
                    {
                        // Unloading and edge-side workshops both go to the unloading areas instead
                        // of the machines, so route targets must be searched in both lists.
                        if (row.WS_TYPint != (int)WsType.Unloading && row.WS_TYPint != (int)WsType.EdgeSide)
                        {
                            machine = new Machine(row.WS_NAM.ToString(), row.WS_ID.ToInt32())
                            {
                                ExtendedId = row.WS_DES.ToString().Trim()
                            };
                            var wsPrm = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByWsIdWithNam(wsId);
                            if (wsPrm != null && wsPrm.Count > 0)
                            {
                                // The filter is reset before each key, so BarMaxLen and
                                // BarMaxLenExit each read the first row for their own key; a
                                // missing or unconvertible value leaves -1 or the machine default.
                                wsPrm.Filter = string.Format("BPM_KEY='{0}'", "DFLT_BAR_LEN");
                                if (wsPrm.Count > 0)
                                {
                                    machine.BarMaxLen = wsPrm[0].WPM_N.ToDouble(-1);
                                }
                                wsPrm.Filter = string.Format("BPM_KEY='{0}'", "DFLT_BAR_LEN_EXIT");
                                if (wsPrm.Count > 0)
                                {
                                    machine.BarMaxLenExit = wsPrm[0].WPM_N.ToDouble(-1);
                                }
                            }
                            export.Layout.Machines.Add(machine);
                        }
                        else
                        {
                            export.Layout.UnloadingAreas.Add(new Machine(row.WS_NAM.ToString(), row.WS_ID.ToInt32()));
                        }
                    }
                }
            }

            RaiseOnProgress(ProgressArgType.WidthPixel, 50000, Traduction.TradWord("Creating Routes"));

            //On connecte les postes de travail entre eux en utilisant les parcours de la table PrfWsPath
            for (var i = 0; i < wsPathTable.Count; i = i + 1)
            {
                var row1 = wsPathTable[i];

                // A path is dropped as soon as either of its non-null ends is outside the allowed
                // list; a null end never excludes it.
                if (wsAllowedList != null && wsAllowedList.Count > 0)
                {
                    if (row1.WS1_ID != System.DBNull.Value)
                    {
                        if (!wsAllowedList.Contains(row1.WS1_ID.ToInt32()))
                        {
                            continue;
                        }
                    }
                    if (row1.WS2_ID != System.DBNull.Value)
                    {
                        if (!wsAllowedList.Contains(row1.WS2_ID.ToInt32()))
                        {
                            continue;
                        }
                    }
                }

                if (loadingAreaWs <= 0 || row1.WS2_ID.ToInt32() != loadingAreaWs)
                {
                    // ws1 = loading area => goes to ws2
                    if (loadingAreaWs <= 0 ?
                        row1.WS1_ID == System.DBNull.Value :
                        row1.WS1_ID.ToInt32() == loadingAreaWs)
                    {
                        // The target is searched among machines, then unloading areas; a target
                        // that was not created is not linked.
                        var loadTarget = export.Layout.Machines.GetById(row1.WS2_ID.ToInt32())
                            ?? export.Layout.UnloadingAreas.GetById(row1.WS2_ID.ToInt32());
                        if (loadTarget != null)
                        {
                            export.Layout.LoadingAreas[0].Links.Add(new DownLink(loadTarget));
                        }
                    }
                    // normal case : ws1 goes to ws2
                    else
                    {
                        var endPoint = export.Layout.Machines.GetById(row1.WS2_ID.ToInt32());

                        // cas d'un déchargement
                        if (endPoint == null)
                        {
                            endPoint = export.Layout.UnloadingAreas.GetById(row1.WS2_ID.ToInt32());
                        }

                        // cas standard
                        if (endPoint != null)
                        {
                            // The source is looked up among machines only; a path whose source
                            // was filtered out, is an unloading or edge-side workshop, or is the
                            // loading area itself is skipped.
                            var startPoint = export.Layout.Machines.GetById(row1.WS1_ID.ToInt32());
                            if (startPoint != null)
                            {
                                startPoint.Links.Add(new DownLink(endPoint));
                            }
                        }
                    }
                }
            }

            // The tooling table is loaded only once per cache lifetime, using the allowed and
            // excluded lists of the first call after the cache is cleared.
            if (sspSpTable == null)
            {
                var cmd = ConnexionManager.PlmMain.GetCommand(Queries.PrfGroupToolingOnPerimetrQry(wsAllowedList, wsExcludedList));
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sspSpTable);
            }
        }

        #endregion
    }
}
