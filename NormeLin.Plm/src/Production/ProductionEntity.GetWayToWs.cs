/*
 * Computes routing ("ways") through workstations for the production entity identified by PDE_ID,
 * and builds filtered views of its processing data. GetWayToWs reads processing rows in PCS id
 * order and builds one or more WayQuantity entries per processing, each with a quantity and a
 * starting workstation. LoadWaysByPe and LoadWaysByPeProcessingSrc then extend those entries, and
 * each one is given the way number with the most matching WayValidTable rows.
 * GetDataTableOnWsIdSrc and GetDataTableOnProcessSrc return filtered copies of the processing
 * table, and HaveProcessingEnableOnWs tests a workstation for tooling rows. All members read the
 * shared processProductionData tables and build their filters from Names constants.
 */
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity : IDisposable
    {
        /// <summary>
        /// Takes processing rows and returns one WayQuantity per resulting way, with Way set where
        /// a valid group is found. A positive wsIdSrc selects the quantity-by-entity branch;
        /// otherwise quantities are reduced by sources already belonging to this entity. The
        /// parameter reinit is not read in this method.
        /// </summary>
        public List<WayQuantity> GetWayToWs(DataTable dtProcessing, int wsIdSrc, bool defineSrc, bool reinit = false, bool checkNextPeProcessing = false)
        {
            // An empty filter returns every row, sorted by PCS id, so rows sharing an id are
            // adjacent. The flag and num1 check below then handles only the first row of each run:
            // ids 5, 5, 7 process the first 5 and the 7.
            DataRow[] npassage = dtProcessing.Select(string.Empty, Names.Processing.FIELD_PCS_ID);
            List<WayQuantity> wayQuantityList = new List<WayQuantity>();
            // The flag makes the first row always count as new, even if its PCS id happens to
            // equal the initial -1 in num1.
            bool flag = true;
            int num1 = -1;
            foreach (DataRow dataRow in npassage)
            {
                if (flag || dataRow[Names.Processing.FIELD_PCS_ID].ToInt32() != num1)
                {
                    flag = false;
                    num1 = dataRow[Names.Processing.FIELD_PCS_ID].ToInt32();
                    if (wsIdSrc > 0)
                    {
                        int num2 = dataRow[Names.Processing.FIELD_PCS_BSR_QTY].ToInt32();
                        // When the processing's source entity is another one, the base quantity is
                        // replaced by base quantity times each matching ProcessProdEntity
                        // quantity, summed. For example, base 2 with child quantities 3 and 4
                        // gives 2*3 + 2*4 = 14, and no child rows gives 0.
                        if (dataRow[Names.Processing.FIELD_PCS_SRC_PDE_ID].ToInt32() != PDE_ID.ToInt32())
                        {
                            num2 = 0;
                            DataRow[] childRows = processProductionData.ProcessingProdEntityTable.SelectDataRows(Names.ProcessProdEntity.FIELD_PDE_PCS_ID + "=" + num1.ToString() + " AND " + Names.ProcessProdEntity.FIELD_PDE_ID + "=" + PDE_ID.ToInt32().ToString());
                            int index = 0;
                            while (index < childRows.Length)
                            {
                                DataRow row = childRows[index];
                                num2 += dataRow[Names.Processing.FIELD_PCS_BSR_QTY].ToInt32() * row[Names.ProcessProdEntity.FIELD_PDE_BSR_QTY].ToInt32();
                                ++index;
                            }
                        }
                        WayQuantity wayQuantity = new WayQuantity(PDE_ID.ToInt32(), num2);
                        // WsCutId is checked straight after construction. When
                        // DefineByStandardQuantity holds for this PCS id, the cut workstation is
                        // taken from the row's from-workstation.
                        if (wayQuantity.WsCutId == -1 && ProductionEntity.DefineByStandardQuantity(num1))
                            wayQuantity.WsCutId = dataRow[Names.Processing.FIELD_PCS_FROM_WS].ToInt32();
                        // BradavanInt starts with the source workstation. Route matching below relies
                        // on index 0 being that workstation.
                        wayQuantity.BradavanInt.Add(dataRow[Names.Processing.FIELD_PCS_FROM_WS].ToInt32());
                        // The new way is passed together with the result list and is not added to
                        // the list here. Whether it reaches the result is left to LoadWaysByPe.
                        this.LoadWaysByPe(PDE_ID.ToInt32(), dataRow, wayQuantity, wayQuantityList, defineSrc);
                        // The non-short-circuit & evaluates both operands. Only when both hold
                        // does the call pass -1 and false instead of this entity's id and true.
                        if (ProductionEntity.DefineByStandardQuantity(num1) & checkNextPeProcessing)
                            this.LoadWaysByPeProcessingSrc(-1, dataRow, wayQuantityList, false);
                        else
                            this.LoadWaysByPeProcessingSrc(PDE_ID.ToInt32(), dataRow, wayQuantityList, true);
                    }
                    else
                    {
                        // Here wsIdSrc is zero or negative. The remaining quantity starts at the
                        // base quantity, and each linked source processing that belongs to this
                        // entity subtracts its own base quantity.
                        DataRow[] childRows1 = dataRow.GetChildRows(Names.Processing.FKPCS_PCS2PCS_TO_PCS_ID);
                        int num2 = dataRow[Names.Processing.FIELD_PCS_BSR_QTY].ToInt32();
                        bool hasQuantity = true;
                        if (childRows1 != null && childRows1.Length != 0)
                        {
                            int index1 = 0;
                            while (index1 < childRows1.Length)
                            {
                                Processing_Row processingRow = processProductionData.ProcessingTable.FindById(childRows1[index1][Names.ProcessingSrc.FIELD_PSR_PCS_ID_SRC].ToInt32());
                                if (processingRow != null && processingRow.PDE_ID.ToInt32() == PDE_ID.ToInt32()) num2 -= processingRow[Names.Processing.FIELD_PCS_BSR_QTY].ToInt32();
                                // Only an exact zero drops the processing. For example, 10 minus
                                // sources 4 and 6 leaves 0, so no way is built, while 10 minus 4
                                // leaves 6 and continues.
                                if (num2 == 0)
                                {
                                    hasQuantity = false;
                                    break;
                                }
                                ++index1;
                            }
                        }
                        if (hasQuantity)
                        {
                            // A local list keeps source expansion and LoadWaysByPeProcessingSrc
                            // limited to this processing's ways before they are merged into the
                            // result.
                            List<WayQuantity> wayQuantityList1 = new List<WayQuantity>();
                            WayQuantity wayQuantity1 = new WayQuantity(PDE_ID.ToInt32(), num2);
                            if (wayQuantity1.WsCutId == -1 && ProductionEntity.DefineByStandardQuantity(num1))
                                wayQuantity1.WsCutId = dataRow[Names.Processing.FIELD_PCS_FROM_WS].ToInt32();
                            wayQuantity1.BradavanInt.Add(dataRow[Names.Processing.FIELD_PCS_FROM_WS].ToInt32());
                            wayQuantityList1.Add(wayQuantity1);
                            if (defineSrc)
                            {
                                // With defineSrc, each source row of this processing yields one
                                // way. The first source rewrites wayQuantity1 itself, and later
                                // sources clone it and overwrite PcsIdSrc and Quantity. Three
                                // sources therefore give three entries, each quantity taken from
                                // that source's ProcessProdEntity row for this entity.
                                DataRow[] childRows2 = processProductionData.ProcessingSrcTable.SelectDataRows(string.Format(Names.ProcessingSrc.FILTER_BY_PROCESSING_SRC_ID_FOR_SRC_WS_ID_PSR_PCS_ID, (object)num1));
                                if (childRows2 != null && childRows2.Length != 0)
                                {
                                    for (int index = 0; index < childRows2.Length; ++index)
                                    {
                                        DataRow row = childRows2[index];
                                        DataRow dataRow1 = processProductionData.ProcessingProdEntityTable.FindDataRow(row[Names.ProcessingSrc.FIELD_PSR_PCS_ID_SRC].ToInt32(), PDE_ID.ToInt32());
                                        if (index == 0)
                                        {
                                            wayQuantity1.PcsIdSrc = row[Names.ProcessingSrc.FIELD_PSR_PCS_ID_SRC].ToInt32();
                                            wayQuantity1.Quantity = dataRow1[Names.ProcessProdEntity.FIELD_PDE_BSR_QTY].ToInt32();
                                        }
                                        else
                                        {
                                            // The clone is made after wayQuantity1 was updated for
                                            // the first source, so each copy starts from those
                                            // values before being overwritten.
                                            WayQuantity wayQuantity2 = (WayQuantity)wayQuantity1.Clone();
                                            wayQuantity2.PcsIdSrc = row[Names.ProcessingSrc.FIELD_PSR_PCS_ID_SRC].ToInt32();
                                            wayQuantity2.Quantity = dataRow1[Names.ProcessProdEntity.FIELD_PDE_BSR_QTY].ToInt32();
                                            wayQuantityList1.Add(wayQuantity2);
                                        }
                                    }
                                }
                            }
                            LoadWaysByPeProcessingSrc(PDE_ID.ToInt32(), dataRow, wayQuantityList1, true);
                            foreach (WayQuantity wayQuantity2 in wayQuantityList1)
                                wayQuantityList.Add(wayQuantity2);
                        }
                    }
                }
            }
            // In the second pass each collected way is matched against valid routes. Index 0 of
            // BradavanInt is read even when the list is empty.
            foreach (WayQuantity wayQuantity in wayQuantityList)
            {
                if (wayQuantity.BradavanInt.Count > 0)
                {
                    if (ValvoNia.Base.Param.NewProdMod)
                    {
                        // BradavanInt is joined into a comma list, for example [12, 15, 20]
                        // becomes "12,15,20", and passed to LoadWayWs before WayValidTable is
                        // queried. This happens only when NewProdMod is set.
                        int rt = wayQuantity.BradavanInt[0];
                        string wsIds = rt.ToString();
                        for (int index = 1; index < wayQuantity.BradavanInt.Count; ++index)
                        {
                            string str = wsIds;
                            int bradavan = wayQuantity.BradavanInt[index];
                            string toString = bradavan.ToString();
                            wsIds = str + "," + toString;
                        }
                        this.LoadWayWs(wsIds, true);
                    }
                }
                int maxCount = 0;
                // The query keeps WayValidTable rows whose comma-separated GW_PWS_ID_BRADAVAN
                // contains the starting workstation and whose GetNumWs count equals the
                // BradavanInt length. It groups them by GWW_WAY, counts each group and orders the
                // groups by way number, ascending.
                foreach (var way in WayValidTable.Where(wayValid => wayValid.GW_PWS_ID_BRADAVAN.Split(',').Select(wsId => wsId.Trim()).Contains(wayQuantity.BradavanInt[0].ToString()) && ProcessHelper.GetNumWs(wayValid.GW_PWS_ID_BRADAVAN) == wayQuantity.BradavanInt.Count).GroupBy(wayValid => (object)wayValid.GWW_WAY).Select(maxway => new { noway = maxway.Key, Count = maxway.Count() }).OrderBy(y => y.noway))
                {
                    // Strict greater-than with ascending order means a tie keeps the lower way
                    // number: way 1 with 3 rows beats way 2 with 3 rows. A group that fails
                    // validation leaves maxCount unchanged, so a later group with the same count
                    // can still win.
                    if (way.Count > maxCount)
                    {
                        // A way without PcsIdSrc is accepted as is. Otherwise the source
                        // processing's workstation must appear for this way number in
                        // wayValidTable, and a missing processing row leaves it rejected.
                        bool valid = wayQuantity.PcsIdSrc == null;
                        if (!valid)
                        {
                            Processing_Row processingRow = processProductionData.ProcessingTable.FindById(wayQuantity.PcsIdSrc.ToInt32());
                            if (processingRow != null)
                            {
                                DataRow[] rows = wayValidTable.SelectDataRows(string.Format(Names.WayValid.DATA_BY_GWW_WAY_GW_PWS_ID_SRC, way.noway, processingRow.WS_ID));
                                valid = rows != null && rows.Length != 0;
                            }
                        }
                        if (valid)
                        {
                            // If no group is accepted, Way keeps the value it had from
                            // construction or from the Load methods.
                            wayQuantity.Way = way.noway.ToInt32();
                            maxCount = way.Count;
                        }
                    }
                }
            }
            return wayQuantityList;
        }

        /// <summary>
        /// Returns a new table of this entity's processing rows. A positive wsIdSrc narrows the
        /// rows to processings on that source workstation; any other value keeps all rows for this
        /// entity.
        /// </summary>
        public DataTable GetDataTableOnWsIdSrc(int wsIdSrc)
        {
            string str = string.Empty;
            List<int> valuesOfWs = (List<int>)null;
            int index = 0;
            using (DataView dataView = new DataView(processProductionData.ProcessingTable.GetTable()))
            {
                if (wsIdSrc > 0)
                {
                    ValvoNia.Base.WorkstationType.WsType wsType = (ValvoNia.Base.WorkstationType.WsType)processProductionData.WsTable.FindPrimaryKey(new object[1]
                    {
                        (object) wsIdSrc
                    }).WS_TYP.ToInt32();
                    // Group and Station types expand to their workstation ids, and each one
                    // contributes the PCS id of its first matching row. Any other type puts
                    // wsIdSrc itself into the PCS id list.
                    switch (wsType)
                    {
                        case ValvoNia.Base.WorkstationType.WsType.Group:
                        case ValvoNia.Base.WorkstationType.WsType.Station:
                            valuesOfWs = processProductionData.WsTable.GetWorkstation(wsIdSrc);
                            while (index < valuesOfWs.Count)
                            {
                                // RowFilter is reassigned for every workstation, and only the
                                // first row of each filtered view, dataView[0], is examined.
                                dataView.RowFilter = Names.ProcessProdEntity.FIELD_PDE_PCS_PDE_ID + "=" + PDE_ID?.ToString() + " AND " + Names.Processing.FIELD_PCS_WS_ID + "=" + valuesOfWs[index].ToString();
                                if (dataView.Count > 0)
                                {
                                    DataRow[] dataRowArray = dataView[0].Row.GetChildRows(Names.ProcessProdEntity.FKEY_PROCESSINGAVAILABLE_PROCESSINGPRODENTITY_PDE_ID);
                                    if (dataRowArray != null && dataRowArray.Length != 0)
                                    {
                                        DataRow dataRow = dataRowArray[0];
                                        Processing_Row processingRow = processProductionData.ProcessingTable.FindById(dataRow[Names.ProcessingAvailable.FIELD_PAV_SRC_PCS_ID].ToInt32());
                                        // A processing is added if its first ProcessingAvailable
                                        // source lies on a workstation outside the expanded set,
                                        // or if it has no such child rows at all. Processings fed
                                        // from inside the set are left out, as are those whose
                                        // source processing is not found.
                                        if (processingRow != null && valuesOfWs.IndexOf(processingRow.WS_ID.ToInt32()) == -1)
                                        {
                                            if (str != string.Empty)
                                                str += ",";
                                            string str1 = str;
                                            int num = dataView[0][Names.ProcessProdEntity.FIELD_PDE_PCS_PCS_ID].ToInt32();
                                            string toString = num.ToString();
                                            str = str1 + toString;
                                        }
                                    }
                                    else
                                    {
                                        if (str != string.Empty)
                                            str += ",";
                                        string str2 = str;
                                        int num = dataView[0][Names.ProcessProdEntity.FIELD_PDE_PCS_PCS_ID].ToInt32();
                                        string toString = num.ToString();
                                        str = str2 + toString;
                                    }
                                }
                                ++index;
                            }
                            break;
                        default:
                            str = wsIdSrc.ToString();
                            break;
                    }
                    // An empty id list falls back to Names.Processing.FILTER_PCS_ID_IN_0 instead
                    // of building an empty "in ()" clause.
                    dataView.RowFilter = str != string.Empty ? string.Format(Names.ProcessProdEntity.FIELD_PDE_PCS_PDE_ID + "=" + PDE_ID?.ToString() + " and " + Names.ProcessProdEntity.FIELD_PDE_PCS_PCS_ID + " in ({0})", (object)str) : Names.Processing.FILTER_PCS_ID_IN_0;
                    // When the PCS id filter matches nothing, the ids are reused to look up
                    // ProcessProdEntity rows. Their distinct PI ids then become the PCS id filter,
                    // so rows with PI 8, 8 and 9 give "8,9".
                    if (dataView.Count == 0 && str != string.Empty)
                    {
                        DataRow[] rows = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format(Names.ProcessProdEntity.DATA_BY_PDE_ID_PCS_ID_IN, (object)PDE_ID, (object)str));
                        if (rows != null && rows.Length != 0)
                        {
                            List<int> intList = new List<int>();
                            for (int index2 = 0; index2 < rows.Length; ++index2)
                            {
                                DataRow dataRow = rows[index2];
                                if (!intList.Contains(dataRow[Names.ProcessProdEntity.FIELD_PDE_PI_ID].ToInt32()))
                                    intList.Add(dataRow[Names.ProcessProdEntity.FIELD_PDE_PI_ID].ToInt32());
                            }
                            str = string.Empty;
                            for (int index3 = 0; index3 < intList.Count; ++index3)
                            {
                                if (str != string.Empty)
                                    str += ",";
                                string str3 = str;
                                int num = intList[index3];
                                string toString = num.ToString();
                                str = str3 + toString;
                            }
                            dataView.RowFilter = string.Format(Names.Processing.FILTER_BY_PCS_ID_IN, (object)str);
                        }
                    }
                }
                else
                    dataView.RowFilter = Names.ProcessProdEntity.FIELD_PDE_PCS_PDE_ID + "=" + PDE_ID?.ToString();
                // ToTable copies the filtered rows into a new DataTable, so callers receive data
                // that stays usable after the view is disposed by the using block.
                return dataView.ToTable();
            }
        }

        /// <summary>
        /// Maps each destination PCS id to the source PCS id in the first matching row, joins them,
        /// for example [3, 4] to "10,11", and returns the matching processing rows. Duplicate
        /// sources are not removed, and an empty or unmatched list uses the FILTER_PCS_ID_IN_0
        /// fallback.
        /// </summary>
        public DataTable GetDataTableOnProcessSrc(List<int> bradavanPcsDest)
        {
            string str = string.Empty;
            for (int index = 0; index < bradavanPcsDest.Count; ++index)
            {
                DataRow[] rows = processProductionData.ProcessingTable.SelectDataRows(string.Format(Names.ProcessingProcessing.DATA_BY_PCS_ID_DEST_PCS_ID_SRC, (object)bradavanPcsDest[index], PDE_ID));
                if (rows != null && rows.Length != 0)
                {
                    if (str != string.Empty)
                        str += ",";
                    string str1 = str;
                    int num = rows[0][Names.ProcessingProcessing.FIELD_PPR_PCS_SRC].ToInt32();
                    string toString = num.ToString();
                    str = str1 + toString;
                }
            }
            using (DataView dataView = new DataView(processProductionData.ProcessingTable.GetTable()))
            {
                if (str != string.Empty)
                    dataView.RowFilter = string.Format(Names.Processing.FILTER_BY_PCS_ID_IN, (object)str);
                else
                    dataView.RowFilter = Names.Processing.FILTER_PCS_ID_IN_0;
                return dataView.ToTable();
            }
        }

        public bool HaveProcessingEnableOnWs(int wsID, bool checkQuantity = false)
        {
            // The third format argument is chosen by checkQuantity through StringExtensions.If. It
            // narrows which processings on wsID and this entity are returned.
            DataRow[] rows = processProductionData.ProcessingTable.SelectDataRows(string.Format(Names.Processing.DATA_BY_WS_ID_BRADAVAN_PPR_ID_PPR_PDE_SRC_IN, PDE_ID, (object)wsID, (object)ValvoNia.Base.Extensions.StringExtensions.If(",+*-/", checkQuantity)));
            bool flag = false;
            for (int index = 0; index < rows.Length; ++index)
            {
                DataRow dataRow = rows[index];
                Processing_Tooling_Table processingToolingTable = processProductionData.ProcessingToolingTable;
                string filterPptPcsId = Names.ProcessingTooling.FILTER_PPR_ID_PPT_PCS_PDT_IN_0;
                object obj = dataRow[Names.Processing.FIELD_PCS_ID];
                // A null PCS id becomes a null string, and string concatenation treats it as
                // empty, so the filter is then just prefix plus suffix.
                string toString = obj != null ? obj.ToString() : (string)null;
                string pdtIdInWs102And104_0 = Names.ProcessingTooling.FILTER_PPT_PDT_ID_PDT_PPE_IN_10002;
                // The tooling filter is built by concatenating a prefix constant, the PCS id and a
                // suffix constant. The loop stops at the first processing with any matching
                // tooling row and returns true, and false is returned when none match or no rows
                // were selected.
                if (processingToolingTable.SelectDataRows(filterPptPcsId + toString + pdtIdInWs102And104_0).Length != 0)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

    }

}
