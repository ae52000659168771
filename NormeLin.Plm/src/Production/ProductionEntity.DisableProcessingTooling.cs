/*
 * Adds routing and tooling logic to the partial ProductionEntity, reading the tables held in
 * processProductionData and the valid-routing table WayValidTable, whose rows tie a routing
 * (GWW_WAY) to a workstation (WS_ID) at a sequence (GWM_SEQ). SourceCompatibleWithDest,
 * CanMoveToWs and CanFullList check whether a move or a set of workstations fits some routing,
 * mostly through SelectWayValidRowsForWs. DisableProcessingTooling sets values on processing,
 * tooling and nesting rows. AddProcess picks a routing and a start sequence, then hands them to
 * AddProcessForWay. GetWsForWays and GetWsForWays4Sim regroup valid-routing rows per routing, and
 * several virtual methods return fixed defaults here.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Ws;
using Jalvavel.Fnc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity : IDisposable
    {
		/// <summary>
		/// Works only on the first processing row of this entity at wsId whose PCS_WS_TYP is 0;
		/// when no such row exists, nothing changes.
		/// </summary>
		public virtual void DisableProcessingTooling(int wsId, int tolId)
		{
            DataRow[] drProc;
            if ((drProc = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {PDE_ID} AND WS_ID = {wsId} AND PCS_WS_TYP = {0}")) != null && drProc.Length > 0)
            {
                Processing_Tooling_Row processing_Tooling_Row = processProductionData.ProcessingToolingTable.FindById(drProc[0][Processing_Cols.PCS_ID].ToInt32(), tolId);
                // An active tooling row (PCT_ACT of 1) for that processing and tolId gets both its
                // computed and real minimum times set to 0; an inactive or absent one is left as
                // it is.
                if (processing_Tooling_Row != null && processing_Tooling_Row.PCT_ACT.ToInt32() == 1)
                {
                    processing_Tooling_Row.PCT_TMP_MIN_CAL = 0;
                    processing_Tooling_Row.PCT_TMP_MIN_REA = 0;
                }

                DataRow[] dr;
                var prcRow = drProc[0].ToSpRow<Plm.Production.Processing_Row>();
                // NB_PART is recomputed when the step is mandatory (PCS_OBL of 1) or still has any
                // tooling row; the tooling lookup is skipped when PCS_OBL is already 1. Otherwise
                // NB_PART becomes 0.
                if (prcRow.PCS_OBL.ToInt32() == 1 || (((dr = processProductionData.ProcessingToolingTable.SelectDataRows($"PCS_ID = {prcRow.PCS_ID.ToInt32()}")) != null && dr.Length > 0)))
                {
                    // For a bar entity NB_PART is the unit count itself; for other types it is
                    // scaled by quantity, e.g. PCS_QTY 3 and PDE_NB_PART_UNI 2.5 give 7.5.
                    if (prcRow.PCS_WS_TYP.ToInt32() == 0)
						if (PDE_TYP.ToInt32() == (int)ProductionEntityType.Bar)
							prcRow.NB_PART = PDE_NB_PART_UNI.ToDouble();
						else
                            prcRow.NB_PART = prcRow.PCS_QTY.ToInt32() * PDE_NB_PART_UNI.ToDouble();
                    else
                        prcRow.NB_PART = 0;
                }
                else
                    prcRow.NB_PART = 0;

				// For a part whose attached row is a pipe nesting detail, NED_STA is set to 1;
				// rowAttached is cast to Nestdet_Row whenever it is not null.
				if (PDE_TYP.ToInt32() == (int)ProductionEntityType.Part)
				{
					if (rowAttached != null)
					{
						var nestdetRow = (Nestdet_Row)rowAttached;
						if (nestdetRow[Nestdet_Cols.NED_TYP].ToEnumType<NestingType>() == NestingType.Pipe)
							nestdetRow.NED_STA = 1;
					}
				}
			}
		}

        /// <summary>
        /// wsIdDest is expanded by GetWorkstation into a list of workstation ids, and each of them
        /// is tried as a destination below.
        /// </summary>
        public bool SourceCompatibleWithDest(int pcsIdSrc, int wsIdDest)
        {
            List<int> colListWaysForWsIdDest;
            var pcsRowSrc = processProductionData.ProcessingTable.FindPrimaryKey(pcsIdSrc);
            colListWaysForWsIdDest = processProductionData.WsTable.GetWorkstation(wsIdDest);

            // With subcontracting on and suppliers loaded, a source whose workstation WS_CON
            // differs from that of the first destination workstation counts as compatible without
            // any routing check; the destination list must not be empty here, since index 0 is
            // read.
            if (Param.SubContracting && processProductionData.SupplierTable.Count > 0)
            {
                if (pcsRowSrc != null)
                {
                    var wsRow = processProductionData.WsTable.FindPrimaryKey(pcsRowSrc.WS_ID.ToInt32());
                    var wayRow = processProductionData.WsTable.FindPrimaryKey(colListWaysForWsIdDest[0].ToInt32());
                    if (wsRow.WS_CON.ToInt32() != wayRow.WS_CON.ToInt32())
                    {
                        return true;
                    }
                }
            }

            DataRow[] dr;
            var result = false;
            // Without a source step no routing is checked and the result stays false.
            if (pcsRowSrc != null && (dr = SelectWayValidRowsForWs(pcsRowSrc.WS_ID.ToString())) != null)
            {
                // Tries each routing through the source workstation against each destination
                // workstation, e.g. a source on routing 5 with destinations [12, 13] succeeds if
                // routing 5 lists workstation 13.
                foreach (DataRow way in dr)
                {
                    
                        foreach (var ws in colListWaysForWsIdDest)
                        { 
                        DataRow[] drwayvalid;
                        // Matches on GWW_WAY in the valid-routing table against the GWW_WAY value
                        // of the source routing row.
                        if ((drwayvalid = WayValidTable.SelectDataRows(string.Format(Cols.GWW_WAY + " = {0} and " + Cols.WS_ID + " = {1}", way[Cols.GWW_WAY], ws))) != null && drwayvalid.Length >0 )
                            {
                                result = true;
                                break;
                            }
                        }
                        if (result) break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the error text of the first routing through wsId that has an entry in WayError,
        /// or an empty string when none of them has one.
        /// </summary>
        public string CanMoveToWs(int wsId, bool oneWay = false)
        {
            var strResult = string.Empty;
            string bradavanWs = processProductionData.WsTable.GetWorkstationFilter(wsId);

            // Only the first workstation of a comma-separated filter is used, e.g. "12,13" becomes
            // "12".
            if (bradavanWs.IndexOf(",") > 0)
                bradavanWs = bradavanWs.Split(',')[0];

            DataRow[] dr;

			if ((dr = this.SelectWayValidRowsForWs(bradavanWs, oneWay)) != null)
            {
                for (var c = 0; c < dr.Length; c++)
                {
                    // Reset for each routing row, so a row with no WayError entry does not keep an
                    // earlier text; an entry whose Error is empty does not end the search.
                    strResult = string.Empty;
                    foreach (var errorMessage in this.WayError)
                    {
                        if (errorMessage.Way == dr[c][Cols.GWW_WAY].ToInt32())
                        {
                            strResult = errorMessage.Error;
                            break;
                        }
                    }
                    if (strResult != string.Empty)
                        break;
                }
            }

            return strResult;
        }

        /// <summary>
        /// This base implementation returns null.
        /// </summary>
        protected virtual Processing_Row AttachProcessStorage(int wsId)
        {
            return null;
        }

        /// <summary>
        /// True only when at least one routing in WayFull passes through every workstation in
        /// bradavanWs. bradavanWs must not be empty, since bradavanWs[0] is read unconditionally.
        /// </summary>
        internal bool CanFullList(List<int> bradavanWs)
        {
            int lWaySelect = -1;
            DataRow[] dr;
            List<int> lWayCommon = new List<int>();

            // Collects the routings through the first workstation that are also in WayFull;
            // lWaySelect skips a row whose routing equals the previous row's, so consecutive rows
            // of one routing add it only once.
            if ((dr = SelectWayValidRowsForWs(bradavanWs[0].ToString())) != null)
            {
                foreach (var drw in dr)
                {
                    if (drw[Cols.GWW_WAY].ToInt32() == lWaySelect)
                        continue;

                    lWaySelect = drw[Cols.GWW_WAY].ToInt32();
                    if (WayFull.IndexOf(lWaySelect) < 0)
                        continue;

                    lWayCommon.Add(lWaySelect);
                }
            }

            // Each further workstation removes every common routing that does not contain it;
            // iterating backwards keeps RemoveAt from shifting entries not yet checked. E.g. [10,
            // 20], with routings 3 and 4 at 10 and only routing 3 at 20, leaves {3} and returns
            // true.
            for (var w = 1; w < bradavanWs.Count; w++)
            {
                for (var cw = lWayCommon.Count - 1; cw >= 0; cw--)
                {
                    if ((dr = WayValidTable.SelectDataRows(string.Format("{0} = {1} AND {2} = {3}",
                        Cols.GWW_WAY, lWayCommon[cw], Cols.WS_ID, bradavanWs[w]), Cols.GWW_WAY)) != null && dr.Length > 0)
                        continue;

                    lWayCommon.RemoveAt(cw);
                }
                // Stops early, since an emptied list cannot gain routings again.
                if (lWayCommon.Count == 0)
                    break;
            }

            return lWayCommon.Count > 0;
        }

        protected virtual ProcessingWsTyp GetProcessingType(int wsId)
        {
            return ProcessingWsTyp.None;
        }

        public virtual bool SubContractWay()
        {
            return false;
        }

        /// <summary>
        /// Only the wayValidTable field is cleared; the tables in processProductionData are not
        /// touched.
        /// </summary>
        public void Dispose()
		{
            wayValidTable = null;
        }

        /// <summary>
        /// Groups WayValidTable rows by routing into one WayWs each, holding distinct workstation
        /// ids in row order; a null filter keeps every routing and an empty set keeps none. E.g.
        /// rows (3,10), (3,11), (3,10), (4,10) give 3 → [10, 11] and 4 → [10].
        /// </summary>
        public WayWsList GetWsForWays(HashSet<int> wayListFilter = null)
        {
            var wayCollection = new WayWsList();
            foreach (Grp_Ws_Way.WayValid_Row wv in WayValidTable)
            {
                int way = wv.GWW_WAY.ToInt32();
                int wsId = wv.WS_ID.ToInt32();

                if (wayListFilter != null)
                {
                    if (!wayListFilter.Contains(way))
                        continue;
                }

                WayWs wayWs = null;

                if (wayCollection.Contains(way))
                {
                    wayWs = wayCollection[way];
                }
                else
                {
                    wayWs = new WayWs(way);
                    wayCollection.Add(wayWs);
                }

                if (!wayWs.WsList.Contains(wsId))
                    wayWs.WsList.Add(wsId);
            }
            return wayCollection;
        }

        /// <summary>
        /// Same grouping as GetWsForWays, but read from WayValidTable4Sim.
        /// </summary>
        public WayWsList GetWsForWays4Sim(HashSet<int> wayListFilter = null)
        {
            var wayCollection = new WayWsList();
            foreach (Grp_Ws_Way.WayValid_Row wv in WayValidTable4Sim)
            {
                int way = wv.GWW_WAY.ToInt32();
                int wsId = wv.WS_ID.ToInt32();

                if (wayListFilter != null)
                {
                    if (!wayListFilter.Contains(way))
                        continue;
                }

                WayWs wayWs = null;

                if (wayCollection.Contains(way))
                {
                    wayWs = wayCollection[way];
                }
                else
                {
                    wayWs = new WayWs(way);
                    wayCollection.Add(wayWs);
                }

                if (!wayWs.WsList.Contains(wsId))
                    wayWs.WsList.Add(wsId);
            }
            return wayCollection;
        }

        /// <summary>
        /// Returns the chosen routing number or null. pcsIdWs holds a GWW_WAY value rather than a
        /// PCS_ID, and wayStart stays -1 unless a source step sets it.
        /// </summary>
        public int? AddProcess(Processing_Row processingSrc, int qty, List<int> bradavanUsiPde, int wsIdDest, int wsIdEnd, int mefId)
        {
            int ndx, wayStart = -1, pcsIdWs = -1;

			if (processingSrc != null)
            {
                var drowCollection = WayValidTable.SelectDataRows(string.Format(Cols.WS_ID + " = {0}", processingSrc.WS_ID), Cols.GWW_WAY);

                // With a destination, takes the first returned routing through the source
                // workstation that also contains wsIdDest, using the source row's GWM_SEQ as
                // start; ndx marks a null lookup so that drws is not read.
                if (wsIdDest > 0)
                {
                    if (drowCollection != null)
                    {
                        foreach (DataRow dr in drowCollection)
                        {
                            ndx = 0;
                            DataRow[] drws;
                            if ((drws = wayValidTable.SelectDataRows(string.Format(Cols.GWW_WAY + " = {0} and " + Cols.WS_ID + " = {1}", dr[Cols.GWW_WAY], wsIdDest))) == null)
                            {
                                ndx = 1;
                            }
                            if (ndx == 0 && drws.Length > 0)
                            {
                                pcsIdWs = dr[Cols.GWW_WAY].ToInt32();
                                wayStart = dr[Cols.GWM_SEQ].ToInt32();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without a destination, the first row returned for the source workstation
                    // gives both routing and start.
                    if (drowCollection != null && drowCollection.Length > 0)
                    {
                        pcsIdWs = drowCollection[0][Cols.GWW_WAY].ToInt32();
                        wayStart = drowCollection[0][Cols.GWM_SEQ].ToInt32();
                    }
                }

                if (pcsIdWs >= 0)
                {
                    // Reads the rows of the chosen routing at that sequence for the source
                    // workstation, with PCS_ID as the second argument, and takes the start from
                    // the first row's GWM_SEQ.
                    var drowGrpWs = WayValidTable.SelectDataRows(string.Format(Cols.GWW_WAY + " = {0} and " + Cols.GWM_SEQ + " = {1} and " + Cols.WS_ID + " = {2}", pcsIdWs, wayStart, processingSrc.WS_ID), Cols.PCS_ID);
                    if (drowGrpWs != null && drowGrpWs.Length > 0)
						wayStart = wayStart = drowGrpWs[0][Cols.GWM_SEQ].ToInt32();
                }

                // A subcontracting source starts one sequence earlier, e.g. 4 becomes 3.
                if (processingSrc.PCS_WS_TYP.ToInt32() == (int)ProcessingWsTyp.Subcontracting)
                    wayStart--;
            }
            else if(wsIdDest > 0)
            {
                // Without a source the start stays -1; the routing is the first one returned for
                // wsIdDest, or the first of the whole table when wsIdDest is not positive.
                var foundRows = WayValidTable.SelectDataRows($"WS_ID = {wsIdDest}", Cols.GWW_WAY);
                if (foundRows != null && foundRows.Length > 0)
                    pcsIdWs = foundRows[0][Cols.GWW_WAY].ToInt32();
            }
            else
            {
                var foundRows = WayValidTable.SelectDataRows("", Cols.GWW_WAY);
                if (foundRows != null && foundRows.Length > 0)
                    pcsIdWs = foundRows[0][Cols.GWW_WAY].ToInt32();
            }

            // Only a routing number above 0 leads to AddProcessForWay; otherwise nothing is added
            // and null is returned.
            if (pcsIdWs > 0)
            {
                AddProcessForWay(processingSrc, qty, mefId, bradavanUsiPde, pcsIdWs, wayStart, wsIdEnd, false);
                return pcsIdWs;
            }
            return null;
        }
    }
}
