/*
 * Overrides two steps of a part's production entity: finding the ways that every tooling of the
 * part allows, and linking a processing to the production entities whose quantities it consumes.
 * BuildWayErrorFull reads the part-tool and way-valid tables and leaves its result in the shared
 * wayFull list. CreateProcessingProdEntityForProcess first decides whether the processing uses a
 * sub-assembly tooling. It then gathers target production entity ids with summed quantities into a
 * dictionary and sets the processing type. Finally it writes processing-prod-entity rows and, on
 * the sub-assembly path, processing-source rows, all through the tables held by
 * processProductionData.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.SubAssembly;

using DataRow = System.Data.DataRow;

namespace NormeLin.Plm.Production
{
    public partial class ProductionEntity_Part : ProductionEntity
    {
        #region Methods

        #region Method protected

        /// <summary>
        /// Leaves in wayFull the N_WAY values allowed for every tooling row of this part; for
        /// example, if the first tooling allows ways 1, 2 and 3 and the second allows 2, 3 and 5,
        /// wayFull ends as 2 and 3.
        /// </summary>
        protected override void BuildWayErrorFull()
        {
            base.BuildWayErrorFull();
            // Tooling rows are matched on this entity's PDE_KEY_2; when none match, wayFull ends
            // as an empty list rather than null.
            DataRow[] bradavanTooling = processProductionData.PartToolTable.SelectDataRows($"PDE_KEY_2={productionEntityRow.PDE_KEY_2.ToInt32()}");
            // A fresh list is created on each call, so ways from an earlier call or from the base
            // step never carry over.
            wayFull = new List<int>();
            if (bradavanTooling != null && bradavanTooling.Length > 0)
            {
                // Only the first tooling row seeds the candidate ways, and an N_WAY that appears
                // in several of its way-valid rows is added once.
                var lrw = WayValidTable.SelectDataRows($"ATR_ID={bradavanTooling[0][Atr_Tooling_Table.IDX_ATR_ID].ToInt32()}");

                if (lrw != null)
                {
                    foreach (var rw in lrw)
                    {
                        if (wayFull.IndexOf(rw[Way_Valid_Table.IDX_N_WAY].ToInt32()) < 0)
                            wayFull.Add(rw[Way_Valid_Table.IDX_N_WAY].ToInt32());
                    }
                }

                // Each further tooling row prunes the candidates, starting at index 1 because row
                // 0 already seeded them.
                for (int i = 1; i < bradavanTooling.Length; i++)
                {
                    // Walks backwards so that RemoveAt does not shift entries that still have to
                    // be checked.
                    for (int j = wayFull.Count - 1; j >= 0; j--)
                    {
                        // A way survives only when a way-valid row pairs it with this tooling's
                        // ATR_ID; a null or empty result falls through to the removal.
                        if (wayValidTable.SelectDataRows($"N_WAY = {wayFull[j]} and ATR_ID={bradavanTooling[i][Atr_Tooling_Table.IDX_ATR_ID]}") is DataRow[] lrw2)
                        {
                            if (lrw2 != null && lrw2.Length > 0)
                                continue;
                        }
                        wayFull.RemoveAt(j);
                    }

                }
            }
        }

        /// <summary>
        /// Builds a map from production entity id to quantity for this processing, sets PCS_TYP to
        /// Prod or Part, and records the map as processing-prod-entity rows; with check set, an
        /// existing row for the same PCS_ID and PDE_ID is reused and only its quantity is
        /// overwritten.
        /// </summary>
        protected override bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo)
        {
            Processing_Row rwProcessing;
            bool bAdd = true;

            // Keys are PDE_ID values and values are summed quantities; an id met again adds to its
            // existing entry instead of throwing.
            Dictionary<int, int> bradavanProdEntityMetal = new Dictionary<int, int>();

            // The sub-assembly path is considered only outside pre-assembly and when the attached
            // row's child quantity converts to more than zero.
            bool bMetal = !Param.bPreAssemblage && GetRowAttached()[NestElemTable.IDX_ATTACHED_CHILD_QTY].ToInt32(0) > 0;

            if (bMetal)
            {
                // The flag is reset and becomes true again only if one of this processing's
                // tooling rows has a PTG_ID listed in BradavanSubAssemblyTooling.
                bMetal = false;
                DataRow[] lJig = processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID=" + processingRow.PCS_ID);
                foreach (DataRow rw in lJig)
                {
                    if (processProductionData.BradavanSubAssemblyTooling.IndexOf(rw[Processing_Tooling_Table.IDX_PTG_ID].ToInt32()) >= 0)
                    {
                        bMetal = true;
                        break;
                    }
                }

                if (bMetal)
                {
                    var lrwSubAssy = processProductionData.SubAssemblyTable.SelectDataRows("PDE_ID=" + PDE_KEY_2);
                    // The shape filter comes from the attached row's NOM (as WIDTH) and SPTC (as
                    // PROFILE), each skipped when DBNull; for example, NOM 40 and SPTC 2 give
                    // "WIDTH=40 and PROFILE=2 and ".
                    string strWhereShape = string.Empty;

                    if (GetRowAttached()[Sub_Assembly_Table.IDX_NOM] != DBNull.Value)
                        strWhereShape = "WIDTH=" + GetRowAttached()[Sub_Assembly_Table.IDX_NOM];
                    if (GetRowAttached()[Sub_Assembly_Table.IDX_SPTC] != DBNull.Value)
                    {
                        if (strWhereShape != string.Empty)
                            strWhereShape += " and ";
                        strWhereShape += "PROFILE=" + GetRowAttached()[Sub_Assembly_Table.IDX_SPTC];
                    }
                    // The trailing " and " lets the PCE_ID clause be appended directly; with
                    // neither value set, the filter stays empty and only PCE_ID is used.
                    if (strWhereShape != string.Empty)
                        strWhereShape += " and ";

                    foreach (DataRow rwSubAssy in lrwSubAssy)
                    {
                        DataRow[] lrwNestdet =
                            processProductionData.NestdetTable.SelectDataRows(strWhereShape + string.Format("PCE_ID={0}", rwSubAssy[Sub_Assembly_Table.IDX_INSTANCE_SP_OBJ_ID].ToInt32()));
                        // If no nestdet row matches both the shape and PCE_ID, the search is
                        // retried on PCE_ID alone.
                        if (lrwNestdet.Length == 0)
                            lrwNestdet =
                                processProductionData.NestdetTable.SelectDataRows(string.Format("PCE_ID={0}", rwSubAssy[Sub_Assembly_Table.IDX_INSTANCE_SP_OBJ_ID].ToInt32()));

                        if (lrwNestdet.Length > 0)
                        {
                            // Only the first matching nestdet row is used; with a positive QTY,
                            // its origin object resolves to a NestElem production entity that
                            // receives the sub-assembly row's QTY.
                            if (lrwNestdet[0][NestElemTable.IDX_QTY].ToInt32() > 0)
                            {
                                int PDEID = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestElem, lrwNestdet[0][Nestdet_Table.IDX_ORIGINE_OBJ_ID].ToInt32()).ProductionEntity.PDE_ID.ToInt32(0);
                                if (bradavanProdEntityMetal.ContainsKey(PDEID))
                                    bradavanProdEntityMetal[PDEID] = bradavanProdEntityMetal[PDEID] + rwSubAssy[Sub_Assembly_Table.IDX_QTY].ToInt32();
                                else
                                    bradavanProdEntityMetal.Add(PDEID, rwSubAssy[Sub_Assembly_Table.IDX_QTY].ToInt32());
                            }
                            else
                            {
                                // With a QTY of zero or less, the origin object is looked up again
                                // as a nestdet PCE_ID to find the destination row.
                                DataRow[] lrwMetalDest = processProductionData.NestdetTable.SelectDataRows("PCE_ID=" + lrwNestdet[0][NestElemTable.IDX_ORIGINE_OBJ_ID].ToInt32());
                                if (lrwMetalDest.Length > 0)
                                {
                                    // With more than one sub-assembly tooling listed, the
                                    // destination row's own entity and QTY are taken directly.
                                    if (processProductionData.BradavanSubAssemblyTooling.Count > 1)
                                    {
                                        int PDEID = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestElem, lrwMetalDest[0][Nestdet_Table.IDX_ORIGINE_OBJ_ID].ToInt32()).ProductionEntity.PDE_ID.ToInt32(0);

                                        if (bradavanProdEntityMetal.ContainsKey(PDEID))
                                            bradavanProdEntityMetal[PDEID] = bradavanProdEntityMetal[PDEID] + lrwMetalDest[0][Nestdet_Table.IDX_QTY].ToInt32();
                                        else
                                            bradavanProdEntityMetal.Add(PDEID, lrwMetalDest[0][Nestdet_Table.IDX_QTY].ToInt32());
                                    }
                                    else
                                    {
                                        // With one listed tooling or fewer, the destination is
                                        // expanded into its own sub-assembly rows, each crediting
                                        // its nestdet row's entity with the sub-assembly QTY; rows
                                        // without a nestdet match add nothing.
                                        DataRow[] lrwSubAssy2 = processProductionData.SubAssemblyTable.SelectDataRows("PDE_ID=" + lrwMetalDest[0][Sub_Assembly_Table.IDX_INSTANCE_SP_OBJ_ID]);
                                        if (lrwSubAssy2.Length > 0)
                                        {
                                            foreach (DataRow rwSubAssy2 in lrwSubAssy2)
                                            {
                                                DataRow[] lrwNestdet2 =
                                                    processProductionData.NestdetTable.SelectDataRows("PCE_ID=" + rwSubAssy2[Sub_Assembly_Table.IDX_INSTANCE_SP_OBJ_ID].ToInt32());
                                                if (lrwNestdet2.Length > 0)
                                                {

                                                    int PDEID = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestElem, lrwNestdet2[0][Nestdet_Table.IDX_ORIGINE_OBJ_ID].ToInt32()).ProductionEntity.PDE_ID.ToInt32(0);
                                                    if (bradavanProdEntityMetal.ContainsKey(PDEID))
                                                        bradavanProdEntityMetal[PDEID] = bradavanProdEntityMetal[PDEID] + rwSubAssy2[Sub_Assembly_Table.IDX_QTY].ToInt32();
                                                    else
                                                        bradavanProdEntityMetal.Add(PDEID, rwSubAssy2[Sub_Assembly_Table.IDX_QTY].ToInt32());
                                                }

                                            }

                                        }
                                        else
                                        {
                                            // When the destination has no sub-assembly rows, the
                                            // code falls back to crediting the destination's own
                                            // entity with its QTY.
                                            int PDEID = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestElem, lrwMetalDest[0][Nestdet_Table.IDX_ORIGINE_OBJ_ID].ToInt32()).ProductionEntity.PDE_ID.ToInt32(0);

                                            if (bradavanProdEntityMetal.ContainsKey(PDEID))
                                                bradavanProdEntityMetal[PDEID] = bradavanProdEntityMetal[PDEID] + lrwMetalDest[0][Nestdet_Table.IDX_QTY].ToInt32();
                                            else
                                                bradavanProdEntityMetal.Add(PDEID, lrwMetalDest[0][Nestdet_Table.IDX_QTY].ToInt32());
                                        }

                                    }

                                }

                            }
                        }

                    }

                    // Set after all sub-assembly rows are gathered, even if none contributed; the
                    // dictionary may then be empty, and no rows are written below.
                    processingRow.PCS_TYP = ProcessingTyp.Prod;

                    // OVER_TIME is set to 1 on the attached row only when it is a Nestdet_Row
                    // whose top nestdet row, found through GetRatInfo().TopNedId, has sub-assembly
                    // rows on its PCE_ID.
                    var rwNbar = GetRowAttached() as Nestdet_Row;

                    if (rwNbar != null)
                    {
                        if (rwNbar.GetRatInfo() != null)
                        {
                            var rw = processProductionData.NestdetTable.FindPrimaryKey(rwNbar.GetRatInfo().TopNedId);
                            if (rw != null)
                            {
                                if (processProductionData.SubAssemblyTable.SelectDataRows("PCE_ID=" + rw.PCE_ID).Length > 0)
                                    rwNbar[NestElemTable.IDX_OVER_TIME] = 1;

                            }
                        }
                    }

                }
            }
            else
                processingRow.PCS_TYP = ProcessingTyp.Part;
            // Reached both when the path was excluded at the start and when no listed tooling was
            // found; the dictionary is still empty here, so Add cannot hit a duplicate key, and
            // this entity is credited with quantity 1.
            if (!bMetal)
            {
                processingRow.PCS_TYP = ProcessingTyp.Part;
                bradavanProdEntityMetal.Add(PDE_ID.ToInt32(0), 1);
            }

            foreach (KeyValuePair<int, int> bradavanProdEntity in bradavanProdEntityMetal)
            {
                bAdd = true;
                Processing_Prod_Entity_Row prodEntity = null;
                // With check off, a new row is always created, even if one for the same pair
                // already exists.
                if (check)
                {
                    var dr = processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(), bradavanProdEntity.Key);
                    if (dr != null)
                    {
                        prodEntity = dr.ToSpRow<Processing_Prod_Entity_Row>();
                        bAdd = false;
                    }
                }

                if (bAdd)
                {
                    prodEntity = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable())
                    {
                        PCS_ID = processingRow.PCS_ID,
                        PDE_ID = bradavanProdEntity.Key,
                        WS_ID = processingRow.WS_ID
                    };
                }

                // The quantity is set before NewRow so the new row enters the table complete; for
                // a reused row, this overwrites its earlier quantity.
                prodEntity.PPE_QTY = bradavanProdEntity.Value;
                if (bAdd)
                {
                    this.processProductionData.ProcessingProdEntityTable.NewRow(prodEntity);
                }

                if (bMetal)
                {
                    // Looks for other processings already holding this production entity; if there
                    // are none, it falls back to processings of that entity with WAY below 3.
                    DataRow[] lrwProdEntity = processProductionData.ProcessingProdEntityTable.SelectDataRows("PDE_ID=" + bradavanProdEntity.Key.ToString() + " and PCS_ID<>" + processingRow.PCS_ID);
                    if (lrwProdEntity.Length == 0)
                        lrwProdEntity = processProductionData.ProcessingTable.SelectDataRows("PDE_ID=" + bradavanProdEntity.Key + "" + " and WAY < 3");

                    foreach (DataRow rw in lrwProdEntity)
                    {
                        var drPrev = processProductionData.ProcessingTable.FindPrimaryKey(rw[Processing_Table.IDX_PCS_ID].ToInt32(0));
                        if (drPrev != null)
                        {
                            // Only Part processings other than the current one can become sources.
                            if (drPrev.PCS_TYP.ToInt32(0) == (int)ProcessingTyp.Part)
                            {
                                if (rw[Processing_Table.IDX_PCS_ID].ToInt32(0) != processingRow.PCS_ID.ToInt32(0))
                                {
                                    // If the candidate source already feeds any processing of this
                                    // production entity, no link is added.
                                    DataRow[] lrwOtherSrc = processProductionData.ProcessingSrcTable.SelectDataRows("PCS_ID_SRC=" + rw[Processing_Table.IDX_PCS_ID]);
                                    bool bNeedNew = true;
                                    foreach (var rwOther in lrwOtherSrc)
                                    {
                                        if (processProductionData.ProcessingTable.FindPrimaryKey(rwOther[Processing_Src_Table.IDX_PCS_ID].ToInt32(0)).PDE_ID.ToInt32(0) == bradavanProdEntity.Key)
                                        {
                                            bNeedNew = false;
                                            break;
                                        }

                                    }
                                    if (bNeedNew)
                                    {
                                        // Otherwise, links from that source into the current
                                        // processing are checked, and a new link is needed when
                                        // there are none.
                                        lrwOtherSrc = processProductionData.ProcessingSrcTable.SelectDataRows("PCS_ID_SRC=" + rw[Processing_Table.IDX_PCS_ID] + " and PCS_ID=" + processingRow.PCS_ID);
                                        bNeedNew = lrwOtherSrc.Length == 0;
                                        if (!bNeedNew)
                                        {
                                            // Each of these links sets bNeedNew afresh, so the
                                            // last one checked decides: no link is needed when the
                                            // consumer belongs to this entity's PDE_ID, otherwise
                                            // one is needed only when no processing-prod-entity
                                            // row ties the consumer to the target entity.
                                            foreach (DataRow rw2 in lrwOtherSrc)
                                            {
                                                rwProcessing = processProductionData.ProcessingTable.FindPrimaryKey(rw2[Processing_Src_Table.IDX_PCS_ID]);
                                                if (rwProcessing.PDE_ID.ToInt32(0) == PDE_ID.ToInt32(0))
                                                {
                                                    bNeedNew = false;
                                                }
                                                else
                                                    bNeedNew = processProductionData.ProcessingProdEntityTable.SelectDataRows("PCS_ID=" + rwProcessing.PCS_ID + " and PDE_ID=" + bradavanProdEntity.Key).Length == 0;
                                            }

                                        }
                                        if (bNeedNew)
                                        {
                                            // The primary-key lookup prevents a duplicate link; an
                                            // existing link keeps its PSS_QTY and is not updated.
                                            var rwSrc = processProductionData.ProcessingSrcTable.FindPrimaryKey(
                                                processingRow.PCS_ID, rw[Processing_Table.IDX_PCS_ID].ToInt32(0));
                                            if (rwSrc == null)
                                            {
                                                rwSrc = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable())
                                                {
                                                    PCS_ID = processingRow.PCS_ID,
                                                    PCS_ID_SRC = rw[Processing_Table.IDX_PCS_ID].ToInt32(0),
                                                    PSS_QTY = bradavanProdEntity.Value,
                                                };
                                                processProductionData.ProcessingSrcTable.NewRow(rwSrc);
                                            }

                                        }

                                    }

                                }

                            }

                        }

                    }
                }
            }



            // Returns false whether or not any rows were added.
            return false;

        }


        #endregion

        #endregion
    }
}
