namespace NormeLin.Plm.Production
{
    using NormeLin.Plm.Feedback.Processing_Monitor;
    using NormeLin.Plm.Feedback.Processing_Monitor_Man;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;

    using Jalvavel.Logic.Objects;
    using NormeLin.Plm.Feedback;
    using ValvoNia.Base.Extensions;
    using System.Data;

    public partial class ProcessProductionManager
    {
        public void DeleteProcesses(ProductionEntity pe)
        {

            // Deletes every processing row of the entity one at a time through DeleteProcess, so
            // any per-row cleanup that DeleteProcess performs also runs for each row.
            var processes = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {pe.PDE_ID}");


            // A null result from SelectDataRows means there is nothing to delete.
            if (processes != null)
            {
                foreach (var row in processes)
                {
                    DeleteProcess(row.ToSpRow<Processing_Row>());
                }

            }
        }

        /// <summary>
        /// Get processing for production entity
        /// </summary>
        /// <param name="pdeId"></param>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public HashSet<int> GetProcessing(int pdeId, int wsId)
        {
            HashSet<int> res = new HashSet<int>();
            var processing = this.processProductionData.ProcessingTable.Select($"PDE_ID = {pdeId} and WS_ID = {wsId}");
            foreach (var item in processing)
            {
                // An unconvertible PCS_ID becomes 0 and is added to the set as the id 0.
                res.Add(item.PCS_ID.ToInt32(0));
            }
            return res;
        }

        /// <summary>
        /// Get number of production entites on ws by processing
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public double GetProcessingProdEntitiesCount(int pcsId)
        {

            DataTable dt = (DataTable)this.ProcessProductionData.ProcessingProdEntityTable.GetTable();

            string condition = $"PCS_ID = {pcsId}";

            double num = dt.Compute("SUM(PPEN_QTY)", condition).ToDouble(0d);

            return num;
        }

