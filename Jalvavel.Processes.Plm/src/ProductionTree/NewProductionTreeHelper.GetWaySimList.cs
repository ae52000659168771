/*
 * Prepares simulation input from a production entity's WayValidTable4Sim rows. GetWaySimList picks
 * the ways usable at a given level and workshop, can move the starting point to a loading-area
 * workshop, and sets a cut flag from the per-way WS_KO maxima. GetOperSimList groups rows from a
 * starting level upward into per-level, per-workshop lists of operation tuples. Debug progress
 * messages are raised only when IsModeDebugTech is set.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static partial class NewProductionTreeHelper
    {
        /// <summary>
        /// Returns the ways selected for level inputPrsyraNo at workshop prevWs, the level actually
        /// used, and the cut flag.
        /// </summary>
        static (HashSet<int> wayList, int prsyraNo, bool cut) GetWaySimList(ProductionEntity productionEntity, int inputPrsyraNo, int prevWs, List<int> allowed, List<int> excluded, int loadingAreaWS)
        {
            var prsyraNo = inputPrsyraNo;

            #region 1. wayErrorList - список маршрутов из WayError
            if (Variables.IsModeDebugTech)
                RaiseOnProgress(ProgressArgType.Info, 100, "--- --- --- --- --- 1. Start -wayErrorList- " + productionEntity.DisplayName);
            var wayError = new List<int>();
            foreach (var we in productionEntity.WayError)
                if (!wayError.Contains(we.Way))
                    wayError.Add(we.Way);
            #endregion

            #region 2. wayWarningList - список маршрутов не реализуемых по WorkShop
            if (Variables.IsModeDebugTech)
                RaiseOnProgress(ProgressArgType.Info, 100, "--- --- --- --- --- 2. Start -wayWarningList- " + productionEntity.DisplayName);

            // A negative level means the caller gave none, so the level of the first row for the
            // loading-area workshop is used instead and prevWs becomes that workshop. If no row
            // matches, FirstOrDefault yields 0, so the search starts at level 0. Example:
            // loadingAreaWS 5 whose first row is at level 3 gives prsyraNo 3 and prevWs 5.
            if (loadingAreaWS > 0 && prsyraNo < 0)
            {
                var tmpList = productionEntity.WayValidTable4Sim.AsEnumerable().Where(w => w.WS_ID.ToInt32() == loadingAreaWS);
                var levelMax = tmpList.Select(w => w.GWW_LEVEL.ToInt32()).FirstOrDefault();
                if (levelMax >= 0)
                {
                    prevWs = loadingAreaWS;
                    prsyraNo = levelMax;
                }
            }

            var wayWSMaxLevel = productionEntity.WayValidTable4Sim.AsEnumerable()
                .GroupBy(w => w.GWW_WAY.ToInt32())
                .Select(g => new Tuple<int, int>(g.Key, g.Max(r => r.WS_KO.ToInt32())))
                .ToList();
            var cut = false;
            // cut is true only when there is at least one way and every way's highest WS_KO is
            // positive; an empty table leaves it false. Example: maxima 2 and 1 give true, maxima
            // 2 and 0 give false.
            if (wayWSMaxLevel.Count > 0)
                cut = !wayWSMaxLevel.Any(t => t.Item2 <= 0);

            var wayWarning = wayWSMaxLevel.Where(t => t.Item2 > 0).Select(t => t.Item1).ToList();
            #endregion

            #region 3. wayList - список маршрутов подходящих для симуляции
            var w0 = productionEntity.WayValidTable4Sim.AsEnumerable()
                .Where(w => excluded.Contains(w.GWW_WAY.ToInt32()))
                .Select(w => w.GWW_WAY.ToInt32()).Distinct().Where(wwz => excluded.Contains(wwz));


            // Keeps the ways at the chosen level and workshop that have at least one row with a
            // WS_EXC of zero or more, since a null WS_EXC counts as -1. Example: a way whose rows
            // have WS_EXC null and 2 has maximum 2 and stays, while a way with only nulls has
            // maximum -1 and is dropped.
            var w1 = productionEntity.WayValidTable4Sim.AsEnumerable()
                .Where(w => w.GWW_LEVEL.ToInt32() == prsyraNo && w.WS_ID.ToInt32() == prevWs)
                .Select(w => new
                {
                    way = w.GWW_WAY.ToInt32(),
                    cutwsinc = w.WS_INC?.ToInt32() ?? 0,
                    included = w.WS_INC?.ToInt32() ?? 0,
                    excluded = w.WS_EXC?.ToInt32() ?? -1
                })
                .GroupBy(w => w.way)
                .Select(g => new
                {
                    way = g.Key,
                    cutwsincmax = g.Max(w => w.cutwsinc),
                    includedmax = g.Max(w => w.included),
                    excludedmax = g.Max(w => w.excluded),
                })
                .Where(w => -1 < w.excludedmax)
                .Select(w => w.way)
                .Distinct().ToList();

            if (Variables.IsModeDebugTech)
                RaiseOnProgress(ProgressArgType.Info, 100, "--- --- --- --- --- 3. Start -wayList- " + productionEntity.DisplayName);
            // The selected ways are passed to GetWayListMax4Sim as a set, and its result is the
            // way list that is returned.
            var wayList = productionEntity.GetWayListMax4Sim(new HashSet<int>(w1));
            if (Variables.IsModeDebugTech)
                RaiseOnProgress(ProgressArgType.Info, 100, "--- --- --- --- --- 3. Close -wayList- " + productionEntity.DisplayName);
            #endregion

            // prsyraNo is returned because the loading area may have replaced the level given by
            // the caller.
            return (wayList, prsyraNo, cut);
        }

        /// <summary>
        /// Builds one entry per (level, workshop) pair for the rows at loadingAreaLevel or above.
        /// Each entry holds the TolId, TOL_VIR, quantity and GWW_USI of its rows, with USI_CUT and
        /// GWW_OBL read as booleans. Rows are sorted by level first, and GroupBy keeps the order in
        /// which keys first appear, so entries come out in ascending level order.
        /// </summary>
        private static List<(
            (int level, int ws) key,
            List<(
                int TolId,
                int virtid,
                int qty,
                int gwwusi,
                bool oper,
                bool defect
            )> operList
        )> GetOperSimList(ProductionEntity productionEntity, int loadingAreaLevel)
        {
            #region 1. превращаем таблицу в лист операций по комплектам - OperSim

            var wwo = productionEntity.WayValidTable4Sim.AsEnumerable()
                        .Where(w => loadingAreaLevel <= w.GWW_LEVEL.ToInt32())
                        .OrderBy(w => w.GWW_LEVEL.ToInt32())
                        .GroupBy(w => (w.GWW_LEVEL.ToInt32(), w.WS_ID.ToInt32()), (l, d) =>
                            (l, d
                                .Select(dd => (
                                    dd.TOL_ID.ToInt32(),
                                    dd.TOL_VIR.ToInt32(),
                                    dd.USI_QTY.ToInt32(),
                                    dd.GWW_USI.ToInt32(),
                                    dd.USI_CUT.ToBoolean(),
                                    dd.GWW_OBL.ToBoolean()
                                ))
                                .ToList()))
                        .ToList();

            #endregion

            return wwo;
        }
    }
}
