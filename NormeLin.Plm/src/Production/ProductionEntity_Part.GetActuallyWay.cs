/*
 * Part-level overrides of a production entity, each working from the Nestdet_Row attached to this
 * part and from the shared tables in processProductionData. GetActuallyWay takes its way from the
 * parent nest detail's entity when the base leaves none, caches it in bradavanActuallyWay and may
 * load stations through LoadWayWs. GetWayListMax4Sim ranks candidate ways by how many of the
 * part's tools each one covers. CheckWsIdSec clears and then refills the attached row's secondary
 * trim station, mode and length, then asks the affected cutting optimizations to recheck their
 * trim cut state. AddToolingSubContract and DisableTooling record subcontracted tools and decide
 * whether a tool is inactive on a station.
 */
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using System.Data;
using NormeLin.Plm.Enums;
using NormeLin.Plm.WsPath;

namespace NormeLin.Plm.Production
{
    public partial class ProductionEntity_Part : ProductionEntity
    {
        public override List<WayQuantity> GetActuallyWay()
        {
            // The base call runs first, so the derivation below from the parent runs only when it
            // leaves bradavanActuallyWay empty. A filled list is returned as it is on later calls.
            base.GetActuallyWay();
            if (bradavanActuallyWay.Count == 0)
            {
                Nestdet_Row nestdetParent = null, nestdetRow = (Nestdet_Row)this.GetRowAttached();
                if (nestdetRow.RAT_NED_ID != DBNull.Value)
                {
                    // RAT_NED_ID points to the parent nest detail; when it is DBNull,
                    // nestdetParent stays null and the method returns whatever the base produced.
                    nestdetParent = processProductionData.NestdetTable.FindById(nestdetRow.RAT_NED_ID.ToInt32());
                }
                if (nestdetParent != null)
                {
                    ProductionEntity pl = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestdetParent.NED_ID.ToInt32()).ProductionEntity;
                    if (pl != null)
                    {
                        List<WayQuantity> bradavanStockBarWayQty = new List<WayQuantity>();
                        // The parent's cached ActuallyWay is reused when filled; otherwise it is
                        // computed now, which may recurse up further parents.
                        if (pl.ActuallyWay.Count > 0) bradavanStockBarWayQty = pl.ActuallyWay;
                        else bradavanStockBarWayQty = pl.GetActuallyWay();
                        // Only a parent with exactly one WayQuantity is copied; zero or several
                        // leave this part's list empty.
                        if (bradavanStockBarWayQty.Count == 1)
                        {
                            // The copy keeps the parent's way ids but carries this part's own
                            // PDE_ID and PDE_QTY.
                            WayQuantity wayQty = new WayQuantity(PDE_ID.ToInt32(), PDE_QTY.ToInt32());

                            foreach (int way in bradavanStockBarWayQty[0].BradavanInt) wayQty.BradavanInt.Add(way);
                            if (wayQty.BradavanInt.Count > 0 && Param.NewProdMod)
                            {
                                // Builds a comma-separated id list: BradavanInt [3, 7, 9] gives
                                // "3,7,9".
                                string bradavanWayIdStr = wayQty.BradavanInt[0].ToString();
                                for (int i = 1; i < wayQty.BradavanInt.Count; i++)
                                {
                                    bradavanWayIdStr += "," + wayQty.BradavanInt[i].ToString();
                                }
                                LoadWayWs(bradavanWayIdStr, true);
                            }
                            // Counts WayValidTable rows per GWW_WAY value, skipping way 0, and
                            // orders the groups by way number ascending.
                            var wayForMax = WayValidTable
                                   .Where(wayValid => wayValid.GWW_WAY.ToInt32() != 0) /// 0 = Autre alernatif
                                   .GroupBy(wayValid => wayValid.GWW_WAY)
                                   .Select(maxway => new { noway = maxway.Key, Count = maxway.Count() })
                                   .OrderBy(y => y.noway);

                            int maxValidWay = 0;
                            foreach (var y in wayForMax)
                            {
                                // The strict comparison keeps the first group reaching the highest
                                // count, so ties go to the lowest way number: counts way 2 → 3,
                                // way 5 → 3, way 8 → 1 select way 2. With no non-zero rows, Way
                                // keeps its constructor value.
                                if (y.Count > maxValidWay)
                                {
                                    wayQty.Way = y.noway.ToInt32();
                                    maxValidWay = y.Count;
                                }
                            }

                            bradavanActuallyWay.Add(wayQty);
                        }
                    }
                }
            }
            return bradavanActuallyWay;
        }

