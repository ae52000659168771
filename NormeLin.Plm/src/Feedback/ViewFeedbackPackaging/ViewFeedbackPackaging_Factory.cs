/*
 * Loads the feedback packaging rows for one CPY_ID, WS_ID and EMP_ID from wFeedbackPackaging and
 * attaches a table of bar parts from SX_SL_BP_LEN whose FDTL_QTY_AVAI column is edited in memory.
 * That available quantity is first used up by the packaged quantities from
 * ViewFeedbackPackagedPartQuantities, then by one unit for each matching part row.
 * FixRowOrderingGrouping then removes the used part rows, any part not under the preceding bar's
 * FBK_GUID, rows that come before any bar, and bars left without parts. SortByGroup can then drop
 * every bar and sort the rest. The static dataAdapter is shared by all query methods and holds the
 * adapter from the latest call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.Feedback.ViewFeedbackPackaging
{

    public static class ViewFeedbackPackaging_Factory
    {

        /// <summary>
        /// Overwritten by every query method in this class, so it holds only the adapter of the
        /// most recent query, whichever method ran it.
        /// </summary>
        static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns the unfiltered select ending in a newline, so a caller can append a WHERE clause
        /// on its own line.
        /// </summary>
        public static string GetQueryFeedbackRaw()
        {
            return @"" +
                @"SELECT * FROM ViewFeedbackPackaging " + Environment.NewLine;
        }

        /// <summary>
        /// Base query used by GetFeedbackPackaging, which appends the CPY_ID, WS_ID and EMP_ID
        /// conditions.
        /// </summary>
        public static string GetQueryFeedbackCsl()
        {
            return @"" +
                @"SELECT * FROM wFeedbackPackaging " + Environment.NewLine;
        }

        /// <summary>
        /// For the specified cpyGuid ( = inventory outward) this function returns the associated feedback packaging records
        /// </summary>
        /// <param name="cpyId">Id of the inventory outward package</param>
        /// 
        /// <param name="wsId">Id of the workshop merchant that owns the specified workshop package</param>
        /// <param name="empId"></param>
        /// <param name="cnctObj"></param>
        /// <param name="groupByProject"></param>
        /// <returns></returns>
        public static ViewFeedbackPackaging_Table GetFeedbackPackaging(int cpyId, int wsId, int empId, ConnectionMsSql cnctObj = null, bool groupByProject = false)
        {
            try
            {
                // Without an explicit connection the main PLM connection is used; the later helper
                // queries always use ConnexionManager.PlmMain whatever is passed here.
                if (cnctObj == null)
                    cnctObj = ConnexionManager.PlmMain;

                SP_DataTable mainTbl = null;
                // Starting from null is harmless because C# string concatenation treats a null
                // operand as empty.
                string qry = null;

                qry += ViewFeedbackPackaging_Factory.GetQueryFeedbackCsl() + Environment.NewLine;
                qry += "WHERE wFeedbackPackaging.CPY_ID = @CpyId AND wFeedbackPackaging.WS_ID = @wsId AND wFeedbackPackaging.EMP_ID = @EmpId" + Environment.NewLine;
                qry += Environment.NewLine;

                DbCommand dbCmd = cnctObj.GetCommand(qry);
                cnctObj.AddIntParameter(dbCmd, "@wsId", wsId);
                cnctObj.AddIntParameter(dbCmd, "@CpyId", cpyId);
                cnctObj.AddIntParameter(dbCmd, "@EmpId", empId);

                dataAdapter = cnctObj.GetSPTableEtDataAdapter(dbCmd, ref mainTbl, true, false);
                ViewFeedbackPackaging_Table wfbkTbl = new ViewFeedbackPackaging_Table(mainTbl);

                // FabdetInfoTable is null when the rows hold no bar ids (GetBarPartsInfos returns
                // null for an empty list) or when that query fails, and the blocks below then skip
                // their quantity work.
                wfbkTbl.FabdetInfoTable = GetBarPartsInfos(wfbkTbl.GetBarIds().ToList());

                DataTable dt = GetPackagedPartQuantitiesByComIds(wfbkTbl.GetComIds());

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataTable fdtl = wfbkTbl.FabdetInfoTable;

                    if (fdtl != null && fdtl.Rows.Count > 0)
                    {
                        DataRow[] selectDr;
                        int fqy;

                        // Each packaged-quantity row uses up its FQY_PCE_CPY_DTL from the matching
                        // bar-part rows that still have stock, one row at a time. For example, 7
                        // packaged against rows with 5 and 4 available sets the first row to 0,
                        // leaves 2, and sets the second row to 2.
                        foreach (DataRow dr in dt.Rows)
                        {
                            fqy = dr["FQY_PCE_CPY_DTL"].ToInt32();
                            while (fqy > 0)
                            {
                                // No FBK_GUID is given and isNull is false, so a zero drawing or
                                // assembly id adds no condition and matches any value in that
                                // column.
                                string bparfilter = GetFeebackPartFilter(null, dr["FDTL_DWG_ID"].ToInt32(),
                                    dr["FDTL_ASS_ID"].ToInt32(), dr["FDTL_PCE_ID"].ToInt32(), false);
                                bparfilter += " AND FDTL_QTY_AVAI > 0"; // Select Fabdetail row with quantity available

                                selectDr = wfbkTbl.FabdetInfoTable.Select(bparfilter);
                                // When no matching row has stock left, the rest of this packaged
                                // quantity is dropped and the next packaged row is handled.
                                if (selectDr.Length == 0)
                                    break;


                                var availQty = selectDr[0]["FDTL_QTY_AVAI"].ToInt32();

                                if (fqy >= availQty)
                                {
                                    fqy -= availQty;
                                    selectDr[0]["FDTL_QTY_AVAI"] = 0;
                                }
                                else
                                {
                                    selectDr[0]["FDTL_QTY_AVAI"] = availQty - fqy;
                                    fqy = 0;
                                }
                            }
                        }
                    }
                }

                // Fix row ordering/grouping
                if (FixRowOrderingGrouping(wfbkTbl, wfbkTbl.FabdetInfoTable))
                {
                    if (dt != null && dt.Rows.Count > 0)
                        FixRowOrderingGrouping(wfbkTbl);
                }

                if (groupByProject)
                    SortByGroup(wfbkTbl);

                return wfbkTbl;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Removes every bar row, sorts the rest by FBK_GUID, COM_NAM and PCE_TYP_ID, and then sets
        /// Regrouped on each row that repeats the COM_NAM and PRF_NAM of the row before it. It
        /// never clears Regrouped, and it returns false only for a null or empty table.
        /// </summary>
        static bool SortByGroup(ViewFeedbackPackaging_Table fbkPkgTbl)
        {
            if ((fbkPkgTbl != null) && (fbkPkgTbl.Count > 0))
            {
                // The bar rows are copied to a list first so that removing them does not change
                // the collection while it is being enumerated.
                var barRows = fbkPkgTbl.Where(wfpkgRow => wfpkgRow.IsBar()).ToList();
                if ((barRows != null) && (barRows.Count > 0))
                {
                    foreach (var barRow in barRows)
                    {
                        fbkPkgTbl.Remove(barRow);
                    }
                    fbkPkgTbl.AcceptChanges();
                }

                // Sort the rows by FBK_GUID, COM_NAM and PCE_TYP_ID
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(ViewFeedbackPackaging_Row));

                ListSortDescription[] sortColumns =
                            {
                                new ListSortDescription(properties["FBK_GUID"], ListSortDirection.Ascending),
                                new ListSortDescription(properties["COM_NAM"], ListSortDirection.Ascending),
                                new ListSortDescription(properties["PCE_TYP_ID"], ListSortDirection.Ascending)
                            };

                string comNam = null, prfNam = null;
                fbkPkgTbl.ApplySort(new ListSortDescriptionCollection(sortColumns));

                // The first row of each run of equal COM_NAM and PRF_NAM only records the pair.
                // For rows A/P1, A/P1 and A/P2, only the second is marked Regrouped, and the third
                // starts a new run.
                foreach (var wfbkRow in fbkPkgTbl)
                {
                    if ((comNam != wfbkRow.COM_NAM.ToString()) || (prfNam != wfbkRow.PRF_NAM.ToString()))
                    {
                        comNam = wfbkRow.COM_NAM.ToString();
                        prfNam = wfbkRow.PRF_NAM.ToString();
                        continue;
                    }

                    if (wfbkRow.Regrouped == false)
                        wfbkRow.Regrouped = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the rows in their current order and tracks the last bar (mainRow) and its
        /// FBK_GUID, collecting the rows to delete. The rows are removed only after the walk, so
        /// the index-based loop never skips a row. It returns true only when at least one row was
        /// removed.
        /// </summary>
        static bool FixRowOrderingGrouping(ViewFeedbackPackaging_Table fbkPkgTbl, DataTable fabPkgTbl = null)
        {
            if ((fbkPkgTbl != null) && (fbkPkgTbl.Count > 0))
            {
                var removeableNestsRows = new List<ViewFeedbackPackaging_Row>();
                string feedbackDocumentId = null;
                ViewFeedbackPackaging_Row prevRow = null;
                ViewFeedbackPackaging_Row mainRow = null;

                var i = 0;
                while (i < fbkPkgTbl.Count)
                {
                    var iRow = fbkPkgTbl[i];
                    if (iRow.IsBar())
                    {
                        mainRow = iRow;
                        feedbackDocumentId = iRow.FBK_GUID.ToStringValue();

                        if (prevRow != null)
                        {
                            // A bar followed directly by another bar has no parts of its own, so
                            // the earlier bar is dropped.
                            if (prevRow.IsBar())
                            {
                                removeableNestsRows.Add(prevRow);
                            }
                        }
                    }
                    else if (iRow.IsPart())
                    {
                        // A part whose FBK_GUID differs from the current bar's is removed. This
                        // includes parts seen before any bar, when feedbackDocumentId is still
                        // null.
                        if (iRow.FBK_GUID.ToStringValue() != feedbackDocumentId)
                        {
                            removeableNestsRows.Add(iRow);
                        }
                        else
                        {
                            // Records the part's COM_ID on its bar, so the bar collects the set of
                            // projects of its parts.
                            if (mainRow != null)
                            {
                                if (mainRow.IsProject(iRow.COM_ID.ToInt32()) == false)
                                    mainRow.AddProjectId(iRow.COM_ID.ToInt32());
                            }

                            // Each part row takes one unit from the first bar-part row with the
                            // same FBK_GUID, drawing, assembly and piece that still has stock, and
                            // is removed when it gets one. With 2 available and three identical
                            // parts, the first two are removed (2 to 1 to 0) and the third stays.
                            if (fabPkgTbl != null && fabPkgTbl.Rows.Count > 0)
                            {
                                string bparfilter = GetFeebackPartFilter(iRow.FBK_GUID.ToString(),
                                    iRow.DWG_ID.ToInt32(), iRow.ASS_ID.ToInt32(), iRow.PCE_ID.ToInt32(), false);

                                bparfilter += " AND FDTL_QTY_AVAI > 0"; // Select Fabdetail row with quantity available
                                var selectDr = fabPkgTbl.Select(bparfilter);
                                if (selectDr.Length > 0)
                                {
                                    var availQty = selectDr[0]["FDTL_QTY_AVAI"].ToInt32();
                                    selectDr[0]["FDTL_QTY_AVAI"] = availQty - 1;
                                    removeableNestsRows.Add(iRow);
                                }
                            }
                        }
                    }
                    else if (feedbackDocumentId == null)
                    {
                        removeableNestsRows.Add(iRow);
                    }

                    prevRow = iRow;
                    i++;
                }

                // A bar in the last position has no parts after it, so it is removed as well.
                if (prevRow != null)
                {
                    if (prevRow.IsBar())
                        removeableNestsRows.Add(prevRow);
                }

                if (removeableNestsRows != null && removeableNestsRows.Count > 0)
                {
                    foreach (var rmrow in removeableNestsRows)
                        fbkPkgTbl.Remove(rmrow);
                    fbkPkgTbl.AcceptChanges();
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds a DataTable.Select expression for one part. For example, (12, 0, 5) gives
        /// "FDTL_DWG_ID = 12 AND (FDTL_ASS_ID = 0 or FDTL_ASS_ID is NULL) AND FDTL_PCE_ID = 5", and
        /// with isNull false the middle condition is left out. A pceId of 0 or less never adds a
        /// condition, and null is returned when no condition applies.
        /// </summary>
        public static string GetPartFilter(int dwgId, int assId, int pceId, bool isNull = true)
        {
            var filters = new List<string>();

            if (dwgId > 0)
                filters.Add(string.Format("FDTL_DWG_ID = {0}", dwgId));
            else if (isNull)
                filters.Add("(FDTL_DWG_ID = 0 or FDTL_DWG_ID is NULL)");

            if (assId > 0)
                filters.Add(string.Format("FDTL_ASS_ID = {0}", assId));
            else if (isNull)
                filters.Add("(FDTL_ASS_ID = 0 or FDTL_ASS_ID is NULL)");

            if (pceId > 0)
                filters.Add(string.Format("FDTL_PCE_ID = {0}", pceId));

            if (filters.Count > 0)
                return string.Join(" AND ", filters);

            return null;
        }

        /// <summary>
        /// Puts an FDTL_FBK_GUID equality ahead of the part conditions. Single quotes are doubled
        /// so the GUID stays one quoted literal in the Select expression. It returns null when
        /// there is neither a GUID nor a part condition.
        /// </summary>
        public static string GetFeebackPartFilter(string fbkGuid, int dwgId, int assId, int pceId, bool isNull = true)
        {
            var filters = new List<string>();

            if (string.IsNullOrWhiteSpace(fbkGuid) == false)
                filters.Add("FDTL_FBK_GUID = '" + fbkGuid.Replace("'", "''") + "'");

            var partFilter = GetPartFilter(dwgId, assId, pceId, isNull);
            if (string.IsNullOrWhiteSpace(partFilter) == false)
                filters.Add(partFilter);

            if (filters.Count > 0)
                return string.Join(" AND ", filters);

            return null;
        }

        /// <summary>
        /// Get the sum of packaged parts quantity of all feedback packages from the specified sales merchant or inventory outward packaging
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static DataTable GetPackagedPartQuantitiesByCpyId(int cpyId)
        {
            SP_DataTable mainTbl = null;

            try
            {
                string qry = @"" +
                    @"SELECT * FROM ViewFeedbackPackagedPartQuantities " + Environment.NewLine;
                qry += "WHERE CPY_ID = @CpyId" + Environment.NewLine;
                qry += Environment.NewLine;

                DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(qry);
                ConnexionManager.PlmMain.AddIntParameter(dbCmd, "@CpyId", cpyId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref mainTbl);

                // Only when rows come back is FQY_PCE_CPY made writable and a key set on drawing,
                // assembly, piece and CPY_ID, so rows can be found and their quantities changed.
                if (mainTbl != null && mainTbl.Rows.Count > 0)
                {
                    mainTbl.Columns["FQY_PCE_CPY"].ReadOnly = false;
                    mainTbl.PrimaryKey = new DataColumn[] { mainTbl.Columns["FDTL_DWG_ID"],
                        mainTbl.Columns["FDTL_ASS_ID"], mainTbl.Columns["FDTL_PCE_ID"], mainTbl.Columns["CPY_ID"] };
                }
                return mainTbl;
            }
            catch
            {
                // Any failure gives null instead of an exception, so callers must check for null
                // as well as for an empty table.
                return null;
            }
        }

        public static DataTable GetPackagedPartQuantitiesByComIds(HashSet<int> comIds)
        {
            // Unlike GetPackagedPartQuantitiesByCpyId this has no try/catch, so a failed query
            // reaches the caller, and for GetFeedbackPackaging that is its catch block.
            SP_DataTable mainTbl = null;

            string qry = @"" +
                @"SELECT * FROM ViewFeedbackPackagedPartQuantities " + Environment.NewLine;
            qry += "WHERE FDTL_COM_ID IN (@ComIds)" + Environment.NewLine;
            qry += Environment.NewLine;

            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(qry);
            ConnexionManager.PlmMain.AddIntListParameter(dbCmd, "@ComIds", comIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref mainTbl);

            if (mainTbl != null && mainTbl.Rows.Count > 0)
            {
                mainTbl.Columns["FQY_PCE_CPY"].ReadOnly = false;
                mainTbl.PrimaryKey = new DataColumn[] { mainTbl.Columns["FDTL_DWG_ID"],
                    mainTbl.Columns["FDTL_ASS_ID"], mainTbl.Columns["FDTL_PCE_ID"], mainTbl.Columns["CPY_ID"] };
            }
            return mainTbl;
        }

        public static DataTable GetBarPartsInfos(System.Collections.Generic.List<int> bradavanBarIds)
        {
            // Returns null for a null or empty id list without running a query, and
            // GetFeedbackPackaging treats that as having no bar-part table.
            if (bradavanBarIds == null || bradavanBarIds.Count == 0)
                return null;

            SP_DataTable mainTbl = null;

            try
            {
                // Part_Idx joins drawing, assembly and piece ids with underscores. Ordering by it
                // and then by FDTL_LEN keeps the rows of each part together, with the shortest
                // length first.
                string qry = "SELECT SX_SL_BP_LEN.*, CONCAT(FDTL_DWG_ID, '_', FDTL_ASS_ID, '_', FDTL_PCE_ID) as Part_Idx FROM SX_SL_BP_LEN " + Environment.NewLine;
                qry += "WHERE FDTL_DWG_ID in (SELECT DISTINCT FDTL_DWG_ID FROM DORREVIK_List_With_Dwg_ParId) " + Environment.NewLine;

                // The list starts with 0 and each id is appended with a leading comma, so the IN
                // list is never empty. For example, ids 7 and 9 give "IN (0,7,9" before the
                // closing parenthesis.
                qry += "AND FDTL_ID IN (0";
                for (var i = 0; i < bradavanBarIds.Count; i++)
                {
                    var _iBarId = bradavanBarIds[i];
                    qry += string.Format(",{0}", _iBarId);
                    if (i < bradavanBarIds.Count - 1)
                        qry += "";
                    qry += Environment.NewLine;
                }
                qry += Environment.NewLine;

                qry += ")" + Environment.NewLine;

                qry += "ORDER BY Part_Idx, FDTL_LEN " + Environment.NewLine;

                DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(qry);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref mainTbl, false, false);

                if (mainTbl != null && mainTbl.Rows.Count > 0)
                {
                    // FDTL_QTY_AVAI is made writable because GetFeedbackPackaging and
                    // FixRowOrderingGrouping decrease it on the returned rows.
                    mainTbl.Columns["FDTL_QTY_AVAI"].ReadOnly = false;
                }
                return mainTbl;
            }
            catch
            {
                // Any failure here gives null, which callers handle the same way as having no bar
                // parts.
                return null;
            }
        }

    }

}
