/*
 * Works out the production route (way) for a part and which routes best cover its tooling.
 * LoadFirstWay resets wayValidTable, picks a starting way id from the part's group, assembly
 * category and current station, and passes it to LoadWayWs. LoadWayWs turns a '£'-separated key
 * into station ids, finds the stations shared by all of them in the group's way table, expands
 * each one recursively and calls SetErrorWayValidTable. GetWayListMax then reads the valid-way
 * rows to return the filtered ways that contain the most of the part's tool stations.
 * loadedWayKeys carries state across the recursive calls.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Ws;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production {
    public partial class ProductionEntity_Part : ProductionEntity {

        /// <summary>
        /// Skips any id string already recorded in loadedWayKeys, so the same route key is never expanded
        /// twice. A oneWay call does not record its key, so it can be expanded again later.
        /// </summary>
        protected override void LoadWayWs(string wsId, bool oneWay=false) {
            if (loadedWayKeys.IndexOf(wsId) < 0) {
                Nestdet_Row nestdetRow = (Nestdet_Row)GetRowAttached();
                if(!oneWay)
                    loadedWayKeys.Add(wsId);
                // Splits the key on '£' into integer ids, e.g. "3£7£9" gives [3, 7, 9] and "5"
                // gives [5]; each piece is converted with ToInt32.
                List<int> wsIdList = new List<int>();
                while (wsId.IndexOf('£') > 0) {
                    wsIdList.Add(wsId.Substring(0, wsId.IndexOf('£')).ToInt32());
                    wsId = wsId.Substring(wsId.IndexOf('£') + 1);
                }
                wsIdList.Add(wsId.ToInt32());
                bool isLoaded = false;
                // Searches for stations common to every id in the list, and on failure drops the
                // last id and retries: for [3, 7, 9] with no shared station it tries [3, 7], then
                // [3], and stops with nothing loaded once the list is empty.
                while (wsIdList.Count > 0 && !isLoaded) {
                    // Seeds the set with the WS_ID values of the group's rows whose SUB_GRP_ID is
                    // the first id.
                    HashSet<int> grpList = new HashSet<int>(processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Table.GRP_ID}={ nestdetRow.GRP_ID.ToInt32() } AND {Grp_Ws_Way_Table.SUB_GRP_ID }={ wsIdList[0] }").Select(grpRow => grpRow[Grp_Ws_Way_Table.WS_ID].ToInt32()).ToList());
                    DataRow[] grpRows;
                    // Narrows the set to stations that also appear under every other id, so only
                    // stations shared by the whole combination remain.
                    for (int gri = 1; gri < wsIdList.Count; gri++) {
                        grpRows = processProductionData.GrpWsWayTable.SelectDataRows($"{Grp_Table.GRP_ID}={nestdetRow.GRP_ID.ToInt32()} AND {Grp_Ws_Way_Table.SUB_GRP_ID}={wsIdList[gri]}");
                        grpList.IntersectWith(new HashSet<int>(grpRows.Select(grpRow => grpRow[Grp_Ws_Way_Table.WS_ID].ToInt32()).ToList()));
                    }
                    if (grpList.Count > 0) {
                        isLoaded = true;
                        foreach (int wsIdWay in grpList) {
                            // Recurses with the default oneWay=false, so each expanded station key
                            // is recorded, and a key met again stops the recursion at the check
                            // above.
                            LoadWayWs(wsIdWay.ToString());
                            // In oneWay mode only the first station the set enumerates is
                            // expanded; HashSet enumeration order is not defined.
                            if (oneWay)
                                break;
                        }
                        SetErrorWayValidTable();
                    } else {
                        wsIdList.RemoveAt(wsIdList.Count - 1);
                    }
                }
            }
        }

        protected override void LoadFirstWay() {
            // Replaces the valid-way table with a new one built from the empty template, so rows
            // from an earlier load are not kept.
            wayValidTable = new WayValid_Table(processProductionData.WayValidTableEmpty);
            Nestdet_Row nestdetRow = (Nestdet_Row)GetRowAttached();
            // Keeps the stations that have an assembly category; wsList2 is then narrowed to those
            // whose category equals the category of the part's assembly, when that assembly is
            // found.
            List<Ws_Row> wsList = processProductionData.WsTable.Where(w => !w.ASS_CAT_ID.IsNullOrDbNull()).ToList();
            List<Ws_Row> wsList2 = new List<Ws_Row>();
            if (wsList.Count>0 && !nestdetRow.ASS_ID.IsNullOrDbNull() && processProductionData.AssemblyTableWithCategory.Count > 0) {
                DataRow[] assRows = processProductionData.AssemblyTableWithCategory.SelectDataRows($"{Assembly_Table.ASS_ID}={nestdetRow.ASS_ID}");
                if (assRows.Length > 0) {
                    int assCat = assRows[0][Assembly_Table.ASS_CAT_ID].ToInt32();
                    foreach(Ws_Row ws in wsList.Where(w => w.ASS_CAT_ID.ToInt32(0) == assCat))
                        wsList2.Add(ws);
                }
            }
            // Way 1 is the fallback when the row has no WS_ID or no lookup below finds a group
            // row.
            int wayId = 1;
            if (!nestdetRow.WS_ID.IsNullOrDbNull()) {
                bool useRows = false;
                if (wsList2.Count > 0) {
                    // Takes the GROUP_ID of the first group row whose SUB_GRP_ID is the first
                    // matching-category station.
                    DataRow[] grpRows = processProductionData.GrpWsWayTable.SelectDataRows(Grp_Ws_Way_Table.GRP_ID+"="+ nestdetRow.GRP_ID + " AND "+ Grp_Ws_Way_Table.SUB_GRP_ID+"="+
                        wsList2.First().WS_ID, Wst.GROUP_ID );
                    if (grpRows.Length>0) {
                        wayId = grpRows[0][Wst.GROUP_ID].ToInt32();
                        // Among the stations listed under that way, the first one that
                        // GetListWsCutPossible also returns becomes the row's WS_ID.
                        List<int> wsIdListPossible= GetListWsCutPossible(wsList2.First().WS_ID.ToInt32());
                        grpRows = processProductionData.GrpWsWayTable.SelectDataRows(Grp_Ws_Way_Table.GRP_ID + "=" + nestdetRow.GRP_ID + " AND " + Grp_Ws_Way_Table.SUB_GRP_ID + "=" + wayId.ToString(), Grp_Ws_Way_Table.WS_ID);
                        foreach (DataRow grpRow in grpRows) {
                            if (wsIdListPossible.Contains(grpRow[Grp_Ws_Way_Table.WS_ID].ToInt32())) {
                                nestdetRow.WS_ID = grpRow[Grp_Ws_Way_Table.WS_ID].ToInt32();
                                useRows = true;
                                break;
                            }
                        }
                    }
                }
                // Used when no category station applies or none of that way's stations is
                // possible; if this lookup also finds nothing, wayId keeps its earlier value (the
                // category way or 1).
                if (!useRows) {
                    DataRow[] grpRows = processProductionData.GrpWsWayTable.SelectDataRows(Grp_Ws_Way_Table.GRP_ID + "=" + nestdetRow.GRP_ID + " AND " + Grp_Ws_Way_Table.SUB_GRP_ID + "=" + nestdetRow.WS_ID, Wst.GROUP_ID);
                    if (grpRows.Length > 0) {
                        wayId = grpRows[0][Wst.GROUP_ID].ToInt32();
                    }

                }
            }
            LoadWayWs(wayId.ToString());
            // Runs again after LoadWayWs, which skips its own call when the key is already in
            // loadedWayKeys.
            SetErrorWayValidTable();
        }

        public override HashSet<int> GetWayListMax(HashSet<int> wayListFilter, bool firstToolingIsCutAndMustBeInWay)
        {
            HashSet<int> wayListMax = new HashSet<int>();
            // PDE_KEY_2 is used as the part id to fetch the part's tooling rows.
            DataRow[] toolRows = processProductionData.PartToolTable.SelectDataRows($"{Part_Tool_Table.PART_ID}={productionEntityRow.PDE_KEY_2.ToInt32()}");
            if (toolRows != null && toolRows.Length>0)
            {
                // Collects the distinct stations used by the part's tools.
                HashSet<int> wsIdCutAllList = new HashSet<int>();
                foreach (DataRow wsIdRow in toolRows)
                    if (!wsIdCutAllList.Contains(wsIdRow[Ws_Table.WS_ID].ToInt32()))
                        wsIdCutAllList.Add(wsIdRow[Ws_Table.WS_ID].ToInt32());
                Dictionary<int, HashSet<int>> wayCutAllList = new Dictionary<int, HashSet<int>>();
                DataRow[] wayValidRows=null;
                // With the flag set, only ways that contain the first tool row's station are
                // considered.
                if (firstToolingIsCutAndMustBeInWay)
                    wayValidRows = WayValidTable.SelectDataRows($"{WayValid_Table.WS_ID}={ toolRows[0][Ws_Table.WS_ID].ToInt32()}");
                else
                    wayValidRows = WayValidTable.SelectDataRows();
                if (wayValidRows != null)
                {
                    foreach(DataRow wayValidRow in wayValidRows)
                    {
                        int wayIdTemp = wayValidRow[WayValid_Table.WAY_ID].ToInt32();
                        // Ways outside wayListFilter are ignored, and each way id is scored only
                        // once even if it has several rows.
                        if (wayListFilter.Contains(wayIdTemp))
                        {
                            if(!wayCutAllList.ContainsKey(wayIdTemp))
                            {
                                HashSet<int> wsIdCutList = new HashSet<int>();
                                foreach (int wsIdRow in wsIdCutAllList)
                                {
                                    // A tool station counts for the way when wayValidTable has a
                                    // row for that way and station.
                                    DataRow[] rowsTemp = wayValidTable.SelectDataRows($"{WayValid_Table.WAY_ID }={wayIdTemp} AND {WayValid_Table.WS_ID }={wsIdRow }");
                                    if (rowsTemp != null)
                                        if (rowsTemp.Length > 0)
                                            wsIdCutList.Add(wsIdRow);
                                }
                                wayCutAllList.Add(wayIdTemp, wsIdCutList);
                            }
                        }
                    }
                }
                // Groups way ids by how many tool stations they contain; the sorted keys are those
                // counts.
                SortedDictionary<int, HashSet<int>> wayCutAllListOrder = new SortedDictionary<int, HashSet<int>>();
                foreach(KeyValuePair<int, HashSet<int>> wsCut in wayCutAllList)
                {
                    HashSet<int> wayIdRowTemp = null;
                    if (!wayCutAllListOrder.ContainsKey(wsCut.Value.Count))
                    {
                        wayIdRowTemp = new HashSet<int>();
                        wayCutAllListOrder.Add(wsCut.Value.Count, wayIdRowTemp);
                    }
                    else
                        wayIdRowTemp = wayCutAllListOrder[wsCut.Value.Count];
                    wayIdRowTemp.Add(wsCut.Key);
                }
                // Returns the group with the highest count, e.g. ways 1:{10,20}, 2:{10}, 3:{10,20}
                // give {1, 3}; if every way scores zero, all scored ways are returned.
                if (wayCutAllListOrder.Count > 0)
                    wayListMax = wayCutAllListOrder[wayCutAllListOrder.Keys.Max()];
            }
            // Empty when the part has no tool rows or no valid-way row falls inside the filter.
            return wayListMax;
        }

    }
}
