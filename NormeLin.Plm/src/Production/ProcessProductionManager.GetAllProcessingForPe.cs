/*
 * Gathers the processing rows tied to a production entity, and spreads tooling-removal steps along
 * manufacturing routes. GetAllProcessingForPe combines two sets of processing rows, keeping one
 * row per id: those found by the entity's PDE_ID and those reached through its
 * ProductionEntityRelation child rows. The two bar checks return the data layer's answer.
 * CreateToolingRemovedOnWay finds a transform processing on a route and splits its required
 * quantity over the routes of each production entity using it. For each route it creates the
 * removal step found between the given route order and the transform's workstation. When that
 * window holds no step, it recurses onto the route instead.
 */
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Grp_Ws_Way;
using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Plm.Production {
    public partial class ProcessProductionManager {
        public Processing_Row[] GetAllProcessingForPe(Production_Entity_Row productionEntityRow) {
            // Keyed by PCS id so that a processing row reached both by PDE_ID and through a
            // relation row is returned once; the first source to add it wins.
            Dictionary<int, Processing_Row> dictionary = new Dictionary<int, Processing_Row>();
            // The PDE_ID is converted with 0 as fallback and formatted directly into the DataTable
            // filter expression.
            Processing_Row[] processingRow = processProductionData.ProcessingTable.Select(string.Format("PDE_ID = {0}", productionEntityRow.PDE_ID.ToInt32(0)));
            for (int i = 0; i < processingRow.Length; i++) {
                int nPC_ID;
                Processing_Row row = processingRow[i];
                // Rows whose PCS_ID converts to -1 are skipped, both here and for relation rows
                // below.
                nPC_ID = row.PCS_ID.ToInt32(-1);
                if (nPC_ID != -1 && dictionary.ContainsKey(nPC_ID) == false) {
                    dictionary.Add(nPC_ID, row);
                }
            }
            // Relation rows add only processing rows not already matched by PDE_ID; the WS_SRC_iID
            // value is used as the processing id and resolved with FindById, and ids with no
            // processing row are dropped.
            foreach (DataRow productionEntityRelationRow in productionEntityRow.DataRow.GetChildRows("ProductionEntityRelation")) {
                int nPC_ID;
                nPC_ID = productionEntityRelationRow[ProductionEntityRelationTable.WS_SRC_iID].ToInt32(-1);
                if (nPC_ID != -1 && dictionary.ContainsKey(nPC_ID) == false) {
                    Processing_Row processingRow2 = processProductionData.ProcessingTable.FindById(nPC_ID);
                    if (processingRow2 != null) {
                        dictionary.Add(nPC_ID, processingRow2);
                    }
                }
            }
            if (dictionary != null) {
                int num = 0;
                // The array is sized to the dictionary count, so it is empty rather than null when
                // nothing matched.
                Processing_Row[] array = new Processing_Row[dictionary.Count];
                foreach (KeyValuePair<int, Processing_Row> keyValuePair in dictionary) {
                    array[num] = keyValuePair.Value;
                    num++;
                }
                return array;
            }
            return null;
        }

        public bool HaveUncheckedBars() {
            if (processProductionData.HaveUncheckedBars() == false) {
                return false;
            }
            return true;
        }

        public bool HaveNegativeBarRemnantInTolerance() {
            if (processProductionData.HaveNegativeBarRemnantInTolerance() == false) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// wayId and wsId select the route rows searched for a transform, and a wsId of -1 drops
        /// the workstation filter; wayOrder is the order after which removal steps are sought and
        /// passes unchanged into every recursive call.
        /// </summary>
        private void CreateToolingRemovedOnWay(ProductionEntity entity, int wayId, int wayOrder, int wsId) {
            Processing_Row processingRow = null;
            int num = -1;
            DataRow[] array = entity.WayValidTable.SelectDataRows(wsId == -1 ? string.Format("WAY_ID = {0}", wayId) : string.Format("WAY_ID = {0} AND WS_ID = {1}", wayId, wsId));
            if (array != null) {
                for (int i = 0; i < array.Length; i++) {
                    DataRow dataRow = array[i];
                    // Consecutive rows on the same workstation are looked up only once, and the
                    // loop stops at the first workstation that has a transform processing.
                    if (dataRow[GrpWsWaySql.WWV_iWS_ID].ToInt32(0) != num) {
                        num = dataRow[GrpWsWaySql.WWV_iWS_ID].ToInt32(0);
                        processingRow = entity.FindProcessingTransform(num);
                        if (processingRow != null) {
                            break;
                        }
                    }
                }
            }
            if (processingRow != null) {
                List<int> list = new List<int>();
                // Source processing ids of the transform; they restrict the route data of each
                // production entity below.
                DataRow[] childRows = processingRow.DataRow.GetChildRows("ProcessingProcessingSrc");
                if (childRows != null) {
                    for (int j = 0; j < childRows.Length; j++) {
                        DataRow dataRow2 = childRows[j];
                        list.Add(dataRow2["PCS_ID_SRC"].ToInt32(0));
                    }
                }
                DataRow[] array2 = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format("PCS_ID = {0}", processingRow.PCS_ID));
                if (array2 != null) {
                    List<int> list2 = new List<int>();
                    foreach (DataRow dataRow3 in array2) {
                        ProductionEntity productionEntity = processProductionData.ProductionEntityTable.FindPrimaryKey(new object[] {
                            dataRow3[ProcessingProdEntitySql.PDE_iPDE_ID]
                        }).ProductionEntity;
                        List<WayQuantity> wayToWs = productionEntity.GetWayToWs(productionEntity.GetDataTableOnProcessSrc(list), processingRow.WS_ID.ToInt32(0), true, false, false);
                        // Walks backwards so that RemoveAt does not shift entries not yet visited;
                        // routes bound to another source processing are dropped, and routes with
                        // no PcsIdSrc are kept.
                        for (int k = wayToWs.Count - 1; k >= 0; k--) {
                            if (wayToWs[k].PcsIdSrc != null && wayToWs[k].PcsIdSrc.ToInt32(0) != processingRow.PCS_ID.ToInt32(0)) {
                                wayToWs.RemoveAt(k);
                            }
                        }
                        // Quantity still to place; for example, PCS_QTY 2 and PPE_QTY 5 give 10.
                        int num2 = processingRow.PCS_QTY.ToInt32(0) * dataRow3["PPE_QTY"].ToInt32(0);
                        foreach (WayQuantity wayQuantity in wayToWs) {
                            // Each route takes at most what remains: with 10 to place and routes
                            // of 6 and 8, the first keeps 6 and the second is cut to 4, leaving 0
                            // and ending the loop.
                            if (wayQuantity.Quantity > num2) {
                                wayQuantity.Quantity = num2;
                            }
                            int num3 = -1;
                            // First order of the route row whose WAY_ID equals the route id and
                            // whose WS_ID equals the transform workstation; stays -1 when none
                            // matches, which leaves the window below open only by wayOrder.
                            DataRow[] array3 = productionEntity.WayValidTable.SelectDataRows(string.Format("WAY_ID = {0} AND WS_ID = {1}", wayQuantity.Way, processingRow.WS_ID), "WAY_ORDER ASC");
                            if (array3 != null && array3.Length != 0) {
                                num3 = array3[0]["WAY_ORDER"].ToInt32(0);
                            }
                            // Route rows strictly between the caller's order and the transform's
                            // first order, lowest first; the first of them is the step where the
                            // tooling is removed.
                            DataRow[] array4 = productionEntity.WayValidTable.SelectDataRows(string.Format("WAY_ID = {0} AND WAY_ORDER > {1} AND WAY_ORDER < {2}", wayQuantity.Way, wayOrder, num3), "WAY_ORDER");
                            if (array4 != null && array4.Length != 0) {
                                Processing_Row processingRow2 = processingRow;
                                int num4 = array4[0]["WAY_ORDER"].ToInt32(0);
                                // When other steps lie between that step and the transform, they
                                // are scanned from the transform downward, and the first whose
                                // workstation has a processing row for this entity replaces the
                                // transform as reference; for example, orders 3 and 7 check 6, 5,
                                // then 4.
                                if (num3 - num4 > 1) {
                                    for (int l = num3 - 1; l > num4; l--) {
                                        WayValid_Row wayValid_Row = productionEntity.WayValidTable.SelectFirst(string.Format("WAY_ID = {0} AND WAY_ORDER = {1}", wayQuantity.Way, l));
                                        if (wayValid_Row != null) {
                                            Processing_Row processing_Row = ProcessProductionData.ProcessingTable.SelectFirst(string.Format("PDE_ID = {0} AND WS_ID = {1}", productionEntity.PDE_ID, wayValid_Row.WS_ID));
                                            if (processing_Row != null) {
                                                processingRow2 = processing_Row;
                                                break;
                                            }
                                        }
                                    }
                                }
                                productionEntity.CreateProcessToolingRemoved(array4[0][GrpWsWaySql.WWV_iWS_ID].ToInt32(0), wayOrder, wayQuantity, array4[0]["PTT_iID"].ToInt32(0), array4[0]["WAY_ORDER"].ToInt32(0), mefId, processingRow2, list2, null, false);
                            } else {
                                // No step lies in the window, so this route is searched from its
                                // start for a transform, keeping the same wayOrder.
                                CreateToolingRemovedOnWay(productionEntity, wayQuantity.Way, wayOrder, -1);
                            }
                            num2 -= wayQuantity.Quantity;
                            if (num2 <= 0) {
                                break;
                            }
                        }
                        // Quantity left after all routes goes to the route holding the earliest
                        // occurrence of the transform workstation, with the transform itself as
                        // the reference processing.
                        if (num2 > 0) {
                            int num5 = -1;
                            DataRow[] array5 = productionEntity.WayValidTable.SelectDataRows(string.Format("WS_ID = {0}", processingRow.WS_ID), "WAY_ORDER ASC");
                            if (array5 != null && array5.Length != 0) {
                                num5 = array5[0]["WAY_ORDER"].ToInt32(0);
                                DataRow[] array6 = productionEntity.WayValidTable.SelectDataRows(string.Format("WAY_ID = {0} AND WAY_ORDER > {1} AND WAY_ORDER < {2}", array5[0]["WAY_ID"], wayOrder, num5), "WAY_ORDER");
                                if (array6 != null && array6.Length != 0) {
                                    // A new WayQuantity carries the remaining quantity, because
                                    // none of the routes from GetWayToWs covered it.
                                    WayQuantity wayQuantity2 = new WayQuantity(productionEntity.PDE_ID.ToInt32(0), num2);
                                    wayQuantity2.Way = array5[0]["WAY_ID"].ToInt32(0);
                                    productionEntity.CreateProcessToolingRemoved(array6[0][GrpWsWaySql.WWV_iWS_ID].ToInt32(0), wayOrder, wayQuantity2, array6[0]["PTT_iID"].ToInt32(0), array6[0]["WAY_ORDER"].ToInt32(0), mefId, processingRow, list2, null, false);
                                } else {
                                    CreateToolingRemovedOnWay(productionEntity, array5[0]["WAY_ID"].ToInt32(0), wayOrder, -1);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
