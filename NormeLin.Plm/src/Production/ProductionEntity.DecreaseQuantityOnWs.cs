/*
 * Extends ProductionEntity with quantity bookkeeping over the processing tables held in
 * processProductionData and in WayValidTable. DecreaseQuantityOnWs takes a quantity off one
 * processing row and its source link, and reports the linked sources and the tooling per station.
 * CheckAndProcess spreads a quantity over the entity's active routes, calling Process and then
 * CheckWsIdSec for each route it uses. GetLastProcessingId collects the processing ids tied to an
 * entity. All of these read and change shared dataset rows, so their results depend on the order
 * in which callers run them.
 */
namespace NormeLin.Plm.Production
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using Extensions;
    using NormeLin.Base.Extensions;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Processes.Base;
    using LM = Lm.Language;

    public abstract partial class ProductionEntity : IDisposable
    {
        #region Methods

        /// <summary>
        /// Subtracts qty from a processing row and returns a map from station id to tooling
        /// template id, built from the row's tooling children; bradavanPcsIdDest receives the
        /// PCS_ID of every source child. When no processing row is given or found, both the map and
        /// the list come back empty.
        /// </summary>
        public Dictionary<int, int> DecreaseQuantityOnWs(
            Processing_Row processingRow,
            int wsId,
            int qty,
            Processing_Row processingSrc,
            out List<int> bradavanPcsIdDest)
        {
            var i = 0;
            Processing_Src_Row processingSrcSon = null;
            var dic = new Dictionary<int, int>();
            bradavanPcsIdDest = new List<int>();
            if (processingRow == null)
            {
                // With no row passed in, the first processing row matching this entity and wsId is
                // used; any further matches are ignored.
                var rows = this.processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {this.PDE_ID} AND WS_ID = {wsId}");
                if (rows != null && rows.Length > 0)
                {
                    processingRow =  rows[0].ToSpRow<Processing_Row>();
                }
            }
            if (processingRow != null)
            {
                // No lower bound is applied: for example, PCS_QTY 2 minus qty 5 leaves -3.
                processingRow.PCS_QTY = processingRow.PCS_QTY.ToInt32() - qty;
                if (processingSrc != null)
                {
                    // The ProcessingSrc key is the pair (destination PCS_ID, source PCS_ID), in
                    // that order.
                    var drSrc = ((DataTable)this.processProductionData.ProcessingSrcTable.GetTable()).Rows.Find(new[] { processingRow.PCS_ID, processingSrc.PCS_ID });
                    if (drSrc != null)
                    {
                        var processingSrcSrc = drSrc.ToSpRow<Processing_Src_Row>();
                        if (processingSrcSrc != null)
                        {
                            processingSrcSrc.PSS_QTY = processingSrcSrc.PSS_QTY.ToInt32() - qty;
                            // The link row is removed only when its quantity reaches exactly zero;
                            // any other result, negative included, keeps the row.
                            if (processingSrcSrc.PSS_QTY.ToInt32() == 0)
                            {
                                this.processProductionData.ProcessingSrcTable.Remove(processingSrcSrc);
                            }
                        }
                    }
                }
                // Sources are collected whether or not processingSrc was given, and after the link
                // row above may already have been removed.
                var drsSon = processingRow.DataRow.GetChildRows(Variables.DsNomenclature.DtProcessingSrc.Name);
                for (i = 0; i < drsSon.Length; i++)
                {
                    processingSrcSon = drsSon[i].ToSpRow() as Processing_Src_Row;
                    if (processingSrcSon != null)
                    {
                        bradavanPcsIdDest.Add(processingSrcSon.PCS_ID.ToInt32());
                    }
                }
                drsSon = processingRow.DataRow.GetChildRows(Variables.DsNomenclature.DtPcsTooling.Name);
                for (i = 0; i < drsSon.Length; i++)
                {
                    var dr = drsSon[i];
                    // Tooling rows whose station column equals this entity's PDE_ID are left out
                    // of the map.
                    if (dr[Variables.SapAttributes.WsId].ToInt32() != this.PDE_ID.ToInt32())
                    {
                        // Dictionary.Add throws if two tooling rows carry the same station id.
                        dic.Add(dr[Variables.SapAttributes.WsId].ToInt32(), dr[Variables.DsNomenclature.DtCrfTpl.TplId].ToInt32());
                    }
                }
                // drsSon now holds the tooling children, so NB_PART is recomputed only for rows
                // that have tooling.
                if (drsSon.Count() > 0)
                {
                    if (processingRow.PCS_WS_TYP.ToInt32() == (int)ProcessingWsTyp.Polyvalent)
                    {
                        if (this.processProductionData.ProcessingToolingTable.SelectDataRows($"PCS_ID = {processingRow.PCS_ID}").Length >
                            0)
                        {
                            if (this.PDE_TYP.ToInt32() == (int)ProductionEntityType.Part)
                            {
                                // For a Part entity NB_PART is the unit count alone; otherwise it
                                // scales with the reduced quantity, e.g. PCS_QTY 7 with
                                // PDE_NB_PART_UNI 2.5 gives 17.5.
                                processingRow.NB_PART = this.PDE_NB_PART_UNI.ToDouble();
                            }
                            else
                            {
                                processingRow.NB_PART = processingRow.PCS_QTY.ToInt32() * this.PDE_NB_PART_UNI.ToDouble();
                            }
                        }
                        else
                        {
                            // A polyvalent row with no entry in ProcessingToolingTable gets zero
                            // parts.
                            processingRow.NB_PART = 0;
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Places qty over the active routes in bradavanActuallyWay, whose sort order is set by
        /// WayQuantityByWay. Each route takes at most its remaining quantity. Whatever is left over
        /// goes whole onto a single fallback route chosen by REVERSE_WAY order. Throws when a route
        /// must be replaced and WayValidTable has no candidate. wsId, when positive, limits the
        /// fallback to routes that pass that station.
        /// </summary>
        public void CheckAndProcess(Processing_Row processingSrc, int qty, List<int> bradavanUsi, int wsId = -1)
        {
            var qtyToPut = qty;
            var way = 0;
            // The comparer is told the source PCS_ID so that the sort can rank routes for that
            // source; with no source it keeps its default.
            var wayComparer = new WayQuantityByWay();
            if (processingSrc != null)
            {
                wayComparer.PcsId = processingSrc.PCS_ID.ToInt32();
            }
            this.bradavanActuallyWay.Sort(wayComparer);
            for (var i = 0; i < this.bradavanActuallyWay.Count; i++)
            {
                // Routes with nothing left to take are skipped entirely.
                if (this.bradavanActuallyWay[i].RemainingQty > 0)
                {
                    way = this.bradavanActuallyWay[i].Way;
                    int wsWay;
                    DataRow[] wayRows;
                    DataRow[] point = null;
                    if (processingSrc != null)
                    {
                        // With a source, the route counts only if WayValidTable links it to the
                        // source's station.
                        point = this.WayValidTable.SelectDataRows($"WAY = {way} and WS_ID = {processingSrc.WS_ID.ToInt32()}");
                    }
                    else
                    {
                        point = this.WayValidTable.SelectDataRows($"WAY = {way}");
                    }
                    // When the route fails that check, the lowest-numbered WAY valid for the
                    // station is looked up instead.
                    if ((point == null) || (point.Length == 0))
                    {
                        DataRow[] rows = null;
                        if (processingSrc != null)
                        {
                            rows = this.WayValidTable.SelectDataRows($"WS_ID = {processingSrc.WS_ID.ToInt32()}", "WAY");
                        }
                        else
                        {
                            rows = this.WayValidTable.SelectDataRows(string.Empty, "WAY");
                        }
                        if ((rows == null) || (rows.Length == 0))
                        {
                            throw new Exception(LM.GetLanguage(400246665) + this.DisplayType + @"! " + this.DisplayName);
                        }
                        // If the replacement WAY differs from the route's own Way, the test below
                        // fails and this route takes no quantity.
                        way = rows[0]["WAY"].ToInt32();
                    }
                    wsWay = -1;
                    if (processingSrc != null)
                    {
                        wayRows = this.WayValidTable.SelectDataRows($"WAY = {way} and WS_ID = {processingSrc.WS_ID.ToInt32()}");
                        if ((wayRows != null) && (wayRows.Length > 0))
                        {
                            // Cutting sources use the station position on the route minus one;
                            // other source types use it unchanged.
                            if (processingSrc.PCS_WS_TYP.ToInt32() == (int)ProcessingWsTyp.Cutting) wsWay = wayRows[0]["WS_WAY"].ToInt32() - 1;
                            else wsWay = wayRows[0]["WS_WAY"].ToInt32();
                        }
                    }
                    if ((this.bradavanActuallyWay[i].RemainingQty > 0) && (this.bradavanActuallyWay[i].Way == way))
                    {
                        // With a source, a route where no station position was found (wsWay stays
                        // -1) is skipped.
                        if ((processingSrc == null) || (wsWay >= 0))
                        {
                            // Each Process call receives its own copy of bradavanUsi, so changes made
                            // by one route do not carry over to the next.
                            var bradavanUsiCopy = new List<int>(bradavanUsi);

                            int qtyUse;
                            // qtyUse is the smaller of the route's remaining quantity and what is
                            // still to place: remaining 4 with 10 to place uses 4 and leaves 6.
                            if (this.bradavanActuallyWay[i].RemainingQty < qtyToPut)
                            {
                                qtyUse = this.bradavanActuallyWay[i].RemainingQty;
                            }
                            else
                            {
                                qtyUse = qtyToPut;
                            }
                            // QtyUse is recorded on the route entry before Process runs.
                            this.bradavanActuallyWay[i].QtyUse = qtyUse;
                            qtyToPut -= qtyUse;
                            this.Process(processingSrc, qtyUse, this.processProductionData.MefId, bradavanUsiCopy, way, wsWay, -1, true);
                            // CheckWsIdSec runs after each Process call, using the stations of the
                            // entity on that route.
                            this.CheckWsIdSec(this.GetWsToProductionEntityOnWay(way, true), way);
                            if (qtyToPut == 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // Reached when the active routes could not absorb all of qty, including when no route
            // was active.
            if (qtyToPut > 0)
            {
                var bradavanUsiCopy = new List<int>(bradavanUsi);
                var lastWay = -1;
                DataRow[] reverseRows = null;
                if (processingSrc != null)
                {
                    // Candidates are the WayValidTable rows for the source's station, or all rows
                    // without a source, ordered by REVERSE_WAY.
                    reverseRows = this.WayValidTable.SelectDataRows($"WS_ID = {processingSrc.WS_ID.ToInt32()}", "REVERSE_WAY");
                }
                else
                {
                    reverseRows = this.WayValidTable.SelectDataRows(string.Empty, "REVERSE_WAY");
                }
                if ((reverseRows != null) && (reverseRows.Length > 0))
                {
                    var drs = reverseRows;
                    var length = 0;
                    DataRow row = null;
                    int wayRow = 0;
                    var isValid = false;
                    while (length < drs.Length)
                    {
                        row = drs[length];
                        // Only the first row of each run of equal WAY values is tested; later rows
                        // of the same run are passed over.
                        if (lastWay != row["WAY"].ToInt32())
                        {
                            lastWay = row["WAY"].ToInt32();
                            isValid = true;
                            // A positive WsIdCut restricts candidates to routes that pass that
                            // cutting station.
                            if (this.WsIdCut > 0)
                            {
                                var point = this.WayValidTable.SelectDataRows($"WAY = {row["WAY"]} and WS_ID = {this.WsIdCut}");
                                isValid = (point != null) && (point.Length > 0);
                            }
                            if (isValid)
                            {
                                if (wsId > 0)
                                {
                                    var point = this.WayValidTable.SelectDataRows($"WAY = {row["WAY"]} and WS_ID = {wsId}");
                                    isValid = (point != null) && (point.Length > 0);
                                }
                                // Only when no route is active, the route must link to every
                                // station in BradavanActuallyWsPart; the first one missing stops the
                                // check.
                                if (isValid && (this.bradavanActuallyWay.Count == 0) && (this.BradavanActuallyWsPart.Count > 0))
                                {
                                    var index = 0;
                                    while (index < this.BradavanActuallyWsPart.Count)
                                    {
                                        isValid = this.wayValidTable.SelectDataRows($"WAY = {row["WAY"]} and WS_WS_ID = {this.BradavanActuallyWsPart[index]}").Length > 0;
                                        if (!isValid) break;
                                        index++;
                                    }
                                }
                                if (isValid)
                                {
                                    // Without a source the position is WS_WAY minus one; with a
                                    // source the Cutting rule from the loop above applies.
                                    wayRow = row["WS_WAY"].ToInt32() - 1;
                                    if (processingSrc != null)
                                    {
                                        if (processingSrc.PCS_WS_TYP.ToInt32() == (int)ProcessingWsTyp.Cutting)
                                        {
                                            wayRow = row["WS_WAY"].ToInt32() - 1;
                                        }
                                        else
                                        {
                                            wayRow = row["WS_WAY"].ToInt32();
                                        }
                                    }
                                    // The first route passing every check takes all of the
                                    // remaining quantity in a single Process call.
                                    this.Process(processingSrc, qtyToPut, this.processProductionData.MefId, bradavanUsiCopy, row["WAY"].ToInt32(), wayRow, -1, true);
                                    this.CheckWsIdSec(this.GetWsToProductionEntityOnWay(row["WAY"].ToInt32(), true), row["WAY"].ToInt32());
                                    qtyToPut = 0;
                                    break;
                                }
                            }
                        }
                        length++;
                    }
                    // When no candidate passed, the first row in REVERSE_WAY order takes the rest,
                    // with WS_WAY minus one whatever the source type; if there were no candidate
                    // rows at all, the rest is left unplaced.
                    if (qtyToPut > 0)
                    {
                        this.Process(processingSrc, qtyToPut, this.processProductionData.MefId, bradavanUsiCopy, reverseRows[0]["WAY"].ToInt32(), reverseRows[0]["WS_WAY"].ToInt32() - 1, -1, true);
                        this.CheckWsIdSec(this.GetWsToProductionEntityOnWay(reverseRows[0]["WAY"].ToInt32(), true), reverseRows[0]["WAY"].ToInt32());
                    }
                }
            }
        }

        /// <summary>
        /// Get lasted Processing
        /// </summary>
        public List<int> GetLastProcessingId(bool checkOutProcessing = false)
        {
            // Uses this entity's own data set, row and id.
            return GetLastProcessingId(this.processProductionData, this.productionEntityRow, this.PDE_ID.ToInt32(), checkOutProcessing);
        }

        /// <summary>
        /// Returns the PCS_IDs of processings linked to pdeId, first from ProcessingProdEntity and
        /// then from the entity row's child rows, each id at most once.
        /// </summary>
        public static List<int> GetLastProcessingId(
            ProcessProductionData processProductionData,
            Production_Entity_Row productionEntityRow,
            int pdeId,
            bool checkOutProcessing = false)
        {
            bool flag;
            List<int> list = new List<int>();
            // Joins processings with their entity links and keeps the links that belong to pdeId.
            var pcsIds =
                from processing in processProductionData.ProcessingTable
                join processing_prod_entity in processProductionData.ProcessingProdEntityTable
                                     on processing.PCS_ID equals processing_prod_entity.PCS_ID
                where processing_prod_entity.PDE_ID.ToInt32() == pdeId
                select new { PcsId = processing_prod_entity.PCS_ID.ToInt32() };
            foreach (var item in pcsIds.Distinct())
            {
                // With checkOutProcessing every linked id is taken; otherwise ids with PCS_TYP 0
                // are added unconditionally.
                if (checkOutProcessing)
                {
                    list.Add(item.PcsId);
                }
                else if (processProductionData.ProcessingTable.FindPrimaryKey(new object[] { item.PcsId }).PCS_TYP.ToInt32() == 0)
                {
                    list.Add(item.PcsId);
                }
                else if (processProductionData.ProcessingProdEntityTable.SelectDataRows($"PDE_ID = {pdeId.ToString()}").Length == 0)
                {
                    list.Add(item.PcsId);
                }
            }
            flag = true;
            // Second pass over the entity row's child rows; ids found here are added only when the
            // checks below leave flag true.
            DataRow[] childRows = productionEntityRow.DataRow.GetChildRows("");
            if (childRows != null)
            {
                foreach (DataRow row in childRows)
                {
                    flag = true;
                    Processing_Row processing_Row = processProductionData.ProcessingTable.FindPrimaryKey(new object[] {row["PCS_ID"]});
                    // A destination processing is kept unless one of the processings it feeds has
                    // a non-zero PCS_TYP or belongs to pdeId.
                    if (processing_Row.PCS_TYP.ToEnumType<ProcessingTyp>().Equals(ProcessingTyp.Destination))
                    {
                        DataRow[] rows = processProductionData.ProcessingSrcTable.SelectDataRows(
                            $"PCS_ID_SRC = {row["PCS_ID"].ToInt32()}");
                        if (rows != null)
                        {
                            foreach (DataRow row2 in rows)
                            {
                                Processing_Row processing_Row2 = processProductionData.ProcessingTable.FindPrimaryKey(new object[] { row2["PCS_ID"] });
                                if ((processing_Row2.PCS_TYP.ToInt32() != 0) || (processing_Row2.PDE_ID.ToInt32() == pdeId))
                                {
                                    flag = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other processing is kept only when it belongs to a different entity
                        // than pdeId.
                        flag = processing_Row.PDE_ID.ToInt32() != pdeId;
                    }
                    // The IndexOf check keeps ids already added by the first pass from appearing
                    // twice.
                    if (flag && (list.IndexOf(row["PCS_ID"].ToInt32()) < 0))
                    {
                        list.Add(row["PCS_ID"].ToInt32());
                    }
                }
            }
            return list;
        }
        #endregion Methods
    }
}
