/*
 * Turns one route's ordered workstation steps for the attached part's group into WayValidTable
 * rows, giving a new level to each step that adds a row. For each step it walks the workstation's
 * tools, skips tools removed for the group, and looks each tool up for the part, first in
 * PartToolTable and then in PartToolSubBarTable. Depending on obligation, workstation type, bundle
 * settings and the tool's PTO_USI flag, a tool adds a tool-less step row, a tool row, or nothing.
 * Tool rows with no successor at the next original level are then pruned, and the route's levels
 * are compacted.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsTool;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production
{
    public partial class ProductionEntity_Part : ProductionEntity
    {
        /// <summary>
        /// Builds the WayValidTable entries for one route of the part and then renumbers their
        /// levels. It runs at most once per route, because bradavanWsWay records each route after it is
        /// processed.
        /// </summary>
        private void OrderWayByWs(int idCatWs)
        {
            // Level counter for the new rows. It starts at -1 so that the first step that adds a
            // row gets level 0.
            int i = -1;

            if (WayValidTable == null)
                return;

            if (bradavanWsWay.IndexOf(idCatWs) >= 0)
                return;
            Nestdet_Row nRow = (Nestdet_Row)GetRowAttached();

            // Steps of this route for the part's group, in their original GWW_LEVEL order. The
            // filter is a DataTable expression built by string concatenation.
            DataRow[] arrWs = processProductionData.GrpWsWayTable.SelectDataRows("IDGRP = " + nRow.GRP_ID + " and GWW_WAY = " + idCatWs.ToString(), "GWW_LEVEL");

            foreach (DataRow dr in arrWs)
            {
                // Records whether the current step has already added a row, so i advances once per
                // step however many tools it adds. Example: steps at original levels 10, 20 and
                // 30, where 20 adds nothing, get levels 0 and 1.
                bool wayValidUsed = false;
                Ws_Row wsRow = processProductionData.WsTable.FindPrimaryKey(new object[] { dr["WS_ID"].ToInt32(0) });
                Ws_Row bundleWsRow = processProductionData.WsBundleParam.FindPrimaryKey(new object[] { dr["WS_ID"] });
                DataRow[] listToolingStock = wsRow.WsToolRows;

                foreach (DataRow tool in listToolingStock)
                {
                    // Only tools with no GrpWsToolRemovedTable entry for this group, workstation
                    // and tool are considered.
                    if (processProductionData.GrpWsToolRemovedTable.Select("IDGRP = " + dr["IDGRP"] + " and WS_ID = " + dr["WS_ID"] + " and TOL_ID = " + tool["TOL_ID"]).Length == 0)
                    {
                        PartTool_Row pTRow = processProductionData.PartToolTable.FindPrimaryKey(new object[] { nRow.PCE_ID.ToInt32(0), tool["TOL_ID"] });
                        int virtualTool = 0;

                        // A tool found only in PartToolSubBarTable is still used, but its tool row
                        // is flagged with TOL_VIR = 1.
                        if (pTRow == null)
                        {
                            pTRow = processProductionData.PartToolSubBarTable.FindPrimaryKey(new object[] { nRow.PCE_ID.ToInt32(0), tool["TOL_ID"] });

                            if (pTRow != null)
                                virtualTool = 1;
                        }

                        // The step row is skipped when the step is optional, has no bundle row or
                        // one with neither explosion nor generation set, and its workstation type
                        // is not -1.
                        bool usageSkipped = dr["GWW_OBL"].ToInt32(0) != 1 && (bundleWsRow == null || (bundleWsRow["BUNDLE_EXPLOSION"].ToInt32(0) != 1 && bundleWsRow["BUNDLE_GENERATE"].ToInt32(0) != 1)) && wsRow["WS_TYP"].ToInt32(0) != -1;

                        if (!usageSkipped && pTRow != null)
                        {
                            // Adds at most one tool-less row per route and workstation. Any
                            // existing row there with TOL_VIR 0 prevents it, including a
                            // non-virtual tool row.
                            if (WayValidTable.SelectDataRows("GWW_WAY = " + dr["GWW_WAY"] + " and WS_ID = " + dr["WS_ID"] + " and TOL_VIR = 0").Length == 0)
                            {
                                if (!wayValidUsed)
                                    i++;
                                WayValid_Row row = new WayValid_Row((DataTable)wayValidTable.GetTable());

                                row.WS_ID = dr["WS_ID"];
                                row.GWW_WAY = dr["GWW_WAY"];
                                row.GWW_LEVEL = i;
                                row.TOL_ID = System.DBNull.Value;
                                row.USI_QTY = pTRow.PTO_QTY;
                                row.USI_CUT = 0;
                                row.GWW_USI = 1;
                                row.GWW_OBL = dr["GWW_OBL"].ToInt32(0);

                                if (bundleWsRow != null)
                                {
                                    row.BUNDLE_EXPLOSION = bundleWsRow["BUNDLE_EXPLOSION"];
                                    row.BUNDLE_GENERATE = bundleWsRow["BUNDLE_GENERATE"];
                                }
                                else
                                {
                                    row.BUNDLE_EXPLOSION = 0;
                                    row.BUNDLE_GENERATE = 0;

                                }
                                row.WS_TYP = dr["WS_TYP"].ToInt32(0);
                                row.TOL_VIR = 0;
                                row.LEVEL_ORI = dr["GWW_LEVEL"].ToInt32(0);
                                wayValidTable.NewRow(row);
                                wayValidUsed = true;
                            }
                        }

                        // Because && binds tighter than ||, this reads pTRow != null || (optional
                        // && type != -1). As a result, a found tool adds a row only when PTO_USI
                        // is not 1. A missing tool adds a tool-less row with quantity 1 only when
                        // the step is obligatory or of type -1.
                        if (pTRow != null || dr["GWW_OBL"].ToInt32(0) != 1 && wsRow.WS_TYP.ToInt32(0) != -1)
                        {
                            if (pTRow == null || pTRow.PTO_USI.ToInt32(0) == 1)
                                continue;
                        }

                        if (!wayValidUsed)
                            i++;
                        WayValid_Row wayValidRow = new WayValid_Row((DataTable)WayValidTable.GetTable());

                        wayValidRow.WS_ID = dr["WS_ID"];
                        wayValidRow.GWW_WAY = dr["GWW_WAY"];
                        wayValidRow.GWW_LEVEL = i;

                        if (pTRow != null)
                        {
                            wayValidRow.TOL_ID = pTRow.TOL_ID;
                            wayValidRow.USI_QTY = pTRow.PTO_QTY;
                        }
                        else
                        {
                            wayValidRow.TOL_ID = System.DBNull.Value;
                            wayValidRow.USI_QTY = 1;
                        }
                        // A TOL_ID of DBNull goes through ToInt32(0) as 0. It is marked as a cut
                        // only if BradavanToolingCut contains 0.
                        if (processProductionData.BradavanToolingCut.IndexOf(wayValidRow.TOL_ID.ToInt32(0)) >= 0)
                        {
                            wayValidRow.USI_CUT = 1;
                        }
                        else
                            wayValidRow.USI_CUT = 0;

                        wayValidRow.GWW_USI = dr["GWW_USI"];

                        // Workstation type 9 is always recorded as obligatory, whatever GWW_OBL
                        // holds.
                        if (dr["WS_TYP"].ToInt32(0) != 9)
                            wayValidRow.GWW_OBL = dr["GWW_OBL"].ToInt32(0);
                        else
                            wayValidRow.GWW_OBL = 1;

                        if (bundleWsRow != null)
                        {
                            wayValidRow.BUNDLE_EXPLOSION = bundleWsRow["BUNDLE_EXPLOSION"];
                            wayValidRow.BUNDLE_GENERATE = bundleWsRow["BUNDLE_GENERATE"];
                        }
                        else
                        {
                            wayValidRow.BUNDLE_EXPLOSION = 0;
                            wayValidRow.BUNDLE_GENERATE = 0;
                        }

                        wayValidRow.WS_TYP = dr["WS_TYP"].ToInt32(0);
                        wayValidRow.TOL_VIR = virtualTool;
                        // LEVEL_ORI keeps the original group level. The pruning below compares
                        // this value, not the renumbered GWW_LEVEL.
                        wayValidRow.LEVEL_ORI = dr["GWW_LEVEL"].ToInt32(0);
                        wayValidRow.WS_CON = dr["WS_CON"].ToInt32(0);
                        wayValidTable.NewRow(wayValidRow);
                        wayValidUsed = true;
                    }
                }
            }

            bool tmp = false;

            // Only rows that carry a tool are candidates for pruning, so the tool-less step rows
            // always stay.
            DataRow[] arrValidWay = wayValidTable.SelectDataRows("GWW_WAY = " + idCatWs.ToString() + " and TOL_ID is not null", "GWW_LEVEL");

            foreach (DataRow drProd in arrValidWay)
            {
                // A tool row stays only if the route has some row whose original level is exactly
                // one higher. Example: original levels 1, 2 and 3 keep the tool rows at 1 and 2
                // and drop those at 3. With gaps such as 10 and 20, no tool row stays.
                if (wayValidTable.Select("GWW_WAY = " + drProd["GWW_WAY"] + " and LEVEL_ORI = " + (drProd["LEVEL_ORI"].ToInt32(0) + 1)).Length == 0)
                {
                    // arrValidWay is an array taken before the loop, so removing rows does not
                    // change which rows the loop visits.
                    wayValidTable.Remove(drProd.ToSpRow<WayValid_Row>());
                    tmp = true;
                }
            }

            if (tmp)
            {
                // Renumbering runs only after a removal and closes the gaps left where every row
                // of a level went. Levels become dense ranks from 0, so 0, 0, 2, 3 becomes 0, 0,
                // 1, 2.
                i = 0;

                arrValidWay = wayValidTable.SelectDataRows("GWW_WAY = " + idCatWs.ToString(), "GWW_LEVEL");

                // When no row remains on the route, there is nothing to renumber.
                int lastLevel = arrValidWay.Length > 0 ? arrValidWay[0]["GWW_LEVEL"].ToInt32(0) : 0;

                for (int x = 0; x < arrValidWay.Length; x++)
                {
                    if (arrValidWay[x]["GWW_LEVEL"].ToInt32(0) != lastLevel)
                    {
                        lastLevel = arrValidWay[x]["GWW_LEVEL"].ToInt32(0);
                        i ++;
                    }

                    arrValidWay[x]["GWW_LEVEL"] = i;
                }

            }

            // The route is recorded even when it added no rows, so an empty route is not rebuilt
            // on a later call.
            bradavanWsWay.Add(idCatWs);
        }
    }
}
