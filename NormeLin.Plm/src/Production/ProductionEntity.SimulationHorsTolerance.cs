/*
 * Builds wayValidTable4Sim, the simulation copy of this entity's valid ways, from WayValidTable.
 * Rows are grouped into one path per GWW_WAY. For a bar entity, the trim/cut tooling of each way
 * is then checked against the cutting optimisation found for the attached bar row, and rejected
 * trim cuts are cleared in WayValidTable. Paths are split by SplitChemin, and any path whose
 * workstation sequence repeats an earlier one is dropped. The rest are copied with new way and
 * level numbers, and their trim-cut rows are then added or removed.
 */
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DevComponents.DotNetBar.Schedule;
using Jalvavel.Processes;
using Jalvavel.Logic.Objects;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
namespace NormeLin.Plm.Production
{
    #region ProductionEntity

	public abstract partial class ProductionEntity : IDisposable
    {
        /// <summary>
        /// Sim.
        /// formalise en data set les données de Hors tolérance
        /// </summary>
        private void SimulationHorsTolerance() {

            // One list of rows per way, in the sorted order; later steps split, drop and renumber
            // these lists rather than the table.
            var allWsPath = new List<List<Grp_Ws_Way.WayValid_Row>>();
            // Original GWW_WAY numbers whose trim cut passed CheckTrimCutState; read again when
            // the simulation rows get their trim-cut tooling.
            var trimCutUsed = new List<int>();

            // Raised for the whole build; the finally block lowers it again even when an exception
            // escapes.
            suspendAttachedChange = true;  
            try {

                // Sorting by way, then level, then USI is what lets the loop below detect a new
                // way by comparing with the previous row only; ToInt32(0) makes empty values sort
                // as 0.
                List<Grp_Ws_Way.WayValid_Row> wayValidRows = WayValidTable.ToList().OrderBy(s => s.GWW_WAY.ToInt32(0)).ThenBy(s => s.GWW_LEVEL.ToInt32(0)).ThenBy(s => s.GWW_USI.ToInt32(0)).ToList();

                // -1 differs from any way number read, so the first row always opens a new list.
                int oldWay = -1;
                List<Grp_Ws_Way.WayValid_Row> tmpList = null;
                bool first = true;

                foreach (var line in wayValidRows)
                {
                    int newWay = line.GWW_WAY.ToInt32(0);

                    // Every new list receives its opening row, so no list in allWsPath is ever
                    // empty, which later code relies on when it reads index 0.
                    if (newWay != oldWay)
                    {

                        tmpList = new List<Grp_Ws_Way.WayValid_Row>();
                        allWsPath.Add(tmpList);
                        oldWay = newWay;
                        first = true;
                    }

                    // The check after the add means a bundle explosion row is kept, but every
                    // following row of that way is skipped: rows 1, 2(explosion), 3 of a way give
                    // [1, 2].
                    if (first) tmpList.Add(line);

                    // au niveau bundle on ne prend pas en compte les lignes d'expolosion de la bundle
                    if (this is ProductionEntity_Bundle && line.BUNDLE_EXPLOSION.ToInt32(0) == 1) first = false;
                    
                }

                #region "Ajout du tooling trim/cut" 
                
                // Only bar entities evaluate the trim/cut tooling; the results land in trimCutUsed
                // and in the TOL_ID and USI_CUT columns of WayValidTable.
                if (this is ProductionEntity_Bar) {
		        // Looked up once, from the first way that reaches it, and then reused for all
		        // later ways.
		        OptimizeCuttingView.OptimizeCutting process_optimizeCutting = null;
                for (int a = 0; a < allWsPath.Count; a++)
                {

                        // Reads the way's rows back from the table ordered by level, so the first
                        // element is the path's starting workstation.
                        var wayValidRow_selected = WayValidTable.SelectDataRows($"GWW_WAY = {allWsPath[a][0]["GWW_WAY"]}", "GWW_LEVEL");
                    

                        // A way with a single row has no following workstation, so there is
                        // nothing to check for it.
                        if (wayValidRow_selected.Length > 1) {
                            
                            // Stays null unless a handling connector is found; it then holds the
                            // largest WSP_LEN_MIN among those connectors, e.g. 800 and 1200 give
                            // 1200.
                            double? tmpLength = null;
                            // Seeded with the first workstation so that only real workstation
                            // changes along the path look up a connector.
                            int prevWS_ID = wayValidRow_selected[0]["WS_ID"].ToInt32(0);

                            if (WsHaveTooling(wayValidRow_selected[0]["WS_ID"].ToInt32(0), Usinage.Aucun))
                            { 
                                // nous parcourons les étapes du chemin pour connaitre la longueur renvoyé par les passes
                                foreach (var line in WayValidTable.SelectDataRows("GWW_WAY = " + wayValidRow_selected[0]["GWW_WAY"] + " AND GWW_LEVEL >= " + wayValidRow_selected[0]["GWW_LEVEL"] + " AND GWW_LEVEL <= " + wayValidRow_selected[wayValidRow_selected.Length - 1]["GWW_LEVEL"], "GWW_LEVEL"))
                                {
                                    // si le poste actuel n'est pas le même que le poste précédent
                                    if (line["WS_ID"].ToInt32(0) != prevWS_ID)
                                    {
                                        // on récupère le connecteur entre le poste précédent et le poste actuel
                                        var wsPath = processProductionData.WsPath.Select($"WSP_FROM_ID = {prevWS_ID} AND WSP_TO_ID = {line["WS_ID"].ToInt32(0)}").FirstOrDefault();
                                        // le connecteur est une manutention
                                        if (wsPath != null && (ConnectionType)wsPath.WSP_TYP == ConnectionType.Handling)
                                        {
                                            
                                            // Keeps the maximum: with a current 800, a connector
                                            // of 600 is ignored and one of 1200 replaces it.
                                            if (!tmpLength.HasValue || tmpLength.Value < wsPath.WSP_LEN_MIN.ToDouble(0))
                                            {
                                                // on retient la plus grande longueur parmi les passes
                                                tmpLength = wsPath.WSP_LEN_MIN.ToDouble(0);
                                            }

                                        }
                                            
                                    }
                                    
                                    // on retient le poste actuel comme poste précédent
                                    prevWS_ID = line["WS_ID"].ToInt32(0); 
                                }
                                
                            }

                            // Only an attached NestBar row can yield the cutting optimisation;
                            // with any other attached row the rest of this step is skipped for the
                            // way.
                            if (process_optimizeCutting == null && GetRowAttached() is NestBar.NestBar_Row barRow) {

                                process_optimizeCutting = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(barRow);
                            }

                            if (process_optimizeCutting != null)
                            {
                                // The way's first workstation, the one that would perform the trim
                                // cut.
                                int _WS_ID = wayValidRow_selected[0]["WS_ID"].ToInt32(0);                                

                                // Stays -1 when every row of the way is at the same workstation;
                                // the check below then skips the trim-cut test.
                                int nextWS = -1;

                                /* on cherche le prochain poste du chemin */
                                for (int i = 1; i < wayValidRow_selected.Length; i++)
                                {
                                    // The first row with a different WS_ID gives the next
                                    // workstation; repeated rows at the start workstation are
                                    // passed over.
                                    if (wayValidRow_selected[i]["WS_ID"].ToInt32(0) != _WS_ID)
                                    {
                                        nextWS = wayValidRow_selected[i]["WS_ID"].ToInt32(0);
                                        break;
                                    }
                                    
                                }

                                // si on a bien trouver un potentiel poste suivant
                                if (nextWS > 0) {

                                    // Passed as null unless some piece of the bar is shorter than
                                    // the handling length.
                                    double? final_length = null;

                                    if (tmpLength.HasValue)
                                    {
                                        foreach (var ok in process_optimizeCutting.ChildRows)
                                        {
                                            
                                            // Example: with tmpLength 1200 and pieces of 1500 and
                                            // 900, the 900 piece makes final_length 1200.
                                            if (((OptimizeCuttingView.OptimizeCuttingItem)ok).NestDetRow.PCE_LEN.ToDouble(0)< tmpLength.Value)
                                            {
                                                final_length = tmpLength;
                                                break;
                                            }
                                        }
                                    }

                                    // The result is read back from BAR_STATE right after the call.
                                    process_optimizeCutting.CheckTrimCutState(final_length, _WS_ID, nextWS);



                                    // Only the Class state keeps the trim cut; its original way
                                    // number is recorded for the copy step.
                                    if (process_optimizeCutting.BAR_STATE == BarState.Class) // si le test est bon le chemin garde le trim cut
                                    {
                                        trimCutUsed.Add(wayValidRow_selected[0]["GWW_WAY"].ToInt32(0));
                                    }
                                    else
                                    {
                                        // Rejected trim cut: the tooling is unlinked from the
                                        // way's trim-cut row by clearing TOL_ID; the row itself
                                        // stays in WayValidTable.
                                        var rows = WayValidTable.SelectDataRows($"GWW_WAY = {wayValidRow_selected[0]["GWW_WAY"]} AND TOL_VIR = {processProductionData.TrimCutTooling}");
                                        if (rows.Length > 0)
                                        {
                                            var line = DataRowExtensions.ToSpRow(rows[0]) as Grp_Ws_Way.WayValid_Row;
                                            if (line != null)
                                            {
                                                line.TOL_ID = System.DBNull.Value;
                                            }
                                        }

                                        // When the optimisation's own workstation is the next one,
                                        // the cut on the first workstation is also cancelled.
                                        if (process_optimizeCutting.WS_ID.ToInt32(0) == nextWS)
                                        {
                                            var rows2 = WayValidTable.SelectDataRows($"GWW_WAY = {wayValidRow_selected[0]["GWW_WAY"]} AND WS_ID = {wayValidRow_selected[0]["WS_ID"]}");
                                            if (rows2.Length > 0)
                                            {
                                                var line2 = DataRowExtensions.ToSpRow(rows2[0]) as Grp_Ws_Way.WayValid_Row;
                                                if (line2 != null)
                                                {
                                                    // Clears the cut flag and the tooling on the first
                                                    // matching row at the starting workstation.
                                                    line2.USI_CUT = 0; 
                                                    line2.TOL_ID = System.DBNull.Value;
                                                }
                                            }
                                        }
                                    }


                                }

                            }


                        }


                    }
                }

                #endregion

                // découpage des chemins
                int wayIndex = 0;
                // Each run either splits the current path and stays on the same index, so a split
                // part can be split again, or moves to the next path.
                bool splitted = false;
                // The count check is needed because a do-while runs once before testing, and index
                // 0 would not exist.
                if (allWsPath.Count > 0)
                do
                {
                    var parts = SplitChemin(allWsPath[wayIndex]);
                    // Only the first two parts returned are kept; the second goes right after the
                    // first, so split parts stay next to each other.
                    if (parts.Count > 1)
                    {
                        allWsPath[wayIndex] = parts[0];
                        allWsPath.Insert(wayIndex + 1, parts[1]);
                        splitted = true;
                    }
                    else
                    {
                        splitted = false;
                        wayIndex++;
                    }
                } while (splitted || wayIndex < allWsPath.Count);

                // on retire les chemins qui passent par les mêmes postes
                var wsByPath = new List<List<int>>();
                // Each path is reduced to its distinct WS_IDs in order of first appearance:
                // 5,5,7,5 gives [5,7].
                foreach (var wsCollection in allWsPath)
                {
                    var wsIds = new List<int>();
                    foreach (var line in wsCollection)
                    {
                        if (wsIds.IndexOf(line.WS_ID.ToInt32(0)) < 0)
                        {
                            wsIds.Add(line.WS_ID.ToInt32(0));
                        }
                    }
                    wsByPath.Add(wsIds);
                }

                // Only the later copy of a path is marked; the first one is kept. Indices already
                // marked are not used as a reference, so no index is marked twice.
                var duplicates = new List<int>();
                for (int i = 0; i < wsByPath.Count; i++)
                {
                    if (duplicates.IndexOf(i) < 0)
                    {
                        for (int j = i + 1; j < wsByPath.Count; j++)
                        {
                            // Comparing counts first skips SequenceEqual for lists of different
                            // lengths; order matters, so [5,7] and [7,5] are both kept.
                            if (wsByPath[i].Count == wsByPath[j].Count && wsByPath[i].SequenceEqual(wsByPath[j]))
                            {
                                duplicates.Add(j);
                            }
                        }
                    }
                }

                // Removing from the highest index down keeps the lower indices valid: marks {1, 3}
                // remove 3 first, then 1.
                duplicates.Sort();
                for (int i = duplicates.Count - 1; i >= 0; i--)
                {
                    allWsPath.RemoveAt(duplicates[i]);
                }

                // on initialise nos id de wsway temporaire pour la simulation
                wayValidTable4Sim = new Grp_Ws_Way.WayValid_Table(processProductionData.WayValidTableEmpty);
                            
                // gww_way numbers the surviving paths from 1. oldUSI holds the source way number
                // of the previous path, not a USI.
                int gww_way = 1, oldUSI = -1; 
                foreach (var wsCollection in allWsPath)
                {
                    
                    int gww_level = -1;
                    int prevPosteUSI = -1;
                    bool noOp_insert_max;

                    // False when this path comes from the same source way as the previous one,
                    // meaning it is a later part of a split.
                    noOp_insert_max = !(wsCollection[0]["GWW_WAY"].ToInt32(0) == oldUSI);

                    oldUSI = wsCollection[0]["GWW_WAY"].ToInt32(0);


                    // The level goes up only when the workstation changes, so workstations 5,5,7
                    // get levels 0,0,1.
                    foreach (var line in wsCollection)
                    {
                        // on incrémente le niveau des qu'on change de poste
                        if (line.WS_ID.ToInt32(0) != prevPosteUSI)
                        {
                            gww_level++;
                            prevPosteUSI = line.WS_ID.ToInt32(0);
                        }
                        // Copies every listed column from the source row; only GWW_WAY and
                        // GWW_LEVEL get the new values.
                        var _new = new Grp_Ws_Way.WayValid_Row(wayValidTable4Sim.GetTable());
                        _new.LEVEL_ORI = line.LEVEL_ORI;
                        _new.BUNDLE_EXPLOSION = line.BUNDLE_EXPLOSION;
                        _new.WS_KO = line.WS_KO;
                        _new.WS_CON = line.WS_CON;
                        _new.USI_QTY = line.USI_QTY;
                        _new.BUNDLE_GENERATE = line.BUNDLE_GENERATE;
                        _new.USI_CUT = line.USI_CUT;
                        _new.WS_ID = line.WS_ID;
                        _new.TOL_ID = line.TOL_ID;
                        _new.GWW_USI= line.GWW_USI;
                        _new.GWW_WAY = gww_way;
                        _new.WS_TYP = line.WS_TYP;
                        _new.TOL_VIR = line.TOL_VIR;
                        _new.GWW_CHECK = line.GWW_CHECK;
                        _new.GWW_OBL = line.GWW_OBL;
                        _new.ID = line.ID; 
                        _new.GWW_LEVEL = gww_level;
                        wayValidTable4Sim.NewRow(_new);

                    }

                    // With no trim-cut tooling configured, the copied rows are left as they are.
                    if (processProductionData.TrimCutTooling > 0) {

                        // Removal applies when the source way's trim cut was not kept, and also to
                        // every later split part of a way that kept it.
                        if (trimCutUsed.IndexOf(wsCollection[0].GWW_WAY.ToInt32(0)) < 0 || !noOp_insert_max)
                        {
                            var _checkRow = wayValidTable4Sim.SelectDataRows($"GWW_WAY = {gww_way.ToString()}" + $" AND TOL_VIR = {processProductionData.TrimCutTooling}");

                            if (_checkRow.Length > 0)
                            {
                                var tmpRow = DataRowExtensions.ToSpRow(_checkRow[0]) as Grp_Ws_Way.WayValid_Row;

                                // The other tools at the trim-cut workstation get back the TOL_VIR
                                // saved in OLD_TOL_ID, and the saved value is then cleared.
                                var otherTools = wayValidTable4Sim.SelectDataRows($"GWW_WAY = {gww_way} AND WS_ID = {tmpRow.WS_ID} AND TOL_VIR <> {processProductionData.TrimCutTooling}");


                                foreach (DataRow row in otherTools)
                                {
                                    if (row["OLD_TOL_ID"] != System.DBNull.Value)
                                    {
                                        row["TOL_VIR"] = row["OLD_TOL_ID"];
                                        row["OLD_TOL_ID"] = System.DBNull.Value;
                                    }
                                }

                                // on supprime le rdv du trim cut car il n'est plus utile
                                if (tmpRow != null)
                                {
                                    // The trim-cut row is removed only after those tools are
                                    // restored.
                                    wayValidTable4Sim.Remove(tmpRow);
                                }
                            }

                        }
                        else
                        {

                            // Reached only for the first part of a way whose trim cut was kept.
                            var _checkRow = wayValidTable4Sim.SelectDataRows($"GWW_WAY = {gww_way}" + $" AND TOL_VIR = {processProductionData.TrimCutTooling}");

                            if (_checkRow.Length == 0) { 
                                // When that part has no trim-cut row, the row at its lowest level
                                // is made to carry the tooling by setting its TOL_VIR.
                                var _checkRow2 = wayValidTable4Sim.SelectDataRows($"GWW_WAY = {gww_way}", "GWW_LEVEL");

                                if (_checkRow2.Length > 0)
                                {
                                    _checkRow2[0]["TOL_VIR"] = processProductionData.TrimCutTooling;
                                }

                            }

                        }

                    }
                    

                    // Incremented once per surviving path, so the new way numbers have no gaps
                    // even after duplicates were removed.
                    gww_way++;
                }

            }
            catch(Exception e) {
                throw e;
            } finally{
                // Runs on success and on failure alike, so the flag never stays raised.
                suspendAttachedChange = false;
            }

        }

    }

    #endregion
}
