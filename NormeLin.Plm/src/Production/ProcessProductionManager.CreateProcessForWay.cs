/*
 * Splits a production entity's quantity across the ways it can take toward a target workstation,
 * and records the result as processing rows, processing source links and tooling flags in the
 * shared processProductionData tables. CreateProcessForWay first gathers candidate source
 * workstations from the entity's valid-way rows. Then, for each way quantity in sorted order, it
 * picks a cut workstation, may cut off a new entity for that share, walks the entity's route
 * calling CreateProcess step by step, and links the last created processing to the end of the
 * segment. Children found through GetChildren are routed by calling CreateProcessForWay again with
 * the last processing as their header, so the work descends the product tree. Param.NewProdMod and
 * Param.SubContracting switch whole branches, and the sort of bradavanWayQty must precede every
 * read of its first element.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{

    public partial class ProcessProductionManager
    {
        /// <summary>
        /// Routes currentQty of pde from wsFrom toward wsTo along the ways in bradavanWayQty, creating
        /// processing rows and source links, then pushes the work down to child entities. The
        /// method is recursive through the child loop. A wsFrom of -1 or lower means the start is
        /// taken from each way. It returns early once the whole quantity has been placed, or when
        /// prWsFrom is not on the chosen route.
        /// </summary>
        private void CreateProcessForWay(ProductionEntity pde, int wsFrom, int wsTo, int currentQty, bool forProduction,
                                         List<WayQuantity> bradavanWayQty, List<int> bradavanWsStop, Processing_Row prHeader,
                                         Processing_Row prHeaderWsCut = null, bool ignoreSaStock = false)
        {
            // Holds the ART_BAR_ID values of the bar's nest items as they stand before any
            // routing. After a way is processed without a new entity, items still present are
            // struck from this list, and whatever remains is treated as gone: those bar entities
            // are removed from the entity table. The list is not refilled between ways, so a later
            // way compares against what earlier ways left in it.
            List<int> bradavanNestItem = new List<int>();
            // Tool ids that CreateProcess and the tooling checks take into account. It starts null
            // and is set per way, from a copy of bradavanWsStop or from ExtractWsForRange. Later
            // steps add TOL_ID values to it, skipping ids already present.
            List<int> bradavanWsForReview = null;
            // Candidate source workstations: WS_ID values of valid-way rows that lead toward the
            // target. Every branch below checks IndexOf before adding, so each id appears once.
            // The first entry is the reference for subcontracting and for the fallback used when
            // there are no ways.
            List<int> bradavanWs = new List<int>();
            // TOL_ID values gathered when the route goes into a contract workstation from one with
            // a different WS_CON. The list is handed to GetChildren for every workstation walked.
            List<int> bradavanWsExtStopDone = new List<int>();
            // Workstation row reached from the first candidate through its lowest-RANK valid-way
            // row. It is set only in the subcontracting branch. When it is set, each way compares
            // its own first workstation against it.
            Ws.Ws_Row rowWsSa = null;
            // The caller's start value. It is kept because wsFrom is overwritten per way when the
            // start is taken from the way itself.
            int wsFromOrigin = wsFrom;
            // bolContractWsTo is true when the next workstation has WS_CON equal to 1.
            // bolContractWsFrom is true when that WS_CON differs from the reference workstation's,
            // and it is recomputed for each way inside the main loop.
            bool bolContractWsTo = false;
            bool bolContractWsFrom = false;
            // Start and end processing rows of the segment being routed. prWsFrom also moves
            // forward with every CreateProcess call, so after the route walk it holds the last
            // processing created and becomes the header passed to the children.
            Processing_Row prWsFrom = null;
            Processing_Row prWsTo = null;
            string wsFilter;

            // Only bar entities take a snapshot of their nest items, and only bars run the
            // comparison made after each way.
            if (pde is ProductionEntity_Bar)
            {
                // Nest items are selected by the bar's PDE_KEY_1, and each ART_BAR_ID is stored as
                // an int.
                DataRow[] drNestItemStart = processProductionData.NestItemTable.SelectDataRows("PDE_ID = " + pde.PDE_KEY_1 + global::lm.iwe(1362731));
                for (int itNest = 0; itNest < drNestItemStart.Length; itNest++)
                    bradavanNestItem.Add(ObjectExtensions.ToInt32(drNestItemStart[itNest]["ART_BAR_ID"], 0));
            }

            // Ways are sorted with WayQuantityByWayDesc before anything else. Later steps read
            // bradavanWayQty[0] as the reference way, and quantity is taken from the ways in this order
            // until remainingQty reaches zero.
            bradavanWayQty.Sort(new WayQuantityByWayDesc());
            // GetWorkstationFilter returns the target as a string. The new mode below reads it as
            // workstation ids joined by the letter x, while the old mode passes it whole to
            // SelectWayValidRowsForWs.
            wsFilter = processProductionData.WsTable.GetWorkstationFilter(wsTo);

            // In the new mode the candidate list is built separately for each workstation named in
            // the filter, and a candidate needs a valid-way row whose PCS_WS_NEXT is that
            // workstation. The old mode takes every WS_ID returned for the whole filter without
            // that check.
            if (Param.NewProdMod)
            {
                List<int> bradavanWsTo = new List<int>();
                // Splits the filter on x: each pass takes the part before the first x and drops it
                // together with the separator. Example: 12x15x20 yields 12 and 15 inside the loop,
                // and the remainder 20 is added after it. A filter with no x yields a single id,
                // and the loop also stops at once if x is the first character.
                for (; wsFilter.IndexOf("x") > 0; wsFilter = wsFilter.Substring(wsFilter.IndexOf("x") + 1))
                    bradavanWsTo.Add(ObjectExtensions.ToInt32(wsFilter.Substring(0, wsFilter.IndexOf("x")), 0));
                bradavanWsTo.Add(ObjectExtensions.ToInt32(wsFilter, 0));

                foreach (int wsTo2 in bradavanWsTo)
                {
                    // With a header, its workstation is appended so the valid-way lookup for this
                    // target also involves the header's workstation, for example 15x40 for target
                    // 15 and header workstation 40.
                    string filter2 = wsTo2.ToString();
                    if (prHeader != null)
                        filter2 += "x" + ObjectExtensions.ToInt32(prHeader.WS_ID, 0);

                    if (forProduction)
                    {
                        // A workstation is kept only if it has at least one valid-way row whose
                        // next workstation is wsTo2. bradavanWs also never holds duplicates.
                        DataRow[] drWayValid = pde.SelectWayValidRowsForWs(filter2, true);
                        if (drWayValid != null)
                            foreach (DataRow wayValid in drWayValid)
                                if (bradavanWs.IndexOf(ObjectExtensions.ToInt32(wayValid["WS_ID"], 0)) < 0)
                                    if (pde.WayValidTable.SelectDataRows("WS_ID = " + ObjectExtensions.ToInt32(wayValid["WS_ID"], 0) + " AND PCS_WS_NEXT= " + wsTo2).Length != 0)
                                        bradavanWs.Add(ObjectExtensions.ToInt32(wayValid["WS_ID"], 0));
                    }
                    else
                    {
                        // Outside production, each way is searched outward from wsFrom: the filter
                        // is extended with the workstation before and the one after it on the way,
                        // and these neighbours are widened until the lookup returns rows. The
                        // search starts only when wsFrom is found at index 1 or later; otherwise
                        // the way falls straight through to the unrestricted lookup after the
                        // loop.
                        foreach (WayQuantity item in bradavanWayQty)
                        {
                            bool stop = false;
                            int small = 0;
                            int big = item.BradavanInt.Count;
                            // Example with way 5, 8, 11, 14 and wsFrom 11: wsIndex is 2, small 1
                            // and big 3, so the first filter ends in x8x14. On failure small drops
                            // to 0 (x5x14). Then small becomes -1 and big, already on the last
                            // index, is set to Count, so the next try uses filter2 alone. A
                            // further failure sets wsIndex to -1 and leaves the loop.
                            int wsIndex = item.BradavanInt.IndexOf(wsFrom);
                            if (wsIndex > 0)
                                small = wsIndex - 1;
                            if (wsIndex < item.BradavanInt.Count - 1)
                                big = wsIndex + 1;

                            while (!stop && wsIndex > 0 && wsIndex < item.BradavanInt.Count)
                            {
                                string filter3 = filter2;
                                if (small >= 0)
                                    filter3 += "x" + item.BradavanInt[small];
                                if (big < item.BradavanInt.Count)
                                    filter3 += "x" + item.BradavanInt[big];

                                // The rows returned here decide the candidates for this way. A
                                // candidate is kept only when it also has a valid-way row pointing
                                // straight at wsTo2.
                                DataRow[] drWayFilter = pde.SelectWayValidRowsForWs(filter3, true);
                                if (drWayFilter != null && drWayFilter.Length > 0)
                                {
                                    foreach (DataRow wayFilter in drWayFilter)
                                        if (bradavanWs.IndexOf(ObjectExtensions.ToInt32(wayFilter["WS_ID"], 0)) < 0)
                                            if (pde.WayValidTable.SelectDataRows("WS_ID = " + ObjectExtensions.ToInt32(wayFilter["WS_ID"], 0) + " AND PCS_WS_NEXT= " + wsTo2).Length != 0)
                                                bradavanWs.Add(ObjectExtensions.ToInt32(wayFilter["WS_ID"], 0));
                                    // The first neighbour filter that returns rows ends the search
                                    // for this way. The break leaves the while loop, so the
                                    // unrestricted lookup below is skipped.
                                    stop = true;
                                    break;
                                }

                                // Widening order: the before neighbour moves back one position per
                                // try until index 0 has been tried, then it is dropped (-1). After
                                // that, the after neighbour moves forward one position per try up
                                // to the last index.
                                if (small > 0)
                                    small -= 1;
                                else
                                {
                                    small = -1;
                                    if (big < item.BradavanInt.Count - 1)
                                        big += 1;
                                    else
                                    {
                                        if (big == item.BradavanInt.Count)
                                        {
                                            wsIndex = -1;
                                            break;
                                        }

                                        big = item.BradavanInt.Count;
                                    }
                                }
                            }

                            // When no neighbour filter gave rows, the lookup is repeated with
                            // filter2 alone and false as the second argument, with the same wsTo2
                            // check for each candidate.
                            if (!stop)
                            {
                                DataRow[] drWayFilterAll = pde.SelectWayValidRowsForWs(filter2, false);
                                if (drWayFilterAll != null)
                                    foreach (DataRow wayFilter in drWayFilterAll)
                                        if (bradavanWs.IndexOf(ObjectExtensions.ToInt32(wayFilter["WS_ID"], 0)) < 0)
                                            if (pde.WayValidTable.SelectDataRows("WS_ID = " + ObjectExtensions.ToInt32(wayFilter["WS_ID"], 0) + " AND PCS_WS_NEXT= " + wsTo2).Length != 0)
                                                bradavanWs.Add(ObjectExtensions.ToInt32(wayFilter["WS_ID"], 0));
                            }
                        }
                    }
                }
            }
            else
            {
                // Old mode: every WS_ID returned for the whole filter becomes a candidate, with
                // only duplicates skipped.
                DataRow[] filterList = pde.SelectWayValidRowsForWs(wsFilter, false);
                if (filterList != null)
                    foreach (DataRow item in filterList)
                        if (bradavanWs.IndexOf(ObjectExtensions.ToInt32(item["WS_ID"], 0)) < 0)
                            bradavanWs.Add(ObjectExtensions.ToInt32(item["WS_ID"], 0));
            }

            // With no candidate workstation nothing is created, and the method ends without
            // touching the tables or the quantity.
            if (bradavanWs.Count > 0)
            {
                // Subcontracting handling runs only for part entities and only when suppliers
                // exist. It sets rowWsSa and the contract flags used later.
                if (Param.SubContracting && processProductionData.SupplierTable.Count > 0)
                {
                    ProductionEntity_Part pdePart = pde as ProductionEntity_Part;
                    if (pdePart != null)
                    {
                        Ws.Ws_Row rowFilterRefWs = null;
                        // The reference workstation comes from the caller's wsFrom, or, when
                        // wsFrom is exactly -1, from the first workstation of the first sorted
                        // way. In that -1 case the part's subcontract tool list is also cleared
                        // when the target workstation has WS_CON 0, unless ignoreSaStock is set.
                        if (wsFrom == -1)
                        {
                            if (bradavanWayQty.Count > 0 && bradavanWayQty[0].BradavanInt.Count > 0)
                                rowFilterRefWs = processProductionData.WsTable.FindPrimaryKey(bradavanWayQty[0].BradavanInt[0]);
                            Ws.Ws_Row rowWsTo = processProductionData.WsTable.FindPrimaryKey(wsTo);

                            if (!ignoreSaStock)
                                if (ObjectExtensions.ToInt32(rowWsTo.WS_CON, 0) == 0)
                                    pdePart.BradavanToolSubContract.Clear();
                        }
                        else
                            rowFilterRefWs = processProductionData.WsTable.FindPrimaryKey(wsFrom);

                        // The valid-way rows of the first candidate, ordered by RANK. The first
                        // row's PCS_WS_NEXT names the workstation that is compared with the
                        // reference.
                        DataRow[] filter = pde.WayValidTable.SelectDataRows("WS_ID = " + bradavanWs[0], "RANK");
                        if (filter.Length > 0)
                        {
                            // rowWsSa stays null when that workstation is not found, and then
                            // neither contract flag is set before the loop.
                            rowWsSa = processProductionData.WsTable.FindPrimaryKey(ObjectExtensions.ToInt32(filter[0]["PCS_WS_NEXT"], 0));

                            if (rowWsSa != null)
                            {
                                bolContractWsTo = ObjectExtensions.ToInt32(rowWsSa.WS_CON, 0) == 1;

                                if (rowFilterRefWs != null)
                                    bolContractWsFrom = ObjectExtensions.ToInt32(rowWsSa.WS_CON, 0) != ObjectExtensions.ToInt32(rowFilterRefWs.WS_CON, 0);

                                // Only when the next workstation is a contract one and its WS_CON
                                // differs from the reference are the TOL_ID values of all those
                                // rows recorded, once each.
                                if (bolContractWsTo && bolContractWsFrom)
                                    foreach (DataRow row in filter)
                                        if (bradavanWsExtStopDone.IndexOf(ObjectExtensions.ToInt32(row["TOL_ID"], 0)) < 0)
                                            bradavanWsExtStopDone.Add(ObjectExtensions.ToInt32(row["TOL_ID"], 0));
                            }
                        }
                    }
                }

                // Each routed way subtracts its share from remainingQty, and the way loop ends the
                // method when the value reaches zero.
                int remainingQty = currentQty;
                // With a header, candidates that have no valid-way row into the header's
                // workstation are dropped. The loop runs from the end so that RemoveAt does not
                // shift entries not yet checked.
                if (prHeader != null)
                    for (int itWs = bradavanWs.Count - 1; itWs >= 0; itWs--)
                    {
                        DataRow[] filterBradavanWs = pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", bradavanWs[itWs], ObjectExtensions.ToInt32(prHeader.WS_ID, 0)));
                        if (filterBradavanWs != null)
                            if (filterBradavanWs.Length == 0)
                                bradavanWs.RemoveAt(itWs);
                    }

                // wsCutId is filled by GetWsToProductionEntityOnWay for each way. It may then be
                // replaced by the way's own cut id, or moved by the tooling-cut check further
                // down.
                int wsCutId = -1;
                bool isFrozen = false;
                // Error markers on the entity's nest details are cleared before routing; any
                // entity cut off later gets the same reset.
                pde.ResetErrorNestdetRow();

                // With way quantities, the share of each way is routed in turn. Without any, the
                // whole quantity goes to a single entity cut at the first candidate, in the else
                // branch at the end.
                if (bradavanWayQty.Count > 0)
                {
                    foreach (WayQuantity wayQty in bradavanWayQty)
                    {
                        // Each way works on its own copy of the candidates, so pruning for one
                        // source processing does not affect the next way.
                        List<int> bradavanWsToCreate = new List<int>(bradavanWs);

                        // bolContractWsFrom is recomputed for this way from its first workstation,
                        // overriding the value found before the loop whenever that workstation row
                        // exists.
                        if (Param.SubContracting && processProductionData.SupplierTable.Count > 0)
                            if (rowWsSa != null)
                            {
                                Ws.Ws_Row saRowLoop = processProductionData.WsTable.FindPrimaryKey(wayQty.BradavanInt[0]);
                                if (saRowLoop != null)
                                    bolContractWsFrom = ObjectExtensions.ToInt32(saRowLoop.WS_CON, 0) != ObjectExtensions.ToInt32(rowWsSa.WS_CON, 0);
                            }

                        // The segment end is reset for every way, and the start defaults to the
                        // header processing.
                        prWsTo = null;
                        prWsFrom = prHeader;
                        // A way tied to a source processing uses that processing as its start,
                        // unless the way crosses a contract boundary. It then keeps only
                        // candidates with a valid-way row into that processing's workstation.
                        if (wayQty.PcsIdSrc != null)
                        {
                            if (!bolContractWsFrom)
                            {
                                prWsFrom = processProductionData.ProcessingTable.FindPrimaryKey(ObjectExtensions.ToInt32(wayQty.PcsIdSrc, 0));
                                for (int itWsToCreate = bradavanWsToCreate.Count - 1; itWsToCreate >= 0; itWsToCreate--)
                                {
                                    DataRow[] filterBradavanWsToCreate = pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", bradavanWsToCreate[itWsToCreate], prWsFrom.WS_ID), "WS_ID");
                                    if (filterBradavanWsToCreate != null && filterBradavanWsToCreate.Length != 0)
                                        continue;
                                    bradavanWsToCreate.RemoveAt(itWsToCreate);
                                }
                            }
                        }

                        // A way with no remaining candidate is skipped entirely, and its quantity
                        // stays in remainingQty for the following ways.
                        if (bradavanWsToCreate.Count > 0)
                        {
                            // The first candidate is the default cut workstation; the selection
                            // loop below may replace it.
                            int wsCut = bradavanWsToCreate[0];

                            // When the caller gave no start, each way supplies its own: the second
                            // workstation of the way, or its only one. Example: way 5, 8, 11 gives
                            // wsFrom 8.
                            if (wsFromOrigin < 0)
                            {
                                wsFrom = wsFromOrigin;

                                if (wayQty.BradavanInt.Count > 1)
                                    wsFrom = wayQty.BradavanInt[1];
                                else if (wayQty.BradavanInt.Count > 0)
                                    wsFrom = wayQty.BradavanInt[0];
                            }

                            // iterWsFrom is the position of the start on this way. It stays -1
                            // when neither wsFrom nor any workstation of its group is on the way.
                            // Example: with group 30, 31 on way 5, 31, 30, the smaller index 1 is
                            // kept.
                            int iterWsFrom = wayQty.BradavanInt.IndexOf(wsFrom);
                            if (iterWsFrom < 0 && wsFrom > 0)
                            {
                                //#R3593
                                //Si le ws from n'est pas présent dans le chemin, on
                                //recherche le premier ws appartenant au groupe
                                //le plus proche du from.
                                foreach (int wsGroup in processProductionData.WsTable.GetWorkstation(wsFrom))
                                {
                                    int wsIter = wayQty.BradavanInt.IndexOf(wsGroup);
                                    if (wsIter >= 0)
                                    {
                                        if (iterWsFrom < 0)
                                            iterWsFrom = wsIter;
                                        else if (wsIter < iterWsFrom)
                                            iterWsFrom = wsIter;
                                    }
                                }
                            }

                            // Selection state for the cut workstation across all candidates.
                            // indexWsCut is the best before-position accepted so far, and
                            // lessIndexForWsTo is the smallest after-position accepted, where
                            // 99999 means none yet.
                            int indexWsCut = -1;
                            int lessIndexForWsTo = 99999;
                            int lowerIndexFound = -1;
                            int greaterIndexForWsTo = -1;

                            // For each candidate, lowerIndexFound becomes the nearest way position
                            // before the start that the candidate leads into, and
                            // greaterIndexForWsTo the nearest position after it. They begin from
                            // the best accepted values when those exist; otherwise they keep what
                            // the previous candidate left. With iterWsFrom at -1 the backward
                            // search is empty and the forward search starts at position 0.
                            for (int itWsToCreate = 0; itWsToCreate < bradavanWsToCreate.Count; itWsToCreate++)
                            {
                                if (indexWsCut >= 0)
                                    lowerIndexFound = indexWsCut;

                                if (lessIndexForWsTo < 99999)
                                    greaterIndexForWsTo = lessIndexForWsTo;

                                // Searches backward from just before the start for the closest way
                                // workstation the candidate has a valid-way row into.
                                for (int itFilterWs = iterWsFrom - 1; itFilterWs >= 0; itFilterWs--)
                                {
                                    DataRow[] validBefore = pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", bradavanWsToCreate[itWsToCreate], wayQty.BradavanInt[itFilterWs]), "WS_ID");
                                    if (validBefore != null && validBefore.Length != 0)
                                    {
                                        lowerIndexFound = itFilterWs;
                                        break;
                                    }
                                }

                                // Searches forward from just after the start, stopping at the
                                // first way workstation the candidate has a valid-way row into.
                                for (int itFilterWs = iterWsFrom + 1; itFilterWs < wayQty.BradavanInt.Count; itFilterWs++)
                                {
                                    DataRow[] validAfter = pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", bradavanWsToCreate[itWsToCreate], wayQty.BradavanInt[itFilterWs]), "WS_ID");
                                    if (validAfter != null && validAfter.Length != 0)
                                    {
                                        greaterIndexForWsTo = itFilterWs;
                                        break;
                                    }
                                }

                                // A candidate that leads directly into wsFrom pulls the
                                // after-position back to the start's own position, when that is
                                // smaller or no positive after-position exists.
                                if (wsFrom > 0)
                                {
                                    DataRow[] drWayRowValidForWsFrom = pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", bradavanWsToCreate[itWsToCreate], wsFrom), "WS_ID");
                                    if (drWayRowValidForWsFrom != null && drWayRowValidForWsFrom.Length != 0)
                                        if (greaterIndexForWsTo <= 0 || iterWsFrom < greaterIndexForWsTo)
                                            greaterIndexForWsTo = iterWsFrom;
                                }

                                // Acceptance rules: some position must be found, and in production
                                // a before-position is required. The before-position may not be
                                // lower than the best so far. The after-position must be below the
                                // best after-position, or be positive while that best is negative.
                                if (lowerIndexFound >= 0 || greaterIndexForWsTo >= 0)
                                {
                                    if (!forProduction || lowerIndexFound >= 0)
                                    {
                                        if (lowerIndexFound >= indexWsCut)
                                        {
                                            if (lessIndexForWsTo < 0 && greaterIndexForWsTo > 0 || greaterIndexForWsTo < lessIndexForWsTo)
                                            {
                                                // on vérifie que pour chaque ws on a la même voie de passage
                                                bool isContinue = true;
                                                // Example: with before-position 1 and after-position
                                                // 3, the way entries at 1, 2 and 3 are tested,
                                                // wsFrom excepted. A single entry without a
                                                // valid-way row from the candidate rejects it.
                                                for (int itCheck = Math.Max(lowerIndexFound, 0); itCheck <= greaterIndexForWsTo; itCheck++)
                                                {
                                                    if (wayQty.BradavanInt[itCheck] != wsFrom)
                                                    {
                                                        if (pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", bradavanWsToCreate[itWsToCreate], wayQty.BradavanInt[itCheck]), "WS_ID").Length == 0)
                                                        {
                                                            isContinue = false;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (isContinue)
                                                {
                                                    // An accepted candidate becomes the cut workstation
                                                    // and tightens both bounds. A later candidate must
                                                    // then reach at least as far back, and no further
                                                    // forward, to replace it.
                                                    wsCut = bradavanWsToCreate[itWsToCreate];
                                                    if (greaterIndexForWsTo < lessIndexForWsTo)
                                                        lessIndexForWsTo = greaterIndexForWsTo;

                                                    if (lowerIndexFound > indexWsCut)
                                                        indexWsCut = lowerIndexFound;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // When no position was found at all, judged on the values left after
                            // the last candidate, the cut workstation is the candidate whose
                            // valid-way row from wsTo has the smallest RANK. The strict comparison
                            // keeps the earlier candidate on a tie.
                            if (lowerIndexFound < 0 && greaterIndexForWsTo < 0)
                            {
                                int wsCutRank = 99999;
                                for (int itDefault = 0; itDefault < bradavanWsToCreate.Count; itDefault++)
                                {
                                    DataRow[] wayValidForWsTo = pde.WayValidTable.SelectDataRows("PCS_WS_NEXT = " + bradavanWsToCreate[itDefault] + " AND WS_ID = " + wsTo, "RANK");
                                    if (wayValidForWsTo.Length != 0 && ObjectExtensions.ToInt32(wayValidForWsTo[0]["RANK"], 0) < wsCutRank)
                                    {
                                        wsCut = bradavanWsToCreate[itDefault];
                                        wsCutRank = ObjectExtensions.ToInt32(wayValidForWsTo[0]["RANK"], 0);
                                    }
                                }
                            }

                            // Returns the route of workstations for the chosen cut workstation
                            // and, through the out parameter, the workstation where the entity
                            // would be cut.
                            List<int> bradavanWsOnWay = pde.GetWsToProductionEntityOnWay(wsCut, forProduction, out wsCutId);

                            // Outside production and with both positions known, wsCutId is kept
                            // only if it lies on the route between the route indexes of the two
                            // bounding way workstations, the end excluded. Otherwise the way's own
                            // WsCutId is taken when it is on the route.
                            if (!forProduction && lowerIndexFound >= 0 && greaterIndexForWsTo >= 0)
                            {
                                bool isFound = false;
                                int lessIndex = 0;
                                int greaterIndex = bradavanWsOnWay.Count;

                                if (lowerIndexFound >= 0)
                                    lessIndex = bradavanWsOnWay.IndexOf(wayQty.BradavanInt[lowerIndexFound]);
                                if (greaterIndexForWsTo >= 0)
                                    greaterIndex = bradavanWsOnWay.IndexOf(wayQty.BradavanInt[greaterIndexForWsTo]);

                                for (int itWay = lessIndex; itWay < greaterIndex; itWay++)
                                {
                                    if (bradavanWsOnWay[itWay] == wsCutId)
                                    {
                                        isFound = true;
                                        break;
                                    }
                                }

                                if (!isFound && bradavanWsOnWay.IndexOf(wayQty.WsCutId) >= 0)
                                    wsCutId = wayQty.WsCutId; //On à pris l'option de prendre le wsCut d'origine comme priorité
                            }

                            // The review list starts as a copy of the caller's stop list, or stays
                            // null when none was given. A start processing replaces it below.
                            if (bradavanWsStop != null)
                                bradavanWsForReview = new List<int>(bradavanWsStop);

                            // If the start processing's workstation is not on the route, the whole
                            // call ends at once. This way and any later ones are left unrouted.
                            if (prWsFrom != null)
                            {
                                if (bradavanWsOnWay.IndexOf(ObjectExtensions.ToInt32(prWsFrom.WS_ID, 0)) < 0)
                                    return;

                                // ExtractWsForRange builds the review list from the start
                                // processing and the route, replacing the copy of bradavanWsStop.
                                bradavanWsForReview = ExtractWsForRange(prWsFrom, bradavanWsOnWay);
                            }
                            else
                            {
                                // Without a start but across a contract boundary, the review range
                                // comes from the way's source processing, when that row exists.
                                if (bolContractWsFrom)
                                {
                                    Processing_Row wsPcs = processProductionData.ProcessingTable.FindPrimaryKey(ObjectExtensions.ToInt32(wayQty.PcsIdSrc, 0));
                                    if (wsPcs != null)
                                        bradavanWsForReview = ExtractWsForRange(wsPcs, bradavanWsOnWay);
                                }
                            }

                            int iCutWsStart = -1;
                            int jCutWsEnd = -1;

                            // The share of this way is its own quantity capped by what is still to
                            // place. Example: a way of 40 with 25 remaining routes 25.
                            int qteSome = wayQty.Quantity;
                            if (remainingQty < qteSome)
                                qteSome = remainingQty;

                            ProductionEntity newPdeRefWsCut = pde;
                            bool isSameEntity = false;

                            // No new entity is cut when CutIsAlreadyDo says so (it may also
                            // rewrite the review list through ref), when both cut ids are
                            // negative, or when they are equal; the && binds before the ||.
                            // Outside production the existing entity is then used directly.
                            if (pde.CutIsAlreadyDo(ref bradavanWsForReview) || wayQty.WsCutId < 0 && wsCutId < 0 || wayQty.WsCutId == wsCutId)
                            {
                                if (!forProduction)
                                    isSameEntity = true;
                            }
                            else
                            {
                                // Otherwise an entity for qteSome is cut at wsCutId. In the new
                                // mode its valid-way rows are reselected with the route joined by
                                // x, for example 5x8x11. The cut may hand back the same entity,
                                // which is then treated as unchanged.
                                newPdeRefWsCut = pde.GetProductionEntityRowCut(wsCutId, qteSome, false, wsCut);
                                if (Param.NewProdMod)
                                {
                                    string bradavanWayFin = bradavanWsOnWay[0].ToString();

                                    for (int itWay = 1; itWay < bradavanWsOnWay.Count; itWay++)
                                        bradavanWayFin += "x" + bradavanWsOnWay[itWay];

                                    newPdeRefWsCut.SelectWayValidRowsForWs(bradavanWayFin, true);
                                }
                                isSameEntity = newPdeRefWsCut == pde;
                                newPdeRefWsCut.ResetErrorNestdetRow();
                            }

                            // For an unchanged entity, iCutWsStart and jCutWsEnd mark where the
                            // new processing chain attaches to the processing that already exists
                            // on the way.
                            if (isSameEntity)
                            {
                                // wayRank is the RANK of the valid-way row from wayQty.Way into
                                // wsFrom. It is 0 when wsFrom is not positive or no such row
                                // exists. The two queries below use it as a workstation value in
                                // their filters.
                                int wayRank = 0;
                                if (wsFrom > 0)
                                {
                                    DataRow[] drWayValidRowWay = pde.WayValidTable.SelectDataRows(string.Format("WS_ID = {0} AND PCS_WS_NEXT = {1}", wayQty.Way, wsFrom), "RANK");
                                    if (drWayValidRowWay != null && drWayValidRowWay.Length != 0)
                                        wayRank = ObjectExtensions.ToInt32(drWayValidRowWay[0]["RANK"], 0);
                                }

                                // Rows of this way in RANK order. Outside production, the first
                                // next workstation that lies on both the way and the route becomes
                                // the start.
                                DataRow[] wayValidRow = pde.WayValidTable.SelectDataRows(string.Format("WAY = {0} AND PCS_WS_NEXT = {1}", wayQty.Way, wayRank), "RANK ASC");
                                if (wayValidRow != null)
                                    foreach (DataRow row in wayValidRow)
                                    {
                                        int wsRow = ObjectExtensions.ToInt32(row["PCS_WS_NEXT"], 0);
                                        if (wayQty.BradavanInt.Contains(wsRow) && bradavanWsOnWay.Contains(wsRow))
                                        {
                                            if (forProduction)
                                            {
                                                Processing_Row pcs = processProductionData.ProcessingTable.SelectFirst(string.Format("TPL_ROW_ID = {0} AND ACT_WS_ID = {1}", pde.PDE_ID, wsRow));
                                                if (pcs != null)
                                                {
                                                    if (processProductionData.ProcessingToolingTable.Select(string.Format("PCS_ID = {0}", pcs.PCS_ID)) != null)
                                                    {
                                                        iCutWsStart = -1;
                                                        continue;
                                                    }
                                                    iCutWsStart = wsRow;
                                                }
                                            }
                                            else
                                            {
                                                iCutWsStart = wsRow;
                                                break;
                                            }
                                        }
                                    }

                                // The end is searched when the cut ids match, or outside
                                // production. A next workstation on both lists with an existing
                                // processing for the cut entity becomes the end, and later rows
                                // replace earlier ones.
                                if (wayQty.WsCutId == wsCutId || !forProduction)
                                {
                                    DataRow[] wayValidRowEnd = pde.WayValidTable.SelectDataRows(string.Format("WAY = {0} AND WS_ID = {1}", wayQty.Way, wayRank), "RANK");
                                    if (wayValidRowEnd != null)
                                        foreach (DataRow row in wayValidRowEnd)
                                        {
                                            int wsRow = ObjectExtensions.ToInt32(row["PCS_WS_NEXT"], 0);
                                            if (wayQty.BradavanInt.Contains(wsRow) && bradavanWsOnWay.Contains(wsRow))
                                            {
                                                DataRow[] pcsRows = processProductionData.ProcessingTable.SelectDataRows(string.Format("TPL_ROW_ID = {0} AND ACT_WS_ID = {1}", newPdeRefWsCut.PDE_ID, row["PCS_WS_NEXT"]));
                                                if (pcsRows != null && pcsRows.Length != 0)
                                                {
                                                    jCutWsEnd = wsRow;
                                                    // The end is dropped again when that processing
                                                    // carries a tooling of type 1 with PCT_MODE_FAB 0
                                                    // whose TOL_ID is in the review list.
                                                    DataRow[] toolingRows = processProductionData.ProcessingToolingTable.SelectDataRows(string.Format("PCS_ID = {0} AND CLE_TYPE_TOL = 1 AND PCT_MODE_FAB =0 ", ObjectExtensions.ToInt32(pcsRows[0]["PCS_ID"], 0)));
                                                    if (toolingRows != null)
                                                        foreach (DataRow toolingRow in toolingRows)
                                                            if (bradavanWsForReview.Contains(ObjectExtensions.ToInt32(toolingRow["TOL_ID"], 0)))
                                                            {
                                                                jCutWsEnd = -1;
                                                                break;
                                                            }
                                                }
                                            }
                                        }
                                }
                            }

                            // Across a contract boundary outside production, the segment is set
                            // around the wsFrom group on the way. The start is the workstation
                            // just before the earliest group member at position 1 or later, and
                            // the end is the workstation just after a group member. Example: group
                            // 20, 21 on way 5, 20, 21, 30 gives start 5. The entry after 20 is
                            // itself in the group, so the end, 30, comes from 21, the last member.
                            if (bolContractWsFrom)
                            {
                                if (!forProduction)
                                {
                                    int indexWayRankFrom = -1;
                                    int indexWayRankTo = -1;

                                    List<int> bradavanWsRef = processProductionData.WsTable.GetWorkstation(wsFrom);
                                    for (int itRef = 0; itRef < bradavanWsRef.Count; itRef++)
                                    {
                                        int indexCurrWayQty = wayQty.BradavanInt.IndexOf(bradavanWsRef[itRef]);
                                        if (indexCurrWayQty > 0)
                                            if (indexWayRankFrom < 0 || indexCurrWayQty < indexWayRankFrom)
                                            {
                                                iCutWsStart = wayQty.BradavanInt[indexCurrWayQty - 1];
                                                indexWayRankFrom = indexCurrWayQty;
                                            }

                                        if (wayQty.BradavanInt.Count > indexCurrWayQty + 1)
                                            if (bradavanWsRef.Count == 1 || indexWayRankTo < 0 && itRef == bradavanWsRef.Count - 1 || indexCurrWayQty >= 0 && wayQty.BradavanInt.Count > indexCurrWayQty + 1 && bradavanWsRef.IndexOf(wayQty.BradavanInt[indexCurrWayQty + 1]) < 0 && indexCurrWayQty > indexWayRankTo)
                                            {
                                                jCutWsEnd = wayQty.BradavanInt[indexCurrWayQty + 1];
                                                indexWayRankTo = indexCurrWayQty;
                                            }
                                    }
                                }
                            }

                            // on retire dans la kn tractée les toolings à ramener ds une opération précédente
                            // on retire dans la kn tractée les toolings à ramener ds une opération suivante
                            var bradavanToolingRemovedWsBef = new List<ToolingRemovedWs>();
                            // Bef receives toolings whose PCT_ACT is 0 and Aft all others, each
                            // paired with a workstation. During process creation they become
                            // NotCreate and CreateErr skips for that workstation.
                            var bradavanToolingRemovedWsAft = new List<ToolingRemovedWs>();

                            // Children to route after this way, keyed by entity id with a per-unit
                            // count. The processes created for a child use count times currentQty.
                            Dictionary<int, int> dicChildren = new Dictionary<int, int>();

                            // lastWsReducting is first a position on the way where the walk below
                            // starts, one past iCutWsStart. Example: start 8 on way 5, 8, 11 gives
                            // 2. With NewProductionTreeHelperForHandling and no header, the start
                            // is forced to the way's first workstation.
                            int lastWsReducting = 0;
                            if (Variables.NewProductionTreeHelperForHandling)
                                if (prHeader == null)
                                    iCutWsStart = wayQty.BradavanInt[0];

                            if (iCutWsStart > 0)
                                lastWsReducting = wayQty.BradavanInt.IndexOf(iCutWsStart) + 1;

                            List<int> bradavanProcessingFilter = new List<int>();

                            if (iCutWsStart > 0)
                                // on récupére le ws pour lequel un process sera créé sur le pde après réduction
                                prWsFrom = GetProcessingRow(ObjectExtensions.ToInt32(newPdeRefWsCut.PDE_ID, 0), iCutWsStart);

                            // The end processing is looked up on the cut entity at jCutWsEnd.
                            if (jCutWsEnd > 0)
                                prWsTo = GetProcessingRow(ObjectExtensions.ToInt32(newPdeRefWsCut.PDE_ID, 0), jCutWsEnd);

                            // processingRemareqWsEnd2 is the processing passed by ref to
                            // GetChildren, which can replace it. Without a start it falls back to
                            // the caller's prHeaderWsCut.
                            Processing_Row processingRemareqWsEnd2 = prWsFrom;
                            if (iCutWsStart < 0)
                                if (prHeaderWsCut != null)
                                    processingRemareqWsEnd2 = prHeaderWsCut;

                            // Walks the way from the start. Reaching the end workstation reduces
                            // the existing source link between the end processing and
                            // processingRemareqWsEnd2 by qteSome, then stops. Example: 50 minus 30
                            // leaves 20, while 30 minus 30 removes the link.
                            for (int wayQtyInt = lastWsReducting; wayQtyInt < wayQty.BradavanInt.Count; wayQtyInt++)
                            {
                                if (wayQty.BradavanInt[wayQtyInt] == jCutWsEnd)
                                {
                                    if (processingRemareqWsEnd2 != null)
                                    {
                                        Processing_Src_Row prSourceEnd = processProductionData.ProcessingSrcTable.SelectFirst(string.Format("PCS_ID = {0} AND PCS_ID_SRC = {1}", prWsTo.PCS_ID, processingRemareqWsEnd2.PCS_ID));
                                        if (prSourceEnd != null)
                                        {
                                            prSourceEnd.PSS_QTY = ObjectExtensions.ToInt32(prSourceEnd.PSS_QTY, 0) - qteSome;
                                            if (ObjectExtensions.ToInt32(prSourceEnd.PSS_QTY, 0) == 0)
                                                processProductionData.ProcessingSrcTable.Remove(prSourceEnd);
                                        }
                                    }

                                    // Children gathered before the end workstation are discarded
                                    // there, so after this walk dicChildren is non-empty only when
                                    // the end was not met.
                                    dicChildren.Clear();

                                    break;
                                }

                                // Outside production, existing toolings on each route workstation
                                // are sorted into the before and after lists. At wsFrom off the
                                // route, only toolings the cut entity has a valid-way row for (WAY
                                // wsCut, WS_ID wsTo, WS_ID_INTO the tool) are taken, tagged with
                                // wsTo.
                                if (!forProduction)
                                {
                                    if (bradavanWsOnWay.IndexOf(wayQty.BradavanInt[wayQtyInt]) >= 0)
                                    {
                                        Processing_Row pcsOnWay = processProductionData.ProcessingTable.SelectFirst(string.Format("TPL_ROW_ID = {0} AND ACT_WS_ID = {1}", pde.PDE_ID, wayQty.BradavanInt[wayQtyInt]));
                                        if (pcsOnWay != null)
                                        {
                                            Processing_Tooling_Row[] tolInfos = processProductionData.ProcessingToolingTable.Select(string.Format("PCS_ID = {0}", pcsOnWay.PCS_ID));
                                            if (tolInfos != null)
                                                foreach (Processing_Tooling_Row tolInfo in tolInfos)
                                                    if (ObjectExtensions.ToInt32(tolInfo.PCT_ACT, 0) == 0)
                                                        bradavanToolingRemovedWsBef.Add(new ToolingRemovedWs(wayQty.BradavanInt[wayQtyInt], ObjectExtensions.ToInt32(tolInfo.TOL_ID, 0)));
                                                    else
                                                        bradavanToolingRemovedWsAft.Add(new ToolingRemovedWs(wayQty.BradavanInt[wayQtyInt], ObjectExtensions.ToInt32(tolInfo.TOL_ID, 0)));
                                        }
                                    }
                                    else if (wayQty.BradavanInt[wayQtyInt] == wsFrom)
                                    {
                                        Processing_Row pcsWsFrom = processProductionData.ProcessingTable.SelectFirst(string.Format("TPL_ROW_ID = {0} AND ACT_WS_ID = {1}", pde.PDE_ID, wayQty.BradavanInt[wayQtyInt]));
                                        if (pcsWsFrom != null)
                                        {
                                            Processing_Tooling_Row[] toolInfos = processProductionData.ProcessingToolingTable.Select(string.Format("PCS_ID = {0}", pcsWsFrom.PCS_ID));
                                            if (toolInfos != null)
                                                foreach (Processing_Tooling_Row tolInfo in toolInfos)
                                                    if (newPdeRefWsCut.WayValidTable.SelectDataRows("WAY = " + wsCut + " AND WS_ID = " + wsTo + " AND WS_ID_INTO = " + ObjectExtensions.ToInt32(tolInfo.TOL_ID, 0)).Length != 0)
                                                    {
                                                        if (ObjectExtensions.ToInt32(tolInfo.PCT_ACT, 0) == 0)
                                                            bradavanToolingRemovedWsBef.Add(new ToolingRemovedWs(wsTo, ObjectExtensions.ToInt32(tolInfo.TOL_ID, 0)));
                                                        else
                                                            bradavanToolingRemovedWsAft.Add(new ToolingRemovedWs(wsTo, ObjectExtensions.ToInt32(tolInfo.TOL_ID, 0)));
                                                    }
                                        }
                                    }
                                }
                                else
                                {
                                    // In production, every tooling on the existing processing of
                                    // each walked workstation is set active with PCT_ACT 1.
                                    Processing_Row pcsProd = processProductionData.ProcessingTable.SelectFirst(string.Format("TPL_ROW_ID = {0} AND ACT_WS_ID = {1}", pde.PDE_ID, wayQty.BradavanInt[wayQtyInt]));
                                    if (pcsProd != null)
                                    {
                                        Processing_Tooling_Row[] toolInfosProd = processProductionData.ProcessingToolingTable.Select(string.Format("PCS_ID = {0}", pcsProd.PCS_ID));
                                        if (toolInfosProd != null)
                                            foreach (Processing_Tooling_Row tolInfo in toolInfosProd)
                                                tolInfo.PCT_ACT = 1;
                                    }
                                }

                                // Each call replaces dicChildren and bradavanProcessingFilter, so
                                // only the last workstation walked before the end decides them.
                                dicChildren = GetChildren(pde, wayQty.BradavanInt[wayQtyInt], qteSome, bolContractWsTo, bolContractWsFrom, bradavanWsExtStopDone, out bradavanProcessingFilter, ref processingRemareqWsEnd2);
                            }

                            // Across a contract boundary, the start and end found above are
                            // discarded. For a positive caller start, tools of the cut entity's
                            // processing on way workstations outside the wsFrom group join the
                            // review list.
                            if (bolContractWsFrom)
                            {
                                prWsFrom = null;
                                prWsTo = null;
                                iCutWsStart = -1;
                                jCutWsEnd = -1;

                                if (wsFromOrigin > 0)
                                {
                                    // The group of wsFrom as returned by GetWorkstation; way
                                    // workstations inside it are skipped.
                                    List<int> bradavanWsGroup = processProductionData.WsTable.GetWorkstation(wsFrom);
                                    foreach (int wsOfWay in wayQty.BradavanInt)
                                    {
                                        if (bradavanWsGroup.IndexOf(wsOfWay) < 0)
                                        {
                                            Processing_Row pcsOutOfGroup = processProductionData.ProcessingTable.SelectFirst(global::lm.iwe(1354008) + newPdeRefWsCut.PDE_ID + global::lm.iwe(1354007) + wsOfWay);
                                            if (pcsOutOfGroup != null)
                                                foreach (DataRow toolingRow in processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID = " + pcsOutOfGroup.PCS_ID))
                                                    if (bradavanWsForReview.IndexOf(ObjectExtensions.ToInt32(toolingRow["TOL_ID"], 0)) < 0)
                                                        bradavanWsForReview.Add(ObjectExtensions.ToInt32(toolingRow["TOL_ID"], 0));
                                        }
                                    }
                                }
                            }

                            // lastWsReducting is recomputed as a position on the route, not on the
                            // way. With a start it is one past the start, and the review range is
                            // rebuilt. With only a start processing it is one past that
                            // workstation when PCS_WS_TYP is 0, or that workstation itself
                            // otherwise. Else the route is walked from its beginning.
                            lastWsReducting = 0;
                            if (iCutWsStart > 0)
                            {
                                lastWsReducting = bradavanWsOnWay.IndexOf(iCutWsStart) + 1;
                                bradavanWsForReview = ExtractWsForRange(prWsFrom, bradavanWsOnWay);
                            }
                            else if (prWsFrom != null)
                            {
                                if (ObjectExtensions.ToInt32(prWsFrom.PCS_WS_TYP, 0) == 0)
                                    lastWsReducting = bradavanWsOnWay.IndexOf(ObjectExtensions.ToInt32(prWsFrom.WS_ID, 0)) + 1;
                                else
                                    lastWsReducting = bradavanWsOnWay.IndexOf(ObjectExtensions.ToInt32(prWsFrom.WS_ID, 0));
                            }

                            // Tools on the end processing are added to the review list so that
                            // CreateProcess sees them.
                            if (prWsTo != null)
                                foreach (int toolId in GetToolsOfProcessing(prWsTo))
                                    if (bradavanWsForReview.IndexOf(toolId) < 0)
                                        bradavanWsForReview.Add(toolId);

                            // When a before-tooling listed in BradavanToolingCut sits on the cut
                            // workstation, the cut is moved to a later route workstation that has
                            // a valid-way row leading into it, and the entity is cut again. The
                            // inner loop does not stop at the first match, so the last matching
                            // workstation decides and each match makes its own cut call.
                            foreach (ToolingRemovedWs tool in bradavanToolingRemovedWsBef)
                            {
                                if (processProductionData.BradavanToolingCut.IndexOf(tool.TolId) >= 0 && tool.WsId == wsCutId)
                                {
                                    for (int itCut = bradavanWsOnWay.IndexOf(tool.WsId) + 1; itCut < bradavanWsOnWay.Count; itCut++)
                                    {
                                        DataRow[] drCut = newPdeRefWsCut.WayValidTable.SelectDataRows(string.Format("PCS_WS_NEXT = {0}", bradavanWsOnWay[itCut]));
                                        if (drCut != null && drCut.Length != 0)
                                        {
                                            wsCutId = bradavanWsOnWay[itCut];
                                            newPdeRefWsCut = pde.GetProductionEntityRowCut(wsCutId, qteSome, false, wsCut);
                                            newPdeRefWsCut.ResetErrorNestdetRow();
                                        }
                                    }
                                }
                            }

                            // Creates one processing per route workstation from lastWsReducting,
                            // chaining each from the previous prWsFrom. The walk ends at the end
                            // workstation, at a frozen step, or at the end of the route.
                            bool isWsToReached = false;
                            for (int i2 = lastWsReducting; i2 < bradavanWsOnWay.Count; i2++)
                            {
                                // When the way starts at a workstation with WS_CON 1 and the route
                                // starts at one with WS_CON 0, no processes are created. Toolings
                                // on the cut entity's processings toward WS_CON 0 workstations are
                                // set active and the cut planned quantity is set. qteSome is then
                                // zeroed, so this way removes nothing from remainingQty.
                                if (Param.SubContracting && processProductionData.SupplierTable.Count > 0 && ObjectExtensions.ToInt32(processProductionData.WsTable.FindPrimaryKey(wayQty.BradavanInt[0]).WS_CON, 0) == 1)
                                {
                                    if (ObjectExtensions.ToInt32(processProductionData.WsTable.FindPrimaryKey(bradavanWsOnWay[0]).WS_CON, 0) == 0)
                                    {
                                        foreach (DataRow processWay in processProductionData.ProcessingTable.SelectDataRows("PDE_ID = " + newPdeRefWsCut.PDE_ID))
                                        {
                                            if (ObjectExtensions.ToInt32(processProductionData.WsTable.FindPrimaryKey(processWay["PCS_WS_NEXT"]).WS_CON, 0) == 0)
                                            {
                                                ProductionEntity pdeIt = processProductionData.ProductionEntityTable.FindPrimaryKey(processWay["TPL_ROW_ID"]).ProductionEntity;
                                                foreach (DataRow toolingInfo in processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID = " + processWay["PCS_ID"] + global::lm.iwe(1353861)))
                                                    if (bradavanWsForReview.IndexOf(ObjectExtensions.ToInt32(toolingInfo["TOL_ID"], 0)) < 0 && pdeIt.BradavanSubContractTool.IndexOf(ObjectExtensions.ToInt32(toolingInfo["TOL_ID"], 0)) < 0)
                                                    {
                                                        toolingInfo["PCT_ACT"] = 1;
                                                        // Example: PCS_QTE_PLN 10 and PDE_NB_PART_UNI 2.5
                                                        // give PCS_QTE_PLN_CUT 25.
                                                        processWay["PCS_QTE_PLN_CUT"] = ObjectExtensions.ToInt32(processWay["PCS_QTE_PLN"], 0) * ObjectExtensions.ToDouble(pdeIt.PDE_NB_PART_UNI, 0d);
                                                    }
                                            }
                                        }

                                        qteSome = 0;
                                        break;
                                    }

                                    // Otherwise, before each step, tools whose PCT_ACT is 1 or 2
                                    // on processings that lead off the way join the review list.
                                    foreach (DataRow processingInfo in processProductionData.ProcessingTable.SelectDataRows("PDE_ID = " + newPdeRefWsCut.PDE_ID))
                                        if (wayQty.BradavanInt.IndexOf(ObjectExtensions.ToInt32(processingInfo["PCS_WS_NEXT"], 0)) < 0)
                                            foreach (DataRow toolingInfo in processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID = " + processingInfo["PCS_ID"]))
                                                if (ObjectExtensions.ToInt32(toolingInfo["PCT_ACT"], 0) > 0 && ObjectExtensions.ToInt32(toolingInfo["PCT_ACT"], 0) < 3 && bradavanWsForReview.IndexOf(ObjectExtensions.ToInt32(toolingInfo["TOL_ID"], 0)) < 0)
                                                    bradavanWsForReview.Add(ObjectExtensions.ToInt32(toolingInfo["TOL_ID"], 0));
                                }

                                // At the end workstation, the last created processing becomes a
                                // source of the end processing. A new link gets qteSome and an
                                // existing one grows by it; for example 20 plus 15 gives 35.
                                // Without any start processing the walk simply stops.
                                if (bradavanWsOnWay[i2] == jCutWsEnd)
                                {
                                    if (prWsFrom == null)
                                        break;

                                    // The link is looked up by the end processing and the source
                                    // processing together.
                                    Processing_Src_Row processSrcRow = processProductionData.ProcessingSrcTable.FindPrimaryKey(prWsTo.PCS_ID, prWsFrom.PCS_ID);
                                    if (processSrcRow == null)
                                    {
                                        processSrcRow = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                                        processSrcRow.PCS_ID = ObjectExtensions.ToInt32(prWsTo.PCS_ID, 0);
                                        processSrcRow.PCS_ID_SRC = prWsFrom.PCS_ID;
                                        processSrcRow.PSS_QTY = qteSome;
                                        processProductionData.ProcessingSrcTable.NewRow(processSrcRow);
                                        break;
                                    }

                                    processSrcRow.PSS_QTY = ObjectExtensions.ToInt32(processSrcRow.PSS_QTY, 0) + qteSome;
                                    break;
                                }

                                // Tools recorded for this workstation are passed as skips:
                                // before-toolings are not created, and after-toolings are created
                                // with an error.
                                List<SkipTooling> bradavanToolSkip = new List<SkipTooling>();
                                foreach (ToolingRemovedWs tool in bradavanToolingRemovedWsBef)
                                    if (tool.WsId == bradavanWsOnWay[i2])
                                        bradavanToolSkip.Add(new SkipTooling(tool.TolId, SkipTooling.SkipType.NotCreate));

                                foreach (ToolingRemovedWs tool in bradavanToolingRemovedWsAft)
                                    if (tool.WsId == bradavanWsOnWay[i2])
                                        bradavanToolSkip.Add(new SkipTooling(tool.TolId, SkipTooling.SkipType.CreateErr));

                                // A deleted cut entity creates nothing, and the step is handled as
                                // frozen.
                                if (!newPdeRefWsCut.RowAttached.IsDelete)
                                    prWsFrom = newPdeRefWsCut.CreateProcess(prWsFrom, bradavanWsOnWay[i2], qteSome, wsCut, bradavanWsForReview, i2, processorProduction, out isFrozen, bradavanToolSkip, false, false);
                                else
                                    isFrozen = true;

                                // isWsToReached latches once any created processing sits on wsTo,
                                // and it decides the target given to the children.
                                if (!isWsToReached)
                                    if (prWsFrom != null)
                                        isWsToReached = ObjectExtensions.ToInt32(prWsFrom.WS_ID, 0) == wsTo;

                                // A frozen step stops the walk. First, each entity attached to the
                                // frozen processing and not yet in dicChildren is examined.
                                // Sub-bar children are added with their DEC count; other children
                                // are added only when the cut entity is a bar whose BAR_STATE is
                                // 2. Children in dicChildren that are not attached to the
                                // processing are then replaced by their own children.
                                if (isFrozen)
                                {
                                    foreach (DataRow valid in processProductionData.ProcessingProdEntityTable.SelectDataRows("PCS_ID = " + prWsFrom.PCS_ID))
                                    {
                                        if (!dicChildren.ContainsKey(ObjectExtensions.ToInt32(valid["TPL_ROW_ID"], 0)))
                                        {
                                            List<Production_Entity_Row> bradavanChildToRefresh = new List<Production_Entity_Row>();
                                            ProductionEntity_SubBar subBarChild = processProductionData.ProductionEntityTable.FindPrimaryKey(valid["TPL_ROW_ID"]).ProductionEntity as ProductionEntity_SubBar;
                                            if (subBarChild != null)
                                            {
                                                // Processings fed by the filter ids, or the ids
                                                // themselves when nothing uses them as a source.
                                                // This narrows the ways looked up for the sub-bar's
                                                // nest items.
                                                List<int> bradavanPcsIdSrcOfComponent = new List<int>();
                                                foreach (int pcsId in bradavanProcessingFilter)
                                                {
                                                    DataRow[] drPcsId = processProductionData.ProcessingSrcTable.SelectDataRows("PCS_ID_SRC = " + pcsId);
                                                    if (drPcsId.Length != 0)
                                                    {
                                                        foreach (DataRow rowPcs in drPcsId)
                                                            if (bradavanPcsIdSrcOfComponent.IndexOf(ObjectExtensions.ToInt32(rowPcs["PCS_ID"], 0)) < 0)
                                                                bradavanPcsIdSrcOfComponent.Add(ObjectExtensions.ToInt32(rowPcs["PCS_ID"], 0));
                                                    }
                                                    else if (bradavanPcsIdSrcOfComponent.IndexOf(pcsId) < 0)
                                                        bradavanPcsIdSrcOfComponent.Add(pcsId);
                                                }

                                                foreach (DataRow nestRow in processProductionData.NestItemTable.SelectDataRows("PDE_ID = " + subBarChild.PDE_KEY_1))
                                                {
                                                    // Each nest item of the sub-bar is routed by
                                                    // GetChildren along its first way, with its ART_QTE
                                                    // as quantity. It is then kept out of dicChildren,
                                                    // so the sub-bar itself stands for it.
                                                    Production_Entity_Row pdeItemRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Produit, ObjectExtensions.ToInt32(nestRow["ART_BAR_ID"], 0), null, false);
                                                    if (pdeItemRow != null)
                                                    {
                                                        if (bradavanPcsIdSrcOfComponent.Count > 0)
                                                        {
                                                            DataTable dtWayToWs = pdeItemRow.ProductionEntity.GetDataTableOnProcessSrc(bradavanPcsIdSrcOfComponent);
                                                            List<WayQuantity> bradavanWayToneeds = pdeItemRow.ProductionEntity.GetWayToWs(dtWayToWs, -1, false, false, false);
                                                            List<int> bradavanFilterItem = new List<int>();
                                                            Processing_Row newWsRowItem = null;

                                                            if (bradavanWayToneeds.Count > 0)
                                                                for (int itVoie = 0; itVoie < bradavanWayToneeds[0].BradavanInt.Count; itVoie++)
                                                                    GetChildren(pdeItemRow.ProductionEntity, bradavanWayToneeds[0].BradavanInt[itVoie], ObjectExtensions.ToInt32(nestRow["ART_QTE"], 0), bolContractWsTo, bolContractWsFrom, null, out bradavanFilterItem, ref newWsRowItem);
                                                        }

                                                        if (bradavanChildToRefresh.IndexOf(pdeItemRow) < 0)
                                                            bradavanChildToRefresh.Add(pdeItemRow);
                                                    }
                                                }

                                                foreach (Production_Entity_Row rowToRefresh in bradavanChildToRefresh)
                                                    dicChildren.Remove(ObjectExtensions.ToInt32(rowToRefresh.PDE_ID, 0));

                                                // The sub-bar is added after its refreshed items are
                                                // removed, with the DEC value of its attachment row
                                                // as count.
                                                dicChildren.Add(ObjectExtensions.ToInt32(valid["TPL_ROW_ID"], 0), ObjectExtensions.ToInt32(valid["DEC"], 0));
                                            }
                                            else
                                            {
                                                ProductionEntity_Bar pdeBar = newPdeRefWsCut as ProductionEntity_Bar;
                                                if (pdeBar != null && ObjectExtensions.ToInt32((pdeBar.RowAttached as NestBar.NestBar_Row).BAR_STATE, 0) == 2)
                                                    dicChildren.Add(ObjectExtensions.ToInt32(valid["TPL_ROW_ID"], 0), ObjectExtensions.ToInt32(valid["DEC"], 0));
                                            }

                                            // Children in dicChildren that are not attached to the
                                            // frozen processing are expanded. Their own children
                                            // join dicChildren unless already present or
                                            // refreshed, their processing ids join the filter, and
                                            // the child itself is removed.
                                            List<int> bradavanPdeKeyListOfChildODiff = new List<int>();
                                            foreach (KeyValuePair<int, int> child in dicChildren)
                                                if (processProductionData.ProcessingProdEntityTable.SelectDataRows("PCS_ID = " + prWsFrom.PCS_ID + " AND TPL_ROW_ID =" + child.Key).Length == 0)
                                                    bradavanPdeKeyListOfChildODiff.Add(child.Key);

                                            for (int itChild = 0; itChild < bradavanPdeKeyListOfChildODiff.Count; itChild++)
                                            {
                                                ProductionEntity pdeChild = processProductionData.ProductionEntityTable.FindPrimaryKey(bradavanPdeKeyListOfChildODiff[itChild]).ProductionEntity;
                                                DataTable tableForChild = pdeChild.GetDataTableOnProcessSrc(bradavanProcessingFilter);
                                                List<WayQuantity> bradavanWayChild = pdeChild.GetWayToWs(tableForChild, -1, false, false, false);
                                                List<int> bradavanProcessingFilterChild = new List<int>();
                                                Processing_Row prChild = null;

                                                if (bradavanWayChild.Count > 0)
                                                {
                                                    for (int itVoie = 0; itVoie < bradavanWayChild[0].BradavanInt.Count; itVoie++)
                                                    {
                                                        foreach (KeyValuePair<int, int> subChild in GetChildren(pdeChild, bradavanWayChild[0].BradavanInt[itVoie], dicChildren[bradavanPdeKeyListOfChildODiff[itChild]], bolContractWsTo, bolContractWsFrom, null, out bradavanProcessingFilterChild, ref prChild))
                                                        {
                                                            Production_Entity_Row rowSubChild = processProductionData.ProductionEntityTable.FindPrimaryKey(subChild.Key);
                                                            if (!dicChildren.ContainsKey(subChild.Key) && bradavanChildToRefresh.IndexOf(rowSubChild) < 0)
                                                                dicChildren.Add(subChild.Key, subChild.Value);
                                                        }

                                                        foreach (int pcsIdChild in bradavanProcessingFilterChild)
                                                            if (bradavanProcessingFilter.IndexOf(pcsIdChild) < 0)
                                                                bradavanProcessingFilter.Add(pcsIdChild);
                                                    }
                                                }

                                                dicChildren.Remove(bradavanPdeKeyListOfChildODiff[itChild]);
                                            }
                                        }
                                    }
                                    break;
                                }
                            }

                            // Children are routed toward wsTo, or toward the workstation of the
                            // last processing when wsTo was reached or the walk froze.
                            int wayWs = wsTo;
                            if (isWsToReached || isFrozen)
                                wayWs = ObjectExtensions.ToInt32(prWsFrom.WS_ID, 0);

                            // With processing ids from GetChildren, each child gets its ways from
                            // those source processings and is routed by a recursive call starting
                            // at the way's last workstation. The quantity uses currentQty, not
                            // qteSome. Example: a count of 2 with currentQty 10 routes 20.
                            if (bradavanProcessingFilter.Count > 0)
                            {
                                foreach (KeyValuePair<int, int> child in dicChildren)
                                {
                                    ProductionEntity pdeItem = processProductionData.ProductionEntityTable.FindPrimaryKey(child.Key).ProductionEntity;
                                    pdeItem.GetActuallyWay();
                                    List<int> bradavanProcessingFilterItem = new List<int>(bradavanWsForReview);
                                    DataTable tableForItem = pdeItem.GetDataTableOnProcessSrc(bradavanProcessingFilter);
                                    List<WayQuantity> bradavanWayItem = pdeItem.GetWayToWs(tableForItem, -1, false, false, false);
                                    if (bradavanWayItem.Count > 0)
                                    {
                                        // The recursion passes prWsFrom as the child's header, so
                                        // the child's candidates are narrowed to those leading
                                        // into that workstation. It passes processingRemareqWsEnd2
                                        // as the child's prHeaderWsCut.
                                        CreateProcessForWay(pdeItem, wayQty.BradavanInt[wayQty.BradavanInt.Count - 1], wayWs, child.Value * currentQty, forProduction, bradavanWayItem, bradavanProcessingFilterItem, prWsFrom, processingRemareqWsEnd2, ignoreSaStock);
                                        continue;
                                    }

                                    // A child without ways gets its processing attached to
                                    // prWsFrom, plus one process per route workstation from
                                    // lastWsReducting, except the target workstation.
                                    pdeItem.AddProcess(prWsFrom, child.Value * currentQty, bradavanProcessingFilterItem, -1, -1, processorProduction);
                                    for (int itAdd = lastWsReducting; itAdd < bradavanWsOnWay.Count; itAdd++)
                                    {
                                        if (bradavanWsOnWay[itAdd] != wayWs)
                                        {
                                            bool isStopped = false;
                                            pdeItem.CreateProcess(prWsFrom, bradavanWsOnWay[itAdd], child.Value * currentQty, wsCut, bradavanProcessingFilterItem, itAdd, processorProduction, out isStopped, null, false, false);
                                        }
                                    }
                                }
                            }
                            else
                                foreach (KeyValuePair<int, int> child in dicChildren)
                                {
                                    ProductionEntity pdeItem = processProductionData.ProductionEntityTable.FindPrimaryKey(child.Key).ProductionEntity;
                                    if (!pdeItem.RowAttached.IsDelete)
                                    {
                                        pdeItem.GetActuallyWay();
                                        List<int> bradavanProcessingFilterItem = new List<int>(bradavanWsForReview);
                                        pdeItem.AddProcess(prWsFrom, child.Value * currentQty, bradavanProcessingFilterItem, -1, -1, processorProduction);
                                    }
                                }

                            // qteSome is 0 here when the subcontract branch created no processes,
                            // and then remainingQty is unchanged.
                            remainingQty -= qteSome;

                            // For bars, the templates to rebuild nest bars from are collected.
                            // When a cut happened these are the original and the cut entity;
                            // otherwise they are the nest items that appeared or disappeared since
                            // the snapshot.
                            if (pde is ProductionEntity_Bar)
                            {
                                List<int> bradavanPdeTpl = new List<int>();

                                if (pde != newPdeRefWsCut)
                                {
                                    bradavanPdeTpl.Add(ObjectExtensions.ToInt32(pde.PDE_KEY_1, 0));
                                    bradavanPdeTpl.Add(ObjectExtensions.ToInt32(newPdeRefWsCut.PDE_KEY_1, 0));
                                }
                                else
                                {
                                    DataRow[] drNestItem = processProductionData.NestItemTable.SelectDataRows("PDE_ID = " + pde.PDE_KEY_1 + global::lm.iwe(1362731));
                                    for (int itNest = 0; itNest < drNestItem.Length; itNest++)
                                    {
                                        int artBarId = ObjectExtensions.ToInt32(drNestItem[itNest]["ART_BAR_ID"], 0);
                                        // Items already in the snapshot are unchanged and are only
                                        // struck from it.
                                        if (bradavanNestItem.IndexOf(artBarId) >= 0)
                                        {
                                            bradavanNestItem.Remove(artBarId);
                                            continue;
                                        }

                                        // A newly nested item gets its bar entity, created from
                                        // its NestbarTable row when none exists yet.
                                        ProductionEntity pdeTemplateItem = null;
                                        if (processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, artBarId) == null)
                                        {
                                            NestBar.NestBar_Row nestBarRow = processProductionData.NestbarTable.FindPrimaryKey(artBarId);
                                            if (nestBarRow != null)
                                                pdeTemplateItem = ProcessProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bar, nestBarRow, ProcessProductionData);
                                        }
                                        else
                                            pdeTemplateItem = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, artBarId).ProductionEntity;

                                        bradavanPdeTpl.Add(ObjectExtensions.ToInt32(pdeTemplateItem.PDE_KEY_1, 0));
                                    }

                                    // Snapshot items that are no longer nested are added to the
                                    // templates, and their bar entities are removed from the
                                    // table.
                                    for (int itNestLeft = 0; itNestLeft < bradavanNestItem.Count; itNestLeft++)
                                    {
                                        ProductionEntity pdeNested = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, bradavanNestItem[itNestLeft]).ProductionEntity;
                                        bradavanPdeTpl.Add(ObjectExtensions.ToInt32(pdeNested.PDE_KEY_1, 0));
                                        processProductionData.ProductionEntityTable.Remove(pdeNested.ProductionEntityRow);
                                    }
                                }

                                // CreateNestBar runs only when at least one template was
                                // collected.
                                if (bradavanPdeTpl.Count > 0)
                                    CreateNestBar(bradavanPdeTpl);
                            }

                            // An entity whose quantity reached 0, because the cut moved all of it,
                            // is removed.
                            if (ObjectExtensions.ToInt32(pde.PDE_QTY, 0) == 0)
                                pde.Remove();

                            // CheckWsIdSec receives this way's route and cut workstation after all
                            // its processes exist.
                            newPdeRefWsCut.CheckWsIdSec(bradavanWsOnWay, wsCut);

                            // The loop stops once all of currentQty is placed; otherwise the next
                            // way takes what remains.
                            if (remainingQty == 0)
                                return;
                        }
                    }
                }
                else
                {
                    // Without ways, the first valid-way row of the first candidate, by RANK, gives
                    // the workstation to cut at. With no such row, the entity itself is used.
                    DataRow[] wayValidFirst = pde.WayValidTable.SelectDataRows(string.Format(global::lm.iwe(1355023), bradavanWs[0]), "RANK");

                    ProductionEntity pdeTemp = pde;
                    if (wayValidFirst.Length != 0)
                        pdeTemp = pde.GetProductionEntityRowCut(ObjectExtensions.ToInt32(wayValidFirst[0]["PCS_WS_NEXT"], 0), currentQty, false, bradavanWs[0]);

                    // The whole quantity is added as a process with no source processing, an empty
                    // tool list and wsTo.
                    pdeTemp.AddProcess(null, currentQty, new List<int>(), wsTo, -1, processorProduction);
                }
            }
        }
    }
}
