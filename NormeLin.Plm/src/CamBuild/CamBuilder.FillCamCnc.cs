/*
 * Builds the CNC operation lists of a CAM object from routing rows in a CncDataSet. For each stock
 * id, GetWayQuantities turns PartWs rows into complete routes by recursing through AddWays.
 * BuildWayCnc then turns each accepted route into an ordered CamCncCollec of workshop and tooling
 * entries. FillCamCnc merges collections that match entry by entry, summing their quantities, and
 * can put a given operation at the head of each collection. BuildBarCnc builds a similar list from
 * the dtcncBar table, with fixed quantities of 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using ValvoNia.Cad.Cam;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.CamBuild
{
    public partial class CamBuilder
    {
        /// <summary>
        /// Replaces cam.Cnc with one collection per accepted route of every stock id, then merges
        /// duplicates and applies the optional operation table, of which only the first row's
        /// dqf_operation is read.
        /// </summary>
        private void FillCamCnc(CCam cam, CncDataSet dataSet, int[] stockIds, DataTable operation)
        {
            int index;
            int stockId;
            DataTable partWs;
            List<WayQuantity> ways;
            int wayIndex;
            CamCncCollec cncCollec;
            bool same;
            // Cleared first, so earlier contents never take part in the merge below.
            cam.Cnc.Clear();
            for(index=0; index<stockIds.Length; index++)
            {
                stockId=stockIds[index];
                // Runs before PartWs is read, once on each pass for each stock id.
                SetWorkstationCount(dataSet,stockId);
                partWs = dataSet.PartWs;
                ways=GetWayQuantities(stockId,partWs);
                for (wayIndex = 0; wayIndex < ways.Count; wayIndex++)
                {

                    // Routes rejected by CncWayQuantityOK produce no collection.
                    if (!CncWayQuantityOK(ways[wayIndex]))
                    {
                        continue;
                    };
                    cncCollec = BuildWayCnc(dataSet, ways[wayIndex], ways[wayIndex].Quantity);
                    // Null or empty collections, and those CncValid rejects, are dropped, so every
                    // kept collection has at least one entry.
                    if (cncCollec != null && cncCollec.Count > 0)
                    {
                        if (CncValid(cncCollec))
                        {
                            cam.Cnc.Add(cncCollec);
                        };
                    };
                };
                
            };
            if (cam.Cnc.Count > 0)
            {
                for (int z=0;z< cam.Cnc.Count;z++)
                {
                    // r runs downward from the end so RemoveAt(r) never shifts an index still to
                    // be visited; each later collection is compared with z once.
                    for(int r=cam.Cnc.Count-1;r>=z+1; r--)
                    {
                        // Two collections match only with equal counts and, at each position,
                        // equal cnc, usi, Mef and uni; order matters, so the same entries in
                        // another order stay separate.
                        if (cam.Cnc[z].Count==cam.Cnc[r].Count)
                        {
                            same = true;
                            for (int y = 0; y < cam.Cnc[z].Count; y++)
                            {
                                if((cam.Cnc[z][y].cnc!=cam.Cnc[r][y].cnc)||(cam.Cnc[z][y].usi !=cam.Cnc[r][y].usi)||(cam.Cnc[z][y].Mef !=cam.Cnc[r][y].Mef)||(cam.Cnc[z][y].uni !=cam.Cnc[r][y].uni))
                                {
                                    same = false;break;
                                };
                            };
                            if (same)
                            {
                                // Example: if z holds entries with qte 5 and 2 and a matching r
                                // holds 3 and 4, z ends with 8 and 6, Qty is summed the same way,
                                // and r is removed.
                                for(int n=0;n< cam.Cnc[z].Count;n++)
                                {
                                    cam.Cnc[z][n].qte = cam.Cnc[z][n].qte + cam.Cnc[r][n].qte;
                                    cam.Cnc[z][n].Qty = cam.Cnc[z][n].Qty + cam.Cnc[r][n].Qty;
                                };
                                cam.Cnc.RemoveAt(r);
                            };
                        };
                    };
                    // Runs after z has absorbed its duplicates, so the inserted entry never takes
                    // part in the comparison; a collection already naming the operation at any
                    // position is left as it is.
                    if (operation != null && operation.Rows.Count > 0)
                    {
                        same = false;
                        for (int t = 0; t < cam.Cnc[z].Count; t++)
                        {
                            if (cam.Cnc[z][t].cnc == operation.Rows[0]["dqf_operation"].ToString().Trim())
                            { same = true; break; };
                        };
                        if (!same)
                        {
                            // The added entry sets only cnc and usi "-"; its other members keep
                            // their defaults.
                            cam.Cnc[z].Insert(0, new ValvoNia.Cad.Cam.Blocs.CamCnc { cnc = operation.Rows[0]["dqf_operation"].ToString().Trim(), usi = "-" });
                        };
                    };
                };
            };
        }

        /// <summary>
        /// Walks BradavanInt from its end back toward index 0 and prepends each operation, so the result
        /// reads in route order. The walk stops once the workshop equal to way.Index has been
        /// handled.
        /// </summary>
        private CamCncCollec BuildWayCnc(CncDataSet dataSet, WayQuantity way, int quantity)
        {
            DataRow[] wsRows;
            DataRow[] toolingRows;
            DataRow[] rows;
            DataRow toolingRow;
            CamCnc camCnc;
            CamCncCollec result = new CamCncCollec();
            // Each id is looked up as wshp_wshop_id together with way.Id as part_wsprice_id;
            // wsRows[0] is read for every id visited, so a matching PartWs row must exist for
            // each.
            for (int index = way.BradavanInt.Count - 1; index >= 0; index--)
            {
                wsRows = dataSet.PartWs.Select("part_wsprice_id=" + way.Id.ToString() + " and wshp_wshop_id=" + way.BradavanInt[index].ToString());
                toolingRows = dataSet.PartWsTooling.Select("part_wsprice_id=" + way.Id.ToString() + " and wshp_wshop_id=" + way.BradavanInt[index].ToString());
                if (toolingRows != null)
                {
                    if (toolingRows.Length > 0)
                    {
                        rows = toolingRows;
                        // Each tooling row gives one entry that takes Mef, cnc and WsId from the
                        // workshop row; example: pwt_qte 3 with quantity 4 gives qte 12. Inserting
                        // at 0 also reverses the tooling rows of one workshop.
                        for (int h = 0; h < rows.Length; h++)
                        {
                            toolingRow = rows[h];
                            camCnc = new CamCnc();
                            camCnc.Encoder = encoder;
                            camCnc.Mef = ToTrimmedText(wsRows[0]["est_code"]);
                            camCnc.cnc = ToTrimmedText(wsRows[0]["dqf_operation"]);
                            camCnc.WsId = wsRows[0]["wshp_wshop_id"].ToInt32();
                            camCnc.usi = ToTrimmedText(toolingRow["dqf_libelle"]);
                            camCnc.uni = 0;
                            camCnc.qte = toolingRow["pwt_qte"].ToInt32() * quantity;
                            result.Insert(0, camCnc);
                            camCnc.Qty = quantity;
                        };
                        if (way.BradavanInt[index] == way.Index)
                        {
                            break;
                        };
                        // A workshop with tooling rows skips the branch below, so it never gets a
                        // manual-labor or default entry.
                        continue;
                    };
                };
                // Without tooling, an entry is made only when pwt_ismt is null or Wsh_WshpMt is 1;
                // otherwise the workshop adds nothing. usi is MtDefaultCategory when pwt_ismt has
                // a value, else ManualLaborCategory, and qte stays 0.
                if ((wsRows[0]["pwt_ismt"] == System.DBNull.Value) || (wsRows[0]["Wsh_WshpMt"].ToInt32() == 1))
                {
                    camCnc = new CamCnc();
                    camCnc.cnc = ToTrimmedText(wsRows[0]["dqf_operation"]);
                    camCnc.Encoder = encoder;
                    if (wsRows[0]["pwt_ismt"] != System.DBNull.Value)
                    {
                        camCnc.usi = ToTrimmedText(dataSet.MtDefaultCategory);
                    } else
                    {
                        camCnc.usi =ToTrimmedText(dataSet.ManualLaborCategory);
                    };
                    
                    camCnc.qte = 0;
                    camCnc.uni = 0;
                    camCnc.WsId = wsRows[0]["wshp_wshop_id"].ToInt32();
                    camCnc.Qty = quantity;
                    camCnc.Mef = ToTrimmedText(wsRows[0]["est_code"]);
                    result.Insert(0, camCnc);
                };
                // Ids before way.Index in BradavanInt are not visited once it is reached; if
                // way.Index is absent the walk covers every id.
                if (way.BradavanInt[index] == way.Index)
                {
                    break;
                };
            };
            return result;
        }
        /// <summary>
        /// Like BuildWayCnc but read from dtcncBar, with no stop at way.Index, so every id in
        /// BradavanInt is visited and one id can yield several entries; inserting at 0 puts
        /// BradavanInt[0] first in the result.
        /// </summary>
        private CamCncCollec BuildBarCnc(WayQuantity way,bool withQuantity=false)
        {
            DataRow[] rows;
            DataRow row;
            CamCnc camCnc;
            CamCncCollec result = new CamCncCollec();
            
            for (int index = way.BradavanInt.Count - 1; index >= 0; index--)
            {
                rows = dtcncBar.Select("part_wsprice_id=" + way.Id.ToString() + " and wshp_wshop_id=" + way.BradavanInt[index].ToString());
                for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
                {
                    row = rows[rowIndex];
                    // Rows with no dqf_libelle and pwt_ismt other than 1 are skipped; for kept
                    // rows without dqf_libelle, usi falls back to the text "mt".
                    if (row["dqf_libelle"] != System.DBNull.Value || row["pwt_ismt"].ToInt32() == 1)
                    {
                        camCnc = new CamCnc();
                        camCnc.Encoder = encoder;
                        camCnc.cnc = ToTrimmedText(row["dqf_operation"]);
                        if (row["dqf_libelle"] != System.DBNull.Value)
                        {
                            camCnc.usi = ToTrimmedText(row["dqf_libelle"]);
                        }
                        else
                        {
                            camCnc.usi = ToTrimmedText("mt");
                        };
                        camCnc.uni = 0;
                        camCnc.WsId = row["wshp_wshop_id"].ToInt32();
                        // withQuantity sets both qte and Qty to 1, otherwise both are 0; the
                        // route's quantity is not used here.
                        if (withQuantity)
                        {
                            camCnc.qte = 1;
                        }
                        else
                        {
                            camCnc.qte = 0;
                        };
                        camCnc.Qty = withQuantity ? 1 : 0; 
                        camCnc.Mef = ToTrimmedText(row["est_code"]);
                        result.Insert(0, camCnc);
                    };
                };
            };
            return result;
        }
        /// <summary>
        /// Starts one route per distinct part_wsprice_id among the stock's rows whose pwt_ismt and
        /// wshp_wshmt are 0, and lets AddWays expand it into its complete branches.
        /// </summary>
        private List<WayQuantity> GetWayQuantities(int stockId, DataTable partWs)
        {
            int lastPriceId;
            DataRow[] rows;
            int index;
            DataRow row;
            WayQuantity way;
            List<WayQuantity> result = new List<WayQuantity>();
            
            // Sorting by part_wsprice_id keeps equal ids together, which the lastPriceId check
            // relies on to skip repeats.
            rows = partWs.Select("stkp_stock_id=" + stockId.ToString()+ " and pwt_ismt=0 and wshp_wshmt=0", "part_wsprice_id");

            lastPriceId = -1;
            if (rows != null)
            {
                if (rows.Length > 0)
                {
                    for (index = 0; index < rows.Length; index++)
                    {
                        row = rows[index];
                        if (row["part_wsprice_id"].ToInt32() != lastPriceId)
                        {
                            lastPriceId = row["part_wsprice_id"].ToInt32();
                            way = new WayQuantity();
                            // Id holds the stock id, which BuildWayCnc matches against
                            // part_wsprice_id; the price id stays the last element of BradavanInt
                            // because AddWays only prepends.
                            way.Id = stockId;
                            way.BradavanInt.Add(row["part_wsprice_id"].ToInt32());
                            // The first row of each price id sets the starting quantity from
                            // pwt_nninst.
                            way.Quantity = row["pwt_nninst"].ToInt32();
                            // AddWays searches the whole partWs for linked rows, not only the
                            // filtered rows above.
                            AddWays(row["part_wsprice_id"].ToInt32(), stockId, partWs, way, result);
                        };
                    };
                };
            };
            return result;
        }
        /// <summary>
        /// Depth-first walk over linked rows. Each distinct next workshop clones the route, keeps
        /// the smaller of the carried quantity and that row's pwt_qte, and prepends the workshop
        /// id, so BradavanInt ends up ordered from the last step back to the start. A route is added to
        /// the result only when no further linked rows exist, so only complete routes are returned.
        /// </summary>
        private void AddWays(int priceId, int stockId, DataTable partWs, WayQuantity way, List<WayQuantity> result)
        {
            int lastWorkshopId;
            WayQuantity nextWay;
            lastWorkshopId = -1;
            // Sorted by wshp_wshop_id so the lastWorkshopId check skips repeated workshops; each
            // workshop found becomes the priceId of the next level.
            DataRow[] rows = partWs.Select("part_ws_linkid=" + stockId.ToString() + " and part_wsprice_id=" + priceId.ToString(), "wshp_wshop_id");
            if (rows != null)
            {
                if (rows.Length > 0)
                {
                    for (int index = 0; index < rows.Length; index++)
                    {
                        DataRow row = rows[index];
                        if (row["wshp_wshop_id"].ToInt32() == lastWorkshopId)
                        {
                            continue;
                        };
                        lastWorkshopId = row["wshp_wshop_id"].ToInt32();
                        // Cloning keeps sibling branches from sharing one quantity and one BradavanInt;
                        // each branch must own its copy.
                        nextWay = (WayQuantity)way.Clone();
                        // Example: a carried 10 with pwt_qte 6 gives 6; a later step with pwt_qte
                        // 8 keeps 6.
                        if (row["pwt_qte"].ToInt32() < nextWay.Quantity)
                        {
                            nextWay.Quantity = row["pwt_qte"].ToInt32();
                        };
                        nextWay.BradavanInt.Insert(0, row["wshp_wshop_id"].ToInt32());
                        AddWays(row["wshp_wshop_id"].ToInt32(), stockId, partWs, nextWay, result);
                    };
                    return;
                };
            };
            // Reached at a leaf, including the starting route when it has no linked rows, in which
            // case BradavanInt holds only the price id.
            result.Add(way);
        }
    }
}
