/*
 * Picks workstation numbers and way numbers out of the WayValidTable rows of production entities.
 * Rows are filtered by fixed column conditions and by optional allowed and excluded lists, where a
 * null list means no restriction. For a single bar, the workstations come straight from the
 * qualifying rows. For a bundle, each bar is reduced to the workstations on its fully valid ways,
 * and the sets from all bars are intersected. The way-maximum lookup filters ways by inclusion and
 * exclusion, then hands the survivors to the entity's GetWayListMax.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Processes.Plm.ProductionTree.Legacy;

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    #region " PROC 2.0 LEGACY "

    public static partial class ProductionTreeHelperV1
    {
        #region " METHODS "
        /// <summary>
        /// Returns each distinct positive WS_ID from rows that have a positive way, WAY_INC of 0,
        /// W_OTH of 0, 2 or 4, and either WBB_BUF1 or WS_KW at 0. A non-null allowed list narrows
        /// the workstation numbers, and a non-null excluded list removes them.
        /// </summary>
        private static List<int> GetWsListByEntry(ProductionEntity_Bar barPE, List<int> allowed, List<int> excluded)
        {
            return barPE.WayValidTable.AsEnumerable().Where(w =>
                    (w.WS_ID.ToInt32(0) > 0 && w.GWW_WAY.ToInt32(0) > 0 &&
                    w.WAY_INC.ToInt32(0) == 0 && (w.W_OTH == 0 || w.W_OTH == 2 || w.W_OTH == 4) &&
                    (w.WBB_BUF1 == 0 || w.WS_KW == 0) &&
                    (allowed == null || allowed.Contains(w.WS_ID.ToInt32(0))) &&
                    (excluded == null || !excluded.Contains(w.WS_ID.ToInt32(0))))
                ).Select(w => w.WS_ID.ToInt32(0)).Distinct().ToList();
        }

        /// <summary>
        /// Returns the workstations shared by every bar of the bundle, or null when the bundle has
        /// no bars; an empty list means the bars share none. For example, bar sets {3,5} and {5,7}
        /// give {5}.
        /// </summary>
        private static List<int> GetWsListByEntry1(ProductionEntity_Bundle bundlePE, List<int> allowed, List<int> excluded)
        {
            List<int> result = null;

            var explodingWs = bundlePE.WayValidTable.AsEnumerable().Where(w =>
                    (w.WS_ID.ToInt32(0) > 0 && w.GWW_WAY.ToInt32(0) > 0 &&
                    w.WAY_INC.ToInt32(0) == 0 && (w.W_OTH == 0 || w.W_OTH == 2 || w.W_OTH == 4) &&
                    (w.WBB_BUF1 == 0 || w.WS_KW == 0) &&
                    (allowed == null || allowed.Contains(w.WS_ID.ToInt32(0))) &&
                    (excluded == null || !excluded.Contains(w.WS_ID.ToInt32(0))))
                ).Select(w => w.WS_ID.ToInt32(0)).Distinct();

            foreach (var barPE in bundlePE.BradavanProductionEntityBar)
            {
                // This query selects way numbers, not workstations, from the bar rows that pass
                // the same filter as the single-bar method.
                List<int> ws = barPE.WayValidTable.AsEnumerable().
                Where(w =>
                        (w.WS_ID.ToInt32(0) > 0 && w.GWW_WAY.ToInt32(0) > 0 &&
                        w.WAY_INC.ToInt32(0) == 0 && (w.W_OTH == 0 || w.W_OTH == 2 || w.W_OTH == 4) &&
                        (w.WBB_BUF1 == 0 || w.WS_KW == 0) &&
                        (allowed == null || allowed.Contains(w.WS_ID.ToInt32(0))) &&
                        (excluded == null || !excluded.Contains(w.WS_ID.ToInt32(0))))
                    ).Select(w => w.GWW_WAY.ToInt32(0)).Distinct().ToList();

                List<int> bradavanWay = new List<int>();

                foreach (int way in ws)
                {
                    bool ret = true;
                    // A way is kept only if every one of its rows, including rows that failed the
                    // first filter, has WAY_INC 0 and W_OTH of 0, 2 or 4. A single row with W_OTH
                    // 1 drops the whole way.
                    var wayValid = barPE.WayValidTable.AsEnumerable().Where(w => w.GWW_WAY.ToInt32(0) == way).Select(w => (w.WAY_INC.ToInt32(0) == 0 && (w.W_OTH == 0 || w.W_OTH == 2 || w.W_OTH == 4)));

                    foreach (bool w in wayValid)
                        ret &= w;

                    if (ret)
                        bradavanWay.Add(way);
                }

                var bradavanWs = new List<int>();
                foreach (int way in bradavanWay)
                {
                    var wayValid = barPE.WayValidTable.AsEnumerable().Where(w => w.GWW_WAY.ToInt32(0) == way);

                    foreach (var w in wayValid)
                    {
                        // Rows without a positive GWW_USI, USI_CUT and WS_ID, or whose workstation
                        // is not allowed or is excluded, give no workstation, even on a kept way.
                        if (w.GWW_USI.ToInt32(0) <= 0 || w.USI_CUT.ToInt32(0) <= 0 || w.WS_ID.ToInt32(0) <= 0 ||
                            (allowed != null && !allowed.Contains(w.WS_ID.ToInt32(0))) ||
                            (excluded != null && excluded.Contains(w.WS_ID.ToInt32(0))))
                            continue;

                        bradavanWs.Add(w.WS_ID.ToInt32(0));
                    }
                }

                // The first bar seeds the result and keeps any repeated workstation. Each later
                // bar is intersected with it, and Intersect also removes duplicates.
                if (result == null)
                    result = new List<int>(bradavanWs);
                else
                    result = new List<int>(result.Intersect(bradavanWs));
            }

            return result;
        }
        private static HashSet<int> GetExplodeWayMax(ProductionEntity entryPE, int prsyraNo, int prevWs, List<int> allowed, List<int> excluded)
        {
            // Progress messages are raised only in technical debug mode and do not change the
            // returned set.
            if (Variables.IsModeDebugTech)
                RaiseReportProgress(ProgressArgType.Data, 100, "GetExplodeWayMax Entry WayValidErrors: " + entryPE.DisplayName);

            var wayError = new List<int>();
            foreach (var we in entryPE.WayError)
            {
                if (!wayError.Contains(we.Way)) { wayError.Add(we.Way); }
            }

            if (Variables.IsModeDebugTech)
                RaiseReportProgress(ProgressArgType.Data, 100, "GetExplodeWayMax Entry WayValidWarnings: " + entryPE.DisplayName);

            var wayWarning = entryPE.WayValidTable.AsEnumerable().GroupBy(g => g.GWW_WAY.ToInt32(0)).Select(g => new { Way = g.Key, MaxWarning = g.Max(r => r.WS_KO.ToInt32(0)) }).Where(r => r.MaxWarning > 0).Select(r => r.Way).ToList();

            var w0 = entryPE.WayValidTable.AsEnumerable().Where(w => allowed == null || allowed.Contains(w.GWW_WAY.ToInt32(0))).Select(w => w.GWW_WAY.ToInt32(0)).Distinct().Where(w => w == 0);

            // Here allowed is matched against way numbers, not workstations. Rows are grouped by
            // way, and a way survives only when its largest WAY_INC is 0 and none of its rows has
            // a positive WS_ID in excluded. For example, way 4 with WS_ID 12 and 15 and excluded
            // {15} is dropped.
            var list = entryPE.WayValidTable.AsEnumerable().Where(w => allowed == null || allowed.Contains(w.GWW_WAY.ToInt32(0))).Select(w => new
            {
                way = w.GWW_WAY.ToInt32(0),
                cutwsinc = w.WS_KT.ToInt32(0),
                included = w.WAY_INC.ToInt32(0),
                excluded = excluded == null ? 0 : ((w.WS_ID.ToInt32(0) > 0 && excluded.Contains(w.WS_ID.ToInt32(0))) ? 1 : 0)
            }).GroupBy(w => w.way).Select(g => new { way = g.Key, cutws = g.Max(w => w.cutwsinc), inc = g.Max(w => w.included), exc = g.Max(w => w.excluded) }).Where(w => w.inc == 0 && w.exc == 0).Select(w => w.way).Distinct().ToList();

            if (Variables.IsModeDebugTech)
                RaiseReportProgress(ProgressArgType.Data, 100, "GetExplodeWayMax WayValidTable.GetWayListMax: " + entryPE.DisplayName);

            // The surviving ways are passed as a set, so each way appears once, and whatever
            // GetWayListMax returns is the method's result.
            HashSet<int> wayMaxList = entryPE.GetWayListMax(new HashSet<int>(list), true);

            if (Variables.IsModeDebugTech)
                RaiseReportProgress(ProgressArgType.Data, 100, "GetExplodeWayMax WayValidTable.Get1: " + entryPE.DisplayName);

            return wayMaxList;
        }
        #endregion
    }
    #endregion
}