        /// <summary>
        /// Utilisé pour la liste des backup des gammes.
        /// Retourne la gamme la plus utilisée pour les pièces d'un barreau résultant d'un debit
        /// </summary>
        /// <returns>gamme recommandée</returns>
        public override HashSet<int> GetWayListMax4Sim(HashSet<int> wayListFilter)
        {
            HashSet<int> retValue = new HashSet<int>();
            // Gathers the part-tool rows sharing this entity's PDE_KEY_2. With none, the method
            // returns an empty set.
            DataRow[] rows = processProductionData.PartToolTable.SelectDataRows(string.Format("PDE_KEY_2 ={0}", productionEntityRow.PDE_KEY_2.ToInt32()));
            if (rows != null && rows.Length > 0)
            {
                HashSet<int> bradavanWayIntersection = new HashSet<int>();
                foreach (DataRow drPartTool in rows)
                {
                    // The distinct PDEF_KEY values become the tool set each way is measured
                    // against.
                    int pdefKey = drPartTool["PDEF_KEY"].ToInt32();
                    if (!bradavanWayIntersection.Contains(pdefKey)) bradavanWayIntersection.Add(pdefKey);
                }

                Dictionary<int, HashSet<int>> dicWayUsed = new Dictionary<int, HashSet<int>>();

                DataRow[] arrWayValid = WayValidTable4Sim.SelectDataRows();
                if (arrWayValid != null)
                {
                    foreach (DataRow drWayValid in arrWayValid)
                    {
                        int wayId = drWayValid["GWW_WAY"].ToInt32();
                        // Only ways in wayListFilter are scored, and each way id is scored once
                        // even if it has several rows.
                        if (wayListFilter.Contains(wayId))
                            if (!dicWayUsed.ContainsKey(wayId))
                            {
                                HashSet<int> hsIntersection = new HashSet<int>();
                                foreach (int item in bradavanWayIntersection)
                                {
                                    // A tool counts for a way when WayValidTable4Sim has at least
                                    // one row pairing that way with that PDEF_KEY.
                                    DataRow[] toolInWay = wayValidTable4Sim.SelectDataRows(string.Format("GWW_WAY={0} and PDEF_KEY ={1}", wayId, item));
                                    if (toolInWay != null && toolInWay.Length != 0) hsIntersection.Add(item);
                                }
                                dicWayUsed.Add(wayId, hsIntersection);
                            }
                    }
                }

                // Buckets way ids by their covered-tool count, keyed by count. Example: tools {10,
                // 11, 12}, way 4 covers 10 and 11, way 6 covers 10 and 11, way 9 covers 12, giving
                // 2 → {4, 6} and 1 → {9}.
                SortedDictionary<int, HashSet<int>> dicToolWayUsedCountOrdered = new SortedDictionary<int, HashSet<int>>();
                foreach (var item in dicWayUsed)
                {
                    HashSet<int> hsWay = null;
                    if (!dicToolWayUsedCountOrdered.ContainsKey(item.Value.Count))
                    {
                        hsWay = new HashSet<int>();
                        dicToolWayUsedCountOrdered.Add(item.Value.Count, hsWay);
                    }
                    else hsWay = dicToolWayUsedCountOrdered[item.Value.Count];
                    hsWay.Add(item.Key);
                }
                // Returns the bucket with the highest count, {4, 6} in the example. Ways covering
                // no tool sit under key 0, so if no way covers any tool every filtered way is
                // returned.
                if (dicToolWayUsedCountOrdered.Count > 0) retValue = dicToolWayUsedCountOrdered[dicToolWayUsedCountOrdered.Keys.Max()];
            }
            return retValue;
        }