        /// <summary>
        /// Returns true if any processing in allProcessing has reached its quantity
        /// </summary>
        /// <param name="allProcessing"></param>
        /// <param name="bradavanPreviousWs"></param>
        /// <returns></returns>
        public bool ProducedProcessing(HashSet<int> allProcessing, HashSet<int> bradavanPreviousWs)
        {
            // Returns at the first step whose combined quantity reaches PCS_QTY; the remaining
            // steps are not checked, and an empty set returns false.
            foreach (int item in allProcessing)
            {
                Processing_Monitor_Row[] processorMonitoringRows = this.processProductionData.ProcessingMonitor.Select($"PCS_ID = {item}");
                Processing_Monitor_Man_Row[] processorMonitoringManRows = new Processing_Monitor_Man_Row[0] ;
                CheckingProductionDetail_Row[] checkingProductionRows = new CheckingProductionDetail_Row[0];

                int qty = 0;



                /// monitoring
                if (processorMonitoringRows != null && processorMonitoringRows.Length != 0 &&
                    (bradavanPreviousWs.Contains(processorMonitoringRows.First().WS_ID.ToInt32(0))))
                {
                    // Each automatic monitoring row stands for one unit, so the row count is the
                    // quantity; for example, 7 rows give qty 7.
                    qty = processorMonitoringRows.Length;
                }

                /// man monitoring
                processorMonitoringManRows = this.processProductionData.ProcessingMonitorMan.Select($"PCS_ID = {item}");
                // Manual reports are added only when the first row's workstation is in
                // bradavanPreviousWs; their PMM_QTY values are summed, and a value that cannot be
                // converted counts as 0.
                if (processorMonitoringManRows != null && processorMonitoringManRows.Length != 0 &&
                    (bradavanPreviousWs.Contains(processorMonitoringManRows.First().WS_ID.ToInt32(0))))
                {
                    qty += processorMonitoringManRows.Sum(p => p.PMM_QTY.ToInt32(0));
                }

                /// checking
                checkingProductionRows = this.processProductionData.CheckingProductionDetTable.Select($"PCS_ID = {item}");
                // Inspected quantities are added with no workstation filter, so inspection rows
                // from any workstation count toward the target.
                if (checkingProductionRows != null && checkingProductionRows.Length != 0)
                {
                    qty += checkingProductionRows.Sum(d => d.CHD_QTY.ToInt32(0));
                }


                // Indexes the first row for this PCS_ID without checking that one exists, so every
                // id passed in must have a row in ProcessingTable or this line throws
                // IndexOutOfRangeException.
                if (qty >= 
                    this.processProductionData.ProcessingTable.Select($"PCS_ID = { item }")[0].PCS_QTY.ToInt32(0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// collects all previous and next processing ids for productionEntity and calls ProducedProcessing
        /// </summary>
        /// <param name="productionEntity"></param>
        /// <param name="bradavanPreviousWs"></param>
        /// <returns></returns>
        public bool ProducedPe(ProductionEntity productionEntity, HashSet<int> bradavanPreviousWs)
        {
            HashSet<int> allProcessing = new HashSet<int>();
            Processing_Row[] processingMainRows = GetAllProcessingForPe(productionEntity.ProductionEntityRow);
            for (int i = 0; i < processingMainRows.Length; i++)
            {
                // A PCS_ID that cannot be converted becomes -1 and that row is skipped.
                int pcsId = processingMainRows[i].PCS_ID.ToInt32(-1);
                if (pcsId == -1)
                {
                    continue;
                }

                // Gathers the whole chain of steps linked before and after each step of the
                // entity, so a quantity reached anywhere along the chain makes the entity count as
                // produced.
                allProcessing.UnionWith(GetAllPreviousProcessingId(pcsId));
                allProcessing.UnionWith(GetAllNextProcessingId(pcsId));

                // The step itself is added because the previous and next walks only return ids
                // reached through links.
                if (!allProcessing.Contains(pcsId))
                {
                    allProcessing.Add(pcsId);
                }
            }

            return this.ProducedProcessing(allProcessing, bradavanPreviousWs);
        }

        /// <summary>
        /// get all previous processing id. 
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public HashSet<int> GetAllPreviousProcessingId(int pcsId)
        {
            HashSet<int> hs = new HashSet<int>();
            HashSet<int> lv1 = new HashSet<int>();
            lv1.Add(pcsId);

            // Breadth-first walk over ProcessingSrcTable links. Each step's predecessors are
            // collected once, and the loop ends when a level has no predecessors. Ids already in
            // the result are not queued again, so a cycle in the links ends the walk.
            while (lv1.Count > 0)
            {
                HashSet<int> lv2 = new HashSet<int>();
                foreach (var id in lv1)
                {
                    // The starting pcsId is added to the result only if a link leads back to it.
                    var nextLevel = GetPreviousProcessingId(id);
                    lv2.UnionWith(nextLevel.Where(n => !hs.Contains(n)));
                    hs.UnionWith(nextLevel);
                }
                lv1 = lv2;
            }

            return hs;
        }

        /// <summary>
        /// get all next processing id. 
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public HashSet<int> GetAllNextProcessingId(int pcsId)
        {
            HashSet<int> hs = new HashSet<int>();
            HashSet<int> lv1 = new HashSet<int>();
            lv1.Add(pcsId);

            // Mirrors GetAllPreviousProcessingId but follows links forward; the same end condition
            // applies, and a cycle ends the walk as well.
            while (lv1.Count > 0)
            {
                HashSet<int> lv2 = new HashSet<int>();
                foreach (var id in lv1)
                {
                    var nextLevel = GetNextProcessingId(id);
                    lv2.UnionWith(nextLevel.Where(n => !hs.Contains(n)));
                    hs.UnionWith(nextLevel);
                }
                lv1 = lv2;
            }

            return hs;
        }


        /// <summary>
        /// Od processing id-errora nadalje, nabavlja se id porocessinga na prethodnom ws-u
        /// </summary>
        /// <param name="pcsId">processing id na kojem se nado prethodni processing</param>
        ///<returns> id prethodnog processinga</returns>
        public HashSet<int> GetPreviousProcessingId(int pcsId)
        {
            HashSet<int> result = new HashSet<int>();

            Processing_Src_Row[] rows = this.processProductionData.ProcessingSrcTable.Select($"PCS_ID = { pcsId }");

            for (int i = 0; i < rows.Length; i++)
            {
                // In a ProcessingSrcTable row, PCS_ID_SRC is the step that feeds into PCS_ID, so
                // predecessors are read from PCS_ID_SRC. Values that cannot be converted (-1) are
                // dropped.
                int pcsIdNext = rows[i].PCS_ID_SRC.ToInt32(-1);

                if (!result.Contains(pcsIdNext))
                {
                    if (pcsIdNext != -1)
                    {
                        result.Add(pcsIdNext);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Od processing id-errora nadalje, nabavlja se id processinga na sljedecem ws-u
        /// </summary>
        /// <param name="pcsId">processing id na kojem se nade sljedeci processing</param>
        ///<returns> id sljedeceg processinga</returns>
        public HashSet<int> GetNextProcessingId(int pcsId)
        {
            HashSet<int> result = new HashSet<int>();

            Processing_Src_Row[] rows = this.processProductionData.ProcessingSrcTable.Select($"PCS_ID_SRC = { pcsId }");

            for (int i = 0; i < rows.Length; i++)
            {
                // The reverse direction: rows whose source is pcsId give the next steps in PCS_ID.
                int pcsIdNext = rows[i].PCS_ID.ToInt32(-1);

                if (!result.Contains(pcsIdNext))
                {
                    if (pcsIdNext != -1)
                    {
                        result.Add(pcsIdNext);
                    }
                }
            }

            return result;
        }



        /// <summary>
        /// Vraca prethodnog processing-a
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public Processing_Row[] GetPreviousProcessing(int pcsId)
        {
            List<Processing_Row> res = new List<Processing_Row>();

            foreach (int item in GetPreviousProcessingId(pcsId))
            {
                // FindPrimaryKey's result is added without a check, so whatever it returns for an
                // id with no matching row also ends up in the array.
                Processing_Row processing = this.processProductionData.ProcessingTable.FindPrimaryKey(item);
                res.Add(processing);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Vraca nadalje processing-a
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public Processing_Row[] GetNextProcessing(int pcsId)
        {
            List<Processing_Row> res = new List<Processing_Row>();

            foreach (int item in GetNextProcessingId(pcsId))
            {
                Processing_Row processing = this.processProductionData.ProcessingTable.FindPrimaryKey(item);
                res.Add(processing);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Vraca sve prethodne do prvog processing-a
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public Processing_Row[] GetAllPreviousProcessing(int pcsId)
        {
            List<Processing_Row> res = new List<Processing_Row>();

            foreach (int item in GetAllPreviousProcessingId(pcsId))
            {
                Processing_Row processing = this.processProductionData.ProcessingTable.FindPrimaryKey(item);
                res.Add(processing);
            }

            return res.ToArray();
        }
        /// <summary>
        /// Vraca sve nadalje do zadnjeg processing-a
        /// </summary>
        /// <param name="pcsId"></param>
        /// <returns></returns>
        public Processing_Row[] GetAllNextProcessing(int pcsId)
        {
            List<Processing_Row> res = new List<Processing_Row>();

            foreach (int item in GetAllNextProcessingId(pcsId))
            {
                Processing_Row processing = this.processProductionData.ProcessingTable.FindPrimaryKey(item);
                res.Add(processing);
            }

            return res.ToArray();
        }

    }
}
