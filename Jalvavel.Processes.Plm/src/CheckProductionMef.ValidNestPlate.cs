/*
 * Walks and prepares production entities for a production check. Nest plates are flagged
 * recursively through processings of kind 0, 1 or 2 that link them to other entities in either
 * direction. A visited list shared by the whole recursion stops repeats and cycles. Nest bars are
 * matched to Bar production entities by bar id, which are refreshed or created and marked as
 * checked. For each nest bar placed on a workstation, the list of workstations leading up to it is
 * rebuilt from the bar's way-valid rows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Grp_Ws_Way;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using NormeLin.Plm.Production;
using System.Linq;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.NestBar;
using System.Data;
using System;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckProductionMef : ApplicationProcess
    {
        #region Nest plate
        private void ValidNestPlate(ProductionEntity productionEntity, List<int> start)
        {
            // The start list is the visited set for the whole recursion, so a plate reached by two
            // paths or through a cycle is flagged only once and the recursion ends.
            if (start.IndexOf(productionEntity.PDE_ID.ToInt32()) != -1)
            {
                return;
            }

            List<int> pdeIdList = new List<int>();

            // The entity is flagged and recorded before its neighbours are visited, so a neighbour
            // that links back finds it in start and returns at once.
            productionEntity.PDE_BOO_NEED_CHECK = 1;
            start.Add(productionEntity.PDE_ID.ToInt32());

            #region find backing, step, bevel

            // Forward direction: processings of kind 0, 1 or 2 attached to this entity through the
            // correspondence table, yielding the entities that own those processings.
            var corres_1 = from correspForPlate in ProductionData.ProcessingProdEntityTable
                           join processing in ProductionData.ProcessingTable on correspForPlate.PCS_ID equals processing.PCS_ID
                           where correspForPlate.PDE_ID.ToInt32() == productionEntity.PDE_ID.ToInt32() && (processing.PCS_KIND == 0 || processing.PCS_KIND == 1 || processing.PCS_KIND == 2)

                           select new { PdeId = processing.PDE_ID.ToInt32() };

            foreach (var row in corres_1.Distinct())
            {
                pdeIdList.Add(row.PdeId);
            }
            // Reverse direction: processings owned by this entity, yielding the entities attached
            // to them. An id may appear in both lists, and the visited check in the recursive call
            // absorbs such duplicates.
            var corres_2 = from correspForPlate in ProductionData.ProcessingProdEntityTable
                           join processing in ProductionData.ProcessingTable on correspForPlate.PCS_ID equals processing.PCS_ID
                           where processing.PDE_ID.ToInt32() == productionEntity.PDE_ID.ToInt32() && (processing.PCS_KIND == 0 || processing.PCS_KIND == 1 || processing.PCS_KIND == 2)

                           select new { PdeId = correspForPlate.PDE_ID.ToInt32() };

            foreach (var row in corres_2.Distinct())
            {
                pdeIdList.Add(row.PdeId);
            }

            #endregion

            foreach (int pdeIdInList in pdeIdList)
            {
                Production_Entity_Row? productionPlate = ProductionData.ProductionEntityTable.FindPrimaryKey(pdeIdInList);
                ValidNestPlate(productionPlate.ProductionEntity, start);
            }
        }
        #endregion

        #region Nest Bar

        /// <summary>
        /// Returns the Bar production entity for the nest bar's BAR_ID, updating an existing one or
        /// creating a new one. The result is null when the entity found or created is not a
        /// ProductionEntity_Bar.
        /// </summary>
        private ProductionEntity InitNestBar(NestBar_Row nbrRow) 
        {
            ProductionEntity_Bar? ret = null;

            #region Lecture / InitializeTable
            Production_Entity_Row? tpeRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nbrRow.BAR_ID.ToInt32());
            if (tpeRow != null)
            {
                ret = tpeRow.ProductionEntity as ProductionEntity_Bar;
                if (ret != null)
                {
                    #region Update ProdBar
                    ret.PDE_QTY = nbrRow.BAR_QTY;
                    #endregion

                    #region Update NbPart, Weight
                    ret.UpdateNbPart();
                    ret.UpdateWeight();
                    #endregion
                }

                // The row is marked as checked whenever it exists, even when its entity is not a
                // bar.
                tpeRow.Check = true;
            }
            else
            {
                // A newly created bar is flagged both as needing a later check and as already
                // checked.
                ProductionEntity productionEntity = ProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bar, nbrRow, ProductionData);
                ret = productionEntity as ProductionEntity_Bar;
                if (ret != null)
                {
                    productionEntity.PDE_BOO_NEED_CHECK = 1;
                    productionEntity.Check = true;
                }
            }

            #endregion

            return ret;
        }

        private void InitNestBar(NestBar_Table nestBarTable)
        {
            foreach (var nbrRow in nestBarTable)
            {
                // Bars that have no nest or no workstation are skipped.
                if (nbrRow.NST_ID == DBNull.Value || nbrRow.WS_ID == DBNull.Value)
                {
                    continue;
                }

                Production_Entity_Row? tpeRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nbrRow.BAR_ID.ToInt32());

                if (tpeRow != null)
                {
                    #region processing beginning, done, working ??
                    ProductionEntity_Bar ?ret =  tpeRow.ProductionEntity as ProductionEntity_Bar;
                    // The workstation list is rebuilt from scratch on every pass.
                    nbrRow.BradavanWsId.Clear();
                    DataRow[] returnRow = ret.SelectWayValidRowsForWs(nbrRow.WS_ID.ToString(), true);

                    // MEF_WS groups the bar's way-valid rows. The group of the nest bar's
                    // workstation is read from the first matching row, and it falls back to 1 when
                    // no row matches.
                    int mefWs = 1;

                    if (returnRow.Length > 0)
                    {
                        mefWs = returnRow[0]["MEF_WS"].ToInt32();
                    }
                    // Only rows of that group with WS_STA 0 are taken, sorted by WV_ORDER.
                    var rval = ret.WayValidTable.Select("WS_STA = 0 AND MEF_WS = " + mefWs.ToString(), "WV_ORDER");

                    WayValid_Row indexWay;
                    // Distinct workstation ids are collected in order up to and including the nest
                    // bar's own. For workstations 10, 20 and 30 in that order and WS_ID 20, the
                    // list becomes 10, 20. If the workstation is not in the group, every id of the
                    // group is kept.
                    for (int i = 0; i < rval.Length; i++)
                    {
                        indexWay = rval[i];
                        if (nbrRow.BradavanWsId.IndexOf(indexWay.WS_ID.ToInt32()) < 0)
                        {
                            nbrRow.BradavanWsId.Add(indexWay.WS_ID.ToInt32());
                        }

                        if (indexWay.WS_ID.ToInt32() == nbrRow.WS_ID.ToInt32())
                        {
                            break;
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion

        #region FonctionCallbackforCheck

        /// <summary>
        /// Pairs a nest id with an item quantity, both set once by the constructor.
        /// </summary>
        private class NestQuantity
        {
            private int nedId;

            private int itemQty;

            public int NedId { get { return nedId; } set { nedId = value; } }

            public int ItemQty { get { return itemQty; } set { itemQty = value; } }

            public NestQuantity(int nedId, int qty)
            {
                this.nedId = nedId;
                this.itemQty = qty;
            }
        
        }

        #endregion

        #region Specific default subprocedures
        /// <summary>
        /// Gives the GrpFab table held by ProductionData.
        /// </summary>
        private GrpFab_Table grpfabTable()
        {
            return ProductionData.GrpFabTable;
        }
        #endregion
    }
}
