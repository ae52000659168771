/*
 * Defines sub-bar production entities that extend the bar entity: the base sub-bar never supplies
 * a part, while the T variant does the real work against the shared processProductionData tables.
 * For each process, the T variant checks the process's tooling against BradavanToolingCoping. On a
 * match, it spreads processing rows over the bar's nest items; otherwise it writes a single row
 * for itself. It also lists candidate cutting workstations for those coping toolings. Length and
 * weight are resolved lazily on first request, from the GestionT part table or from the nest bar,
 * and then cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;

namespace NormeLin.Plm.Production
{
    public class ProductionEntity_SubBar : ProductionEntity_Bar
    {
        public ProductionEntity_SubBar(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData) 
            : base(productionEntityRow, processProductionData)
        {

        }
        public ProductionEntity_SubBar(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData) 
            : base(productionEntityRow, row, processProductionData)
        {

        }

        /// <summary>
        /// Returns null at this level, so callers must handle a missing part unless they hold a
        /// ProductionEntity_SubBarT.
        /// </summary>
        public virtual NormeLin.Plm.Part.Part_Row GetPartSsBar()
        {
            return null;
        }

    }
    public class ProductionEntity_SubBarT : ProductionEntity_SubBar
    {
        public ProductionEntity_SubBarT(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
            : base(productionEntityRow, processProductionData)
        {

        }
        public ProductionEntity_SubBarT(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
            : base(productionEntityRow, row, processProductionData)
        {

        }

        /// <summary>
        /// Looks the part up by this entity's BarId in the shared PartTableSsBar.
        /// </summary>
        public override NormeLin.Plm.Part.Part_Row GetPartSsBar()
        {
            return processProductionData.PartTableSsBar.FindPrimaryKey(BarId);
        }


        /// <summary>
        /// Returns true only when one of the process's toolings appears in BradavanToolingCoping;
        /// in that case the processing rows go to the nest-item entities. Returns false when this
        /// entity receives its own row with quantity 1.
        /// </summary>
        protected override bool CreateProcessingProdEntityForProcess(NormeLin.Plm.Production.Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo)
        {
            var r = true;
            var pperow = null as NormeLin.Plm.Production.Processing_Prod_Entity_Row;
            var create = false;
            DataRow[] arrayOfToolingForProcess;
            // Gathers the tooling links of this process through the tooling relation.
            arrayOfToolingForProcess = processingRow.DataRow.GetChildRows(Processings.TBPROCESSING_TOOLING_RELATION_PART);
            var i = 0;
            // With no tooling links the loop is skipped and create stays false, so the entity gets
            // its own row.
            if (arrayOfToolingForProcess.Length > 0)
            {
                while (true)
                {
                    var processingToolingRow = arrayOfToolingForProcess[i].ToSpRow() as NormeLin.Plm.Production.Processing_Tooling_Row;
                    var toolingRow = processProductionData.ToolingTable.FindPrimaryKey(processingToolingRow.TOL_ID);
                    // Stops at the first tooling whose id is in the coping list; the remaining
                    // links are not examined.
                    if (processProductionData.BradavanToolingCoping.IndexOf(toolingRow.TOL_ID.ToInt32(0)) >= 0)
                    {
                        create = true;
                        break;
                    }
                    i++;
                    if (i >= arrayOfToolingForProcess.Length) break;
                }
            }

            if (create == false)
            {
                // With check set, an existing row for this process and entity is reused instead of
                // a second row being added; r becomes false to mark it as existing.
                if (check == true)
                {
                    var dr = processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), PDE_ID.ToInt32(0));
                    if (dr != null)
                    {
                        pperow = dr.ToSpRow<NormeLin.Plm.Production.Processing_Prod_Entity_Row>();
                        r = false;
                    }
                }
                if (r == true)
                {
                    pperow = new NormeLin.Plm.Production.Processing_Prod_Entity_Row(
                        (DataTable)processProductionData.ProcessingProdEntityTable.GetTable());
                    pperow.WS_ID = processingRow.WS_ID;
                    pperow.PCS_ID = processingRow.PCS_ID;
                    pperow.PDE_ID = PDE_ID;
                }
                // Quantity is forced to 1 on both new and reused rows.
                pperow.PPE_QTY = 1;
                // Only a freshly built row is inserted; a reused row was found in the table
                // already.
                if (r == true)
                {
                    processProductionData.ProcessingProdEntityTable.NewRow(pperow);
                }
            }
            else
            {
                Production_Entity_Row childPERow = null;
                // Nest items of this bar, in NIT_ID order, each carry a quantity to do that is
                // booked on the process.
                var array = processProductionData.NestItemTable.SelectDataRows("BAR_ID = " + PDE_KEY_1, "NIT_ID ASC");
                if (array != null)
                {
                    foreach (var childU in array)
                    {
                        r = true;
                        // A nest item with BAR_ID_U points to a sub-bar option entity; otherwise
                        // it points to its element through ELT_ID.
                        if (childU["BAR_ID_U"] != DBNull.Value)
                        {
                            childPERow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.SubBarOpt, childU["BAR_ID_U"].ToInt32(0), null, false);
                        }
                        else
                        {
                            childPERow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.Elt, childU["ELT_ID"].ToInt32(0), null, false);
                        }

                        // Unlike the own-row branch, the lookup happens regardless of check, so
                        // quantities add onto an existing row.
                        var dr = processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), childPERow.PDE_ID.ToInt32(0));
                        if (dr != null)
                        {
                            pperow = dr.ToSpRow<NormeLin.Plm.Production.Processing_Prod_Entity_Row>();
                            r = false;
                        }
                        if (r == true)
                        {
                            pperow = new NormeLin.Plm.Production.Processing_Prod_Entity_Row(
                                (DataTable)processProductionData.ProcessingProdEntityTable.GetTable());
                            pperow.WS_ID = processingRow.WS_ID;
                            pperow.PCS_ID = processingRow.PCS_ID;
                            pperow.PDE_ID = childPERow.PDE_ID;
                            // A new row starts at 0 so that the addition below gives exactly this
                            // item's quantity.
                            pperow.PPE_QTY = 0;
                        }
                        // Example: an existing row holding 2 and a nest item with QTY_TO_DO 3
                        // leave PPE_QTY at 5.
                        pperow.PPE_QTY = pperow.PPE_QTY.ToInt32(0) + childU["QTY_TO_DO"].ToInt32(0);
                        if (r == true)
                        {
                            processProductionData.ProcessingProdEntityTable.NewRow(pperow);
                        }
                    }
                }
                // Reported as handled even when the nest item query returned null and no rows were
                // written.
                create = true;
            }
            return create;
        }


        /// <summary>
        /// Collects the distinct workstation ids, in first-seen order, that can run any coping
        /// tooling. Param.NewProdMod chooses which tables decide that.
        /// </summary>
        internal override List<int> GetlstWsCutPossible(List<DistinctPart> bradavanDistinctPart)
        {
            var r = new List<int>();
            if (Param.NewProdMod == false)
            {
                // Old mode: any workstation listed with a coping tooling in PartWsWayValidTable
                // qualifies.
                foreach (var i in processProductionData.BradavanToolingCoping)
                {
                    var drs = processProductionData.PartWsWayValidTable.SelectDataRows($"TOL_ID = {i}");
                    if (drs != null)
                    {
                        foreach (var dr in drs)
                        {
                            // The IndexOf check keeps each workstation once.
                            if (r.IndexOf(dr["WS_ID"].ToInt32(0)) < 0)
                            {
                                r.Add(dr["WS_ID"].ToInt32(0));
                            }
                        }
                    }
                }
            }
            else
            {
                // Distinct group ids of the parts, kept in first-seen order.
                var orderedBradavanPossibleGrpId = new List<int>();
                foreach (var p in bradavanDistinctPart)
                {
                    if (orderedBradavanPossibleGrpId.IndexOf(p.GrpId) < 0)
                    {
                        orderedBradavanPossibleGrpId.Add(p.GrpId);
                    }
                }
                foreach (var tolc in processProductionData.BradavanToolingCoping)
                {
                    // New mode starts from the workstations that hold the coping tooling in
                    // WstoolTable.
                    var drs = processProductionData.WstoolTable.SelectDataRows("TOL_ID = " + tolc.ToString());
                    if (drs != null)
                    {
                        foreach (var dr in drs)
                        {
                            var n = true;

                            // A workstation qualifies only if every group has a way on it and none
                            // of them has this tooling removed there. With no groups, n stays true
                            // and every such workstation qualifies.
                            foreach (var r_1 in orderedBradavanPossibleGrpId)
                            {
                                if (processProductionData.GrpWsWayTable.SelectFirst($"GRP_ID = {r_1} AND WS_ID = " + dr["WS_ID"].ToString()) == null)
                                {
                                    n = false;
                                    break;
                                }
                                if (processProductionData.GrpWsToolRemovedTable.SelectFirst($"GRP_ID = {r_1} AND WS_ID = " + dr["WS_ID"].ToString()
                                    + " AND TOL_ID = " + tolc.ToString()) != null)
                                {
                                    n = false;
                                    break;
                                }
                            }
                            if (n == true)
                            {
                                if (r.IndexOf(dr["WS_ID"].ToInt32(0)) < 0)
                                {
                                    r.Add(dr["WS_ID"].ToInt32(0));
                                }
                            }
                        }
                    }
                }
            }
            return r;
        }


        /// <summary>
        /// Holds the cached length and weight for this bar.
        /// </summary>
        class fh
        {
            public double Length 
            { 
                get; set; 
            }
            public double Weight 
            { 
                get; set; 
            }
        }

        /// <summary>
        /// Null until GetLength or GetWeight first runs Get. After that the values are reused and
        /// are not recomputed.
        /// </summary>
        fh mStrucInfo;

        public override double GetLength()
        {
            if (mStrucInfo == null)
            {
                Get();
            }
            return mStrucInfo.Length;
        }
        public override double GetWeight()
        {
            if (mStrucInfo == null)
            {
                Get();
            }
            return mStrucInfo.Weight;
        }
        /// <summary>
        /// Fills mStrucInfo from the GestionT part matching BarId with TPA_ID &lt;&gt; -1. Failing
        /// that, it uses the nest bar, so mStrucInfo is never null after this call.
        /// </summary>
        private void Get()
        {
            if (processProductionData.GestionT != null)
            {
                if (processProductionData.GestionT.PartTable != null)
                {
                    var partrow = processProductionData.GestionT.PartTable.SelectFirst("PCE_ID = " + BarId.ToString() + " AND TPA_ID <> -1");
                    if (partrow != null)
                    {
                        mStrucInfo = new fh() { Length = partrow.PCE_LEN.ToDouble(0), Weight = partrow.PCE_PDS.ToDouble(0) };
                    }
                }
            }
            if (mStrucInfo == null)
            {
                // The nest bar is read directly after FindById with no null check, so BarId has to
                // exist in NestbarTable.
                var nestbar = processProductionData.NestbarTable.FindById(BarId);
                double length = 0;
                // When BAR_LOC is null or DBNull, length stays 0, which makes the weight 0 as
                // well.
                if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(nestbar.BAR_LOC) == false)
                {
                    // The bar's length comes from the serialized beam result stored in BAR_LOC.
                    var beam = NormeLin.Plm.LinearNesting.Result.BeamResult.Deserialize(nestbar.BAR_LOC.ToString(""));
                    length = beam.Length;
                }
                // Weight is length times the nest bar's PCE_PDS. Example: length 6000 with PCE_PDS
                // 0.002 gives 12.
                mStrucInfo = new fh() { Length = length, Weight = length * nestbar[NormeLin.Plm.NestBar.NestBar_Table.PCE_PDS].ToDouble(0) };
            }
        }

    }
}
