/*
 * Turns production feedback into per-operation monitor rows held in a fabdet monitor table. A
 * manager is built from piece ids, from a ready monitor table with its fabdet rows, or from
 * ProcessProductionData. Load must run once before MonitorProcessing, which throws otherwise. Load
 * gathers the fabdet rows and part data, either from factories or by filling in a copy of the
 * production data's table, and obtains the monitor table. Each MonitorProcessing call then splits
 * a piece's production time among its fabdet rows and adds quantity, duration and date range to
 * monitor rows, creating them when missing; DecreaseExportMonitorProcessing later subtracts
 * quantities again.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Core = ValvoNia;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.Feedback
{
    public class FabdetMonitorManager
    {
        #region Fields

        /// <summary>
        /// MonitorProcessing does nothing for a piece id missing from this array and returns an
        /// empty result.
        /// </summary>
        int[] idsPcs;                // Ids of pieces whose monitors are to be loaded
        /// <summary>
        /// Set only at the end of Load; Load refuses a second call and MonitorProcessing refuses to
        /// run while it is false.
        /// </summary>
        bool loaded;                    // true if monitor has been loaded
        Data.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Table fabdetMonitorTable;
        /// <summary>
        /// Chooses the factory query in Load, the day part of the monitor key (1 in export mode, 0
        /// otherwise) and LMM_TYP ("W2" or "CN") of new monitor rows.
        /// </summary>
        bool exportMode;
        /// <summary>
        /// Fabdet table
        /// </summary>
        DataTable processingFabdet;
        /// <summary>
        /// Part rows are looked up with Rows.Find by PART_ID value, so this table needs a primary
        /// key; each supplies PRT_TIME for the time split.
        /// </summary>
        DataTable part;
        Processing_Table processingTable;
        /// <summary>
        /// When set, Load fills in the copied fabdet table instead of querying, and keeps the
        /// monitor table taken from it.
        /// </summary>
        ProcessProductionData processProductionData;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates monitors starting pieces list
        /// </summary>
        /// <param name="pcsIdList"></param>
        /// <param name="exportMode"></param>
        public FabdetMonitorManager(int[] pcsIdList, bool exportMode)
        {
            this.idsPcs = pcsIdList;
            this.exportMode = exportMode;
        }

        /// <summary>
        /// Creates monitors starting pre-filled monitor table
        /// </summary>
        /// <param name="fabdetMonitorTable"></param>
        public FabdetMonitorManager(Data.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Table fabdetMonitorTable, DataTable processingFabdet)
        {
            this.fabdetMonitorTable = fabdetMonitorTable;
            this.processingFabdet = processingFabdet;
        }

        /// <summary>
        /// Creates monitor manager initializing all needed data from the provided ProcessProductionData
        /// </summary>
        /// <param name="processProductionData"></param>
        /// <param name="exportMode"></param>
        public FabdetMonitorManager(ProcessProductionData processProductionData, bool exportMode)
        {
            this.processProductionData = processProductionData;
            this.exportMode = exportMode;
            // A copy, so the columns added in Load and the FLM_STA marks leave the production
            // data's own table untouched.
            processingFabdet = processProductionData.ProcessingFabdetTable.GetTable().Copy();
            processingTable = processProductionData.ProcessingTable;
            fabdetMonitorTable = processProductionData.FabdetMonitorTable;
            // Piece ids come from every processing row; a missing PCS_ID becomes 0.
            idsPcs = processingTable.Select(row => row.PCS_ID.ToInt32(0)).ToArray();
        }

        #endregion Constructors

        public Data.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Table Load()
        {
            if (loaded) { throw new InvalidOperationException("FabdetMonitorManager.Load → Already loaded"); }

            // Without production data the fabdet rows come from a factory: all rows under
            // processing in export mode, only rows with feedback available otherwise.
            if (processProductionData == null)
            {
                if (exportMode)
                {
                    //Fabdet che sono in elaborazione per l'elenco di pezzi
                    processingFabdet = Processing_Fabdet_Factory.GetForProcessingList(idsPcs);
                }
                else
                {
                    processingFabdet = Data.Plm.Production.Processing_Fabdet_Factory.GetFeedbackAvailable(idsPcs);
                }
            }
            else
            {
                // Each key column is added only when missing, so the same code serves tables that
                // already carry it; values are filled in the loop below.
                if (!processingFabdet.Columns.Contains("WS_ID"))
                {
                    DataColumn wsId = new DataColumn();
                    wsId.ColumnName = "WS_ID";
                    wsId.DataType = typeof(int);
                    wsId.ReadOnly = false;

                    processingFabdet.Columns.Add(wsId);
                }
                if (!processingFabdet.Columns.Contains("PCE_ID"))
                {
                    DataColumn pceId = new DataColumn();
                    pceId.ColumnName = "PCE_ID";
                    pceId.DataType = typeof(int);
                    pceId.ReadOnly = false;

                    processingFabdet.Columns.Add(pceId);
                }
                if (!processingFabdet.Columns.Contains("PCS_ID"))
                {
                    DataColumn pcsId = new DataColumn();
                    pcsId.ColumnName = "PCS_ID";
                    pcsId.DataType = typeof(int);
                    pcsId.ReadOnly = false;

                    processingFabdet.Columns.Add(pcsId);
                }
                // The fabdet rows of the production data's MEF id give the PCE_ID for each FDT_ID.
                Fabdet_Table fabdet = Fabdet_Factory.GetByMefId(processProductionData.MefId);
                // Existing columns may be read-only, so WS_ID and PCE_ID are unlocked for writing
                // and locked again after the loop.
                processingFabdet.Columns["WS_ID"].ReadOnly = false;
                processingFabdet.Columns["PCE_ID"].ReadOnly = false;
                foreach (DataRow row in processingFabdet.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // The processing row is found by the fabdet row's PRC_PRG and gives its
                        // workstation and piece id.
                        var pcs = processingTable.FindPrimaryKey(row["PRC_PRG"].ToInt32(0));
                        row["WS_ID"] = pcs.WS_ID;
                        var fdt = fabdet.FindPrimaryKey(row["FDT_ID"]);
                        
                        row["PCS_ID"] = pcs.PCS_ID.ToInt32(0);
                        row["PCE_ID"] = fdt.PCE_ID;
                    }
                }
                processingFabdet.Columns["WS_ID"].ReadOnly = true;
                processingFabdet.Columns["PCE_ID"].ReadOnly = true;
            }

            // Part data is loaded in both branches because MonitorProcessing needs it for every
            // piece.
            part = Part_Factory.GetPartDataForProcessingList(idsPcs);
            if (processProductionData == null)
            {
                // Load fabdet monitor on processing list
                if (processingFabdet != null && processingFabdet.Rows.Count > 0)
                {
                    // The monitor table is queried only when there are fabdet rows to monitor;
                    // otherwise an empty one is used.
                    fabdetMonitorTable = Fabdet_Monitor_Factory.GetByPcsIdList(idsPcs, exportMode);
                }
                else
                {
                    fabdetMonitorTable = Fabdet_Monitor_Factory.GetEmpty();
                }
            }

            loaded = true;

            return fabdetMonitorTable;
        }

        /// <summary>
        /// Monitor selected processing
        /// </summary>
        /// <param name="processingMonitorRow"></param>
        public bool MonitorProcessing(Processing_Monitor_Row processingMonitorRow, int keydiId = -1, int keyriId = -1, int preassiId = -1)
        {
            DateTime startDate;
            // The end date comes from the row and the start is found by subtracting the duration,
            // e.g. end 10:00:00 with PCM_DUR 90 gives start 09:58:30.
            DateTime endDate = processingMonitorRow.PCM_DAT_END.ToDateTime(true);
            int[] operationsList;

            startDate = endDate - TimeSpan.FromSeconds(processingMonitorRow.PCM_DUR.ToDouble(0));
            // A non-null workstation is always passed here, so the fabdet rows' WS_ID is not used.
            operationsList = MonitorProcessing(processingMonitorRow.PCS_ID.ToInt32(-1), startDate, endDate, processingMonitorRow.PCM_DUR.ToDouble(0), processingMonitorRow.WS_ID.ToInt32(0), keydiId, keyriId, preassiId);
            // Succeeds when at least one operation was monitored; PCF_ORD receives the first
            // PCE_ID found.
            if (operationsList != null && operationsList.Length > 0)
            {
                processingMonitorRow.PCF_ORD = operationsList[0];
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Monitor processing starting processing row
        /// </summary>
        /// <param name="processingRow"></param>
        /// <returns></returns>
        public int[] MonitorProcessing(Processing_Row processingRow)
        {
            // Production time is unit time times quantity, e.g. PCS_TIM 12 and PCS_QTY 5 give 60.
            return MonitorProcessing(processingRow.PCS_ID.ToInt32(-1), processingRow.PCS_TIM.ToDouble(0) * processingRow.PCS_QTY.ToDouble(0));
        }

        /// <summary>
        /// Monitor processing starting processing row data
        /// </summary>
        /// <param name="pcsId"></param>
        /// <param name="productionTime"></param>
        /// <returns></returns>
        public int[] MonitorProcessing(int pcsId, double productionTime)
        {
            // Start and end are both the current time, read by two separate calls.
            return MonitorProcessing(pcsId, DateTime.Now, DateTime.Now, productionTime);
        }

        /// <summary>
        /// Monitor processing starting processing row data
        /// </summary>
        /// <param name="pcsId"></param>
        /// <param name="productionTime"></param>
        /// <returns></returns>
        public int[] MonitorProcessing(int pcsId, DateTime startDate, DateTime endDate, double productionTime, int? wsId = null, int keydiId = -1, int keyriId = -1, int preassiId = -1)
        {
            // Collects each distinct PCE_ID touched, in the order the rows are met.
            List<int> operationsList = new List<int>();

            if (loaded)
            {
                if (idsPcs.Contains(pcsId))
                {
                    int day = 0;
                    if (exportMode)
                    {
                        day = 1;
                    }

                    // With no fabdet rows the call returns an empty array and changes nothing.
                    if (processingFabdet != null && processingFabdet.Rows.Count > 0)
                    {
                        String p = "PCS_ID = " + pcsId;
                        // Key filters are added only when both ids are positive and the Preassi
                        // filter only when its id is positive, so the -1 defaults leave them out.
                        if (keydiId > 0 && keyriId > 0)
                        {
                            p += " AND KEYDI_ID = " + keydiId + " AND KEYRI_ID = " + keyriId;
                        }
                        if (preassiId > 0)
                        {
                            p += " AND Preassi_ID = " + preassiId;
                        }
                        DataRow[] rows = processingFabdet.Select(p);
                        // Outside export mode the rows are narrowed to those whose
                        // ExportPosition_ID equals the PCE_ID of the first match.
                        if (!exportMode)
                        {
                            if (rows.Length > 0)
                            {
                                p += " AND ExportPosition_ID = " + rows[0]["PCE_ID"].ToInt32(0);
                                rows = processingFabdet.Select(p);
                            }
                        }

                        // Each row weighs part time times quantity; e.g. A with time 2 and qty 3
                        // (6) and B with time 1 and qty 4 (4) total 10, so 50 of production time
                        // gives A 30 and B 20.
                        double totalTimePart = 0;
                        foreach (var row in rows)
                        {

                            var partRow = part.Rows.Find(row["PART_ID"]);
                            if (partRow != null)
                            {
                                totalTimePart += partRow["PRT_TIME"].ToDouble(0.0) * row["PCF_QTA"].ToDouble(0.0);

                            }
                        }
                        double partialTimepart;
                        foreach (DataRow row in rows)
                        {
                            DataRow tmpPartRow = part.Rows.Find(row["PART_ID"]);
                            if (tmpPartRow != null)
                            {
                                double partTime = tmpPartRow["PRT_TIME"].ToDouble(0.0) * row["PCF_QTA"].ToDouble(0.0);

                                if (totalTimePart > 0)
                                {
                                    partialTimepart = (partTime / totalTimePart) * productionTime;
                                }
                                else
                                {
                                    // When every weight is zero, the matched rows with part data
                                    // get no time.
                                    partialTimepart = 0;
                                }
                            }
                            else
                            {
                                // A row without part data gets the whole production time, not a
                                // share.
                                partialTimepart = productionTime;
                            }
                            int pceId = row["PCE_ID"].ToInt32 (0);
                            int pcfId = row["PCF_ID"].ToInt32(0);
                            // When the caller gives no workstation, the first row's WS_ID is kept
                            // for every later row of this call.
                            if (!wsId.HasValue)
                            {
                                wsId = row["WS_ID"].ToInt32(0);
                            }
                            if (!operationsList.Contains(pceId))
                            {
                                operationsList.Add(pceId);
                            }

                            // Monitor rows are keyed by fabdet row id, workstation and day, so
                            // repeated calls for the same key accumulate into one row.
                            Fabdet_Monitor_Row monitorRow = fabdetMonitorTable.FindPrimaryKey(pcfId, wsId.Value, day);
                            if (monitorRow == null)
                            {
                                monitorRow = new Fabdet_Monitor_Row(fabdetMonitorTable.GetTable());
                                if (exportMode)
                                {
                                    monitorRow.LMM_TYP = "W2";
                                }
                                else
                                {
                                    monitorRow.LMM_TYP = "CN";
                                }

                                monitorRow.LMF_ID = pcfId;
                                monitorRow.WS_ID = wsId.Value;
                                monitorRow.LMM_DUR = 0;
                                monitorRow.LMM_QTY = 0;
                                // Extreme start and end values make the first comparisons below
                                // take the caller's dates.
                                monitorRow.LMM_DAT_START = DateTime.MaxValue;
                                monitorRow.LMM_DAT_END = DateTime.MinValue;

                                fabdetMonitorTable.NewRow(monitorRow);
                            }

                            // The stored range only ever widens to cover every monitored interval.
                            if (startDate < monitorRow.LMM_DAT_START.ToDateTime(true)) { monitorRow.LMM_DAT_START = startDate; }
                            if (endDate > monitorRow.LMM_DAT_END.ToDateTime(true)) { monitorRow.LMM_DAT_END = endDate; }

                            monitorRow.LMM_QTY = monitorRow.LMM_QTY.ToInt32(0) + row["PCF_QTA"].ToInt32(0);
                            monitorRow.LMM_DUR = monitorRow.LMM_DUR.ToDouble(0) + partialTimepart;
                            // Marks the fabdet row as taken into the monitor.
                            row["FLM_STA"] = 1;
                        }
                    }
                }
            }
            else throw new InvalidOperationException("FabdetMonitorManager.MonitorProcessing → Load() has not been called");

            // Also reached, with an empty array, when the piece is unknown or no rows match.
            return operationsList.ToArray();
        }
        /// <summary>
        /// For each entry, a null Quantity means one pass over all fabdet rows of the piece, while
        /// a Quantity of n means n passes filtered by Rowindex 0 to n-1, e.g. 3 gives Rowindex 0, 1
        /// and 2 and 0 gives none. Each matched fabdet row's LMM_QTY is subtracted from the first
        /// monitor row with the same LMM_TYP and with LMF_ID equal to its PCF_ID. Afterwards every
        /// monitor row whose quantity is exactly zero is removed; negative quantities stay.
        /// </summary>
        public void DecreaseExportMonitorProcessing(DecreaseProcessingList  lstpcsId)
        {
            using (DataView dvTmp = new DataView(processingFabdet))
            using (DataView dvfmm = new DataView(fabdetMonitorTable.GetTable()))
            {
                foreach (DecreaseProcessing pcsId in lstpcsId)
                {
                    int decreaseFlag;
                    if (pcsId.Quantity == null)
                    {
                        decreaseFlag = 1;
                    }
                    else
                    {
                        decreaseFlag = pcsId.Quantity.Value;
                    }
                    for (int jindex = 0; jindex < decreaseFlag; jindex++)
                    {
                        if (pcsId.Quantity == null)
                        {
                            dvTmp.RowFilter = "PCS_ID=" + pcsId.Id;
                        }
                        else
                        {
                            dvTmp.RowFilter = string.Format("PCS_ID={0} AND Rowindex={1}", pcsId.Id, jindex);
                        }
                        for (int index = 0; index < dvTmp.Count; index++)
                        {
                            dvfmm.RowFilter = "LMM_TYP='" + dvTmp[index]["LMM_TYP"]?.ToString() + "' and LMF_ID=" + dvTmp[index]["PCF_ID"]?.ToString();
                            // Only the first matching monitor row is decreased; with no match the
                            // fabdet row is ignored.
                            if (dvfmm.Count > 0)
                            {

                                dvfmm[0]["LMM_QTY"] = dvfmm[0]["LMM_QTY"].ToInt32(0) - dvTmp[index]["LMM_QTY"].ToInt32(0);
                            }
                        }
                    }
                }
                // Filtering happens after all subtractions, so a row brought to zero by several
                // entries is still removed.
                dvfmm.RowFilter = "LMM_QTY=0";

                // Walks from the end so that, if removing a row drops it from the view, the
                // indexes still to visit stay valid.
                for (int i = dvfmm.Count - 1; i >= 0; i--)
                {
                    Fabdet_Monitor_Row row = dvfmm[i].Row.ToSpRow() as Fabdet_Monitor_Row;
                    fabdetMonitorTable.Remove(row);
                }
            }
        }


        /// <summary>
        /// Returns the PCS_ID of each fabdet row with the given PCE_ID whose formatted Guid equals
        /// the given text; rows without a Guid are skipped and the same piece may appear more than
        /// once.
        /// </summary>
        public List<int> GetPcsIdForGuid(int pceId,string guid)
        {
            List<int> pcsList = new List<int>();
            DataRow[] fabdetRows = processingFabdet.Select($"[PCE_ID]={pceId}");   
            for (int i =0;i< fabdetRows.Length;i++)
            {
                DataRow fabdetRow = fabdetRows[i];
                if (fabdetRow["Guid"] == DBNull.Value)
                {
                    continue;
                }
                // Sets the shared GuidType setting from this row before its Guid is formatted; the
                // setting stays changed after the method returns.
                ValvoNia.Base.Param.GuidType = (Core.Base.Enums.GuidType)fabdetRow["GuidType"].ToInt32(0);
                // Plain string equality, so the match is exact and case-sensitive.
                if(!(Core.Base.ProjectGuid.FormatGUID(fabdetRow["Guid"].ToString())== guid))
                {
                    continue;
                }

                pcsList.Add(fabdetRow["PCS_ID"].ToInt32(0));
            }

            return pcsList;
        }
    }
}