        public override void AddToolingSubContract(int tolId, bool addparent = false)
        {
            base.AddToolingSubContract(tolId, false);
            // The base call never gets addparent. The id is added to parentSubContractToolIds only when asked for and
            // not already there, so parentSubContractToolIds keeps no duplicates.
            if (addparent && parentSubContractToolIds.IndexOf(tolId) < 0) parentSubContractToolIds.Add(tolId);
        }

        public override void CheckWsIdSec(List<int> bradavanWsDest, int way)
        {
            /// Re-initialise
            bool modeSimu = true;
            Nestdet_Row nestdetRow = (Nestdet_Row)this.GetRowAttached();
            // The three secondary-trim fields are cleared first so an earlier choice never
            // survives. If the part's own station has no Trim tooling, they stay DBNull.
            nestdetRow.WS_ID_SEC = DBNull.Value;
            nestdetRow.NED_WS_SEC_MODE = DBNull.Value;
            nestdetRow.NED_WS_SEC_LEN = DBNull.Value;
            if (!this.WsHaveTooling(nestdetRow.WS_ID.ToInt32(), Usinage.Trim)) return;

            bool wsIdPassed = false;
            double? WsIdSecTrim = null;
            /// Es ce que le poste peut servir de poste de sciage
            for (int sec = 0; sec < bradavanWsDest.Count; sec++)
            {
                // The loop ends as soon as a secondary station has been assigned, so at most one
                // candidate is kept.
                if (!nestdetRow.WS_ID_SEC.IsNullOrDbNull()) break;
                int trimWs = bradavanWsDest[sec];
                bool wsIdTrimIsSimultaneous = false;
                int? wsPrev = null;
                if (sec > 0) wsPrev = bradavanWsDest[sec - 1];
                // Candidates count only once the station just after the part's own WS_ID in
                // bradavanWsDest is reached. Earlier stations on the route are never chosen.
                if (wsPrev.HasValue && wsPrev.Value == nestdetRow.WS_ID.ToInt32()) wsIdPassed = true;
                if (wsIdPassed)
                {
                    // Simultaneous means this part has processing enabled on the candidate.
                    // Failing that, the bars nested on the same WS_ID whose STATUT is neither 4
                    // nor 2 are tried, stopping at the first that does.
                    wsIdTrimIsSimultaneous = HaveProcessingEnableOnWs(trimWs, modeSimu);
                    /// On regarde si le poste de sciage peut être un poste simultané
                    if (!wsIdTrimIsSimultaneous)
                    {
                        var bradavanBarId = processProductionData.NestItemTable.Where(n => n.WS_ID == nestdetRow.WS_ID && n.STATUT != 4 && n.STATUT != 2).Select(n => n.BAR_ID).Distinct().ToList();
                        foreach (var barId in bradavanBarId)
                        {
                            var ST_ID = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar, barId.ToInt32()).ProductionEntity;
                            if (ST_ID != null) wsIdTrimIsSimultaneous = ST_ID.HaveProcessingEnableOnWs(trimWs, modeSimu);
                            if (wsIdTrimIsSimultaneous) break;
                        }
                    }
                    // The handling path is looked up only when a global trim cut length is set or
                    // the candidate is simultaneous.
                    if (processProductionData.WsIdTrimCutLen > 0 || wsIdTrimIsSimultaneous)
                    {
                        // The WsPath row wanted has the previous station as WSP_DEST and the
                        // candidate as WSP_ORIG. wsPrev always has a value here because wsIdPassed
                        // is only set once a previous station exists.
                        WsPath_Row row = processProductionData.WsPath.Select("WSP_DEST='" + wsPrev.Value + "' AND WSP_ORIG ='" + trimWs + "'").FirstOrDefault();
                        if (row != null && (ConnectionType)row.WSP_TYP == ConnectionType.Handling)
                        {
                            // WsIdSecTrim is declared outside the loop, so it keeps the largest
                            // WSP_LEN_MIN of the Handling paths met so far, including those of
                            // candidates passed over.
                            if (!WsIdSecTrim.HasValue || WsIdSecTrim.Value < row.WSP_LEN_MIN.ToDouble())
                                WsIdSecTrim = row.WSP_LEN_MIN.ToDouble();
                        }
                    }

                    // Only a candidate with LaserCut tooling becomes the secondary station. Others
                    // merely add to the length threshold.
                    if (WsHaveTooling(trimWs, Usinage.LaserCut))
                    {
                        nestdetRow.WS_ID_SEC = trimWs;
                        // Mode 1 with a length when the part is shorter than the threshold, else
                        // mode 0: threshold 500 with length 320 gives mode 1 and length 500;
                        // length 600 gives mode 0.
                        if (WsIdSecTrim.HasValue && this.GetLength() < WsIdSecTrim.Value)
                        {
                            nestdetRow.NED_WS_SEC_MODE = 1;
                            nestdetRow.NED_WS_SEC_LEN = (double)WsIdSecTrim.Value;
                        }
                        else nestdetRow.NED_WS_SEC_MODE = 0;

                        HashSet<int> bradavanNbar = new HashSet<int>();
                        // Nest items whose NST_ID_PLATE equals this part's NED_ID give the bars
                        // concerned, with duplicates removed by the set.
                        NestItem_Row[] nst = processProductionData.NestItemTable.Select("NST_ID_PLATE=" + nestdetRow.NED_ID);
                        for (int n = 0; n < nst.Length; n++)
                        {
                            NestItem_Row nestItemRow = nst[n];
                            bradavanNbar.Add(nestItemRow.BAR_ID.ToInt32());
                        }

                        foreach (int barId in bradavanNbar)
                        {
                            NestBar_Row nestBarRow = processProductionData.NestbarTable.FindPrimaryKey(barId);
                            // Only bars that are themselves nested (NST_ID set) and have an
                            // OptimizeCutting entry are rechecked.
                            if (nestBarRow != null && nestBarRow.NST_ID != DBNull.Value)
                            {
                                OptimizeCutting optCut = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(nestBarRow);
                                if (optCut != null) optCut.CheckTrimCutState();
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 20/05/2023
        /// Déswactive l'outillage si la gamme actuelle n'en veut pas
        /// </summary>
        /// <param name="tolId">outil</param>
        /// <param name="wsId">poste à désactiver</param>
        /// <returns>si le poste est désactiver</returns>
        public override bool DisableTooling(int tolId, int wsId)
        {
            bool retValue = false;
            Nestdet_Row nestdetRow = (Nestdet_Row)this.GetRowAttached();
            Production_Entity_Row prodEntityParentRow = null;
            // A tool in BradavanToolingCut is inactive on any station other than the part's own
            // WS_ID. On its own station the check moves on to the top parent's processing.
            if (processProductionData.BradavanToolingCut.Contains(tolId) && nestdetRow.WS_ID.ToInt32() != wsId) retValue = true;
            else if (nestdetRow.TOP_RAT_NED_ID != DBNull.Value)
            {
                // TOP_RAT_NED_ID names the top parent part, whose processing on wsId decides the
                // answer.
                prodEntityParentRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestdetRow.TOP_RAT_NED_ID.ToInt32());
                if (prodEntityParentRow != null)
                {
                    DataRow[] drArr = processProductionData.ProcessingTable.SelectDataRows("PDE_ID_MCH=" + prodEntityParentRow.PDE_ID.ToInt32() + " and WS_ID=" + wsId);
                    if (drArr.Length > 0)
                    {
                        // Only the first processing row of that parent on wsId is consulted. The
                        // tool counts as disabled when its Processing_Tooling_Row exists with
                        // PCT_ACT equal to 0, and it is not disabled when no such row exists.
                        Processing_Tooling_Row processingToolingRow = processProductionData.ProcessingToolingTable.FindById(drArr[0]["PCT_KEY"].ToInt32(), tolId);
                        if (processingToolingRow != null && processingToolingRow.PCT_ACT.ToInt32() == 0) retValue = true;
                    }
                }
            }
            return retValue;
        }
    }
}
