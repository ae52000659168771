/*
 * Implements the part-level behaviour of a production entity whose attached row is a nesting
 * detail (Nestdet_Row), working on the in-memory tables held by processProductionData.
 * GetProductionEntityRowCut moves a quantity of the part to a cut workstation in one of three
 * ways: it merges into a matching nesting row, splits the attached row together with its
 * fabrication links, or moves the whole attached row. NeedChangeWay and SubContractWay read the
 * way-validity, processing, workstation and tooling tables to decide routing and subcontracting.
 * Most of the remaining overrides read or change fields of the attached row and return defaults
 * when none is attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cn;
using ValvoNia.Services.Cad;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Ws;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Production
{
	public partial class ProductionEntity_Part : ProductionEntity
    {
		/// <summary>
		/// Returns the entity that now carries qty at wsIdCut. That is an existing way-2 entity
		/// after a merge, a new entity after a split, or this entity otherwise. Whatever quantity
		/// is added elsewhere is taken from this entity and its attached row.
		/// </summary>
		public override ProductionEntity GetProductionEntityRowCut(int wsIdCut, int qty, bool suspendComputing = false, int way = -1)
		{
			ProductionEntity retVal = this;
			// Without a nesting detail table nothing changes and this entity is returned.
			if (processProductionData.NestdetTable != null)
			{
				Nestdet_Row nedrAtt = (Nestdet_Row)GetRowAttached();
				// The filter matches a row for the same piece that is already placed on wsIdCut,
				// with the same drawing, assembly, FAS and job where these are set.
				string tmpfilter = "NED_ID = " + (nedrAtt.PCE_ID == null ? null : nedrAtt.PCE_ID.ToString());
				if (nedrAtt.DWG_ID != DBNull.Value) tmpfilter += " AND NED.DWG_ID = " + (nedrAtt.DWG_ID == null ? null : nedrAtt.DWG_ID.ToString());
				if (nedrAtt.ASS_ID != DBNull.Value) tmpfilter += " AND NED.ASS_ID = " + (nedrAtt.ASS_ID == null ? null : nedrAtt.ASS_ID.ToString());
				if (nedrAtt.FAS_ID != DBNull.Value) tmpfilter += " AND NED.FAS_ID = " + (nedrAtt.FAS_ID == null ? null : nedrAtt.FAS_ID.ToString());
				if (nedrAtt.JOB_ID != DBNull.Value) tmpfilter += " AND NED.JOB_ID = " + (nedrAtt.JOB_ID == null ? null : nedrAtt.JOB_ID.ToString());
				tmpfilter += " AND NED.WS_ID_CUT = " + wsIdCut;
				DataRow[] nestCutRows = processProductionData.NestdetTable.SelectDataRows(tmpfilter);
				if (nestCutRows != null)
				{
					if (nestCutRows.Length != 0)
					{
						// The matching row already exists, so its NED_QTY field is raised by
						// qty. The source entity and the attached row then lose the same amount,
						// which keeps the quantities balanced between the two workstations.
						nestCutRows[0]["NED_QTY"] = nestCutRows[0]["NED_QTY"].ToInt32(0) + qty;
						// The entity owning the merged row is found by PDE_WAY 2. If none matches,
						// only the nesting quantities move and this entity is returned.
						DataRow[] rowsPEN = processProductionData.ProductionEntityTable.SelectDataRows(string.Format("PCE_ID = {0} AND PDE_WAY = {1}", nestCutRows[0]["NED_ID"], 2));
						if (rowsPEN != null)
						{
							if (rowsPEN.Length != 0)
							{
								Production_Entity_Row pen = rowsPEN[0].ToSpRow<Production_Entity_Row>();
								pen.PDE_QTY = pen.PDE_QTY.ToInt32(0) + qty;
								retVal = pen.ProductionEntity;
							}
						}
						productionEntityRow.PDE_QTY = productionEntityRow.PDE_QTY.ToInt32(0) - qty;
						nedrAtt.NED_QTY = nedrAtt.NED_QTY.ToInt32(0) - qty;
						return retVal;
					}
				}
				// A partial quantity splits the attached row. When qty equals the whole NED_QTY,
				// this block is skipped and the attached row is simply moved to wsIdCut below.
				if (qty != nedrAtt.NED_QTY.ToInt32(0)) {
					Nestdet_Row newRow = new Nestdet_Row((DataTable) processProductionData.NestdetTable.GetTable());
					// Every column the new row also has is copied except NED_ID, so the new row
					// keeps its own key. NED_QTY takes qty, the done and fabricated counters
					// restart at 0, and FNF_WEIGHT is not copied. ReadOnly is lifted for each
					// column and then restored so that protected columns can be written.
					for (int iNestdcol = 0; iNestdcol < nedrAtt.DataRow.Table.Columns.Count; iNestdcol++)
					{
						string strcol = nedrAtt.DataRow.Table.Columns[iNestdcol].ColumnName;
						if (newRow.ContainProperty(strcol))
						{
							if (strcol != "NED_ID")
							{
								bool rblock = newRow.DataRow.Table.Columns[strcol].ReadOnly;
								newRow.DataRow.Table.Columns[strcol].ReadOnly = false;
								if (strcol == "NED_QTY")
								{
									newRow.NED_QTY = qty;
									newRow[strcol] = newRow.NED_QTY;
								}
								else if (strcol == "NED_QTYDONE")
								{
									newRow[strcol] = 0;
								}
								else if (strcol == "NED_QTYFAB")
								{
									newRow[strcol] = 0;
								}
								else if (strcol != "FNF_WEIGHT")
								{
									newRow[strcol] = nedrAtt[strcol];
								}
								newRow.DataRow.Table.Columns[strcol].ReadOnly = rblock;
							}
						}
					}
					// A negative wsIdCut leaves the workstation unset as DBNull.
					if (wsIdCut >= 0) newRow.WS_ID = wsIdCut;
					else newRow.WS_ID = DBNull.Value;
					processProductionData.NestdetTable.NewRow(newRow);

					// The fabrication links of the old row are now shared out to the new row,
					// visiting the links from last to first.
					DataRow[] rows = processProductionData.DtNestdetFabdet.Select(string.Format("NED_ID = {0}", nedrAtt.NED_ID));
					if (rows != null)
					{
						var qtyToSplit = qty;
						for (int iRow = rows.Length - 1; iRow >= 0; iRow--)
						{
							DataRow dataRow = rows[iRow];
							bool vFaj = true;
							// With GUID tracking, a link carrying a FAJ_GUID is moved only if
							// DtFabdetGuid holds a row with the same FAB_ID, FTS_ORDER and
							// FAJ_GUID.
							if (Param.GestionGuid)
							{
								if (dataRow["FAJ_GUID"] != DBNull.Value)
								{

									vFaj = processProductionData.DtFabdetGuid
										.Select(string.Format("FAB_ID = {0} AND FTS_ORDER = {1} AND FAJ_GUID = {2}",
											dataRow["FAB_ID"], dataRow["FTS_ORDER"],
											dataRow["FAJ_GUID"])).Length != 0;
								}
							}

							if (qtyToSplit > 0 && vFaj)
							{
								DataRow newrow = processProductionData.DtNestdetFabdet.NewRow();
								newrow["NED_ID"] = newRow.NED_ID;
								newrow["FAB_ID"] = dataRow["FAB_ID"];
								newrow["FNF_ID"] = dataRow["FNF_ID"];
								// A GUID link gives the new row at most qtyToSplit. For example,
								// with qty 3, a link with FNF_QTY 5 gives the new link 3 and keeps
								// 2; a link of 2 is instead moved whole, its old row is removed,
								// and 1 remains to split. The matching GUID row is repointed to
								// the new NED_ID.
								if (Param.GestionGuid && dataRow["FAJ_GUID"] != DBNull.Value)
								{
									newrow["FNF_WEIGHT"] = qty;
									newrow["FTS_ORDER"] = dataRow["FTS_ORDER"];
									newrow["FAJ_GUID"] = dataRow["FAJ_GUID"];

									DataRow[] row = processProductionData.DtFabdetGuid.Select(string.Format("FAB_ID = {0} AND FTS_ORDER = {1} AND FAJ_GUID = {2}", dataRow["FAB_ID"], dataRow["FTS_ORDER"],
										dataRow["FAJ_GUID"]));
									if (row.Length > 0) row[0]["NED_ID"] = newRow.NED_ID;
									if (dataRow["FNF_QTY"].ToInt32(0) > qtyToSplit)
									{
										newrow["FNF_QTY"] = qtyToSplit;
										dataRow["FNF_QTY"] = dataRow["FNF_QTY"].ToInt32(0) - qtyToSplit;
									}
									else
									{
										newrow["FNF_QTY"] = dataRow["FNF_QTY"];
										processProductionData.DtNestdetFabdet.Rows.Remove(dataRow);
									}
									qtyToSplit -= newrow["FNF_QTY"].ToInt32(0);
								}
								else
								{
									// Links without GUID handling are copied whole and do not
									// reduce qtyToSplit, so each such link is copied while
									// qtyToSplit stays positive.
									newrow["FNF_QTY"] = dataRow["FNF_QTY"];
									newrow["FNF_WEIGHT"] = dataRow["FNF_WEIGHT"];
								}
								processProductionData.DtNestdetFabdet.Rows.Add(newrow);
							}
							else
							{
								// A link that is not moved has its FNF_WEIGHT lowered by the full
								// qty.
								dataRow["FNF_WEIGHT"] = dataRow["FNF_WEIGHT"].ToInt32(0) - qty;
							}
						}
					}
					// The new part entity wraps a fresh production entity row and the new nesting
					// row. The source entity and the attached row each give up qty.
					Production_Entity_Row peRow = new Production_Entity_Row((DataTable) processProductionData.ProductionEntityTable.GetTable());
					ProductionEntity_Part vPdeR = new ProductionEntity_Part(peRow, newRow, processProductionData);
					processProductionData.ProductionEntityTable.NewRow(peRow);
					retVal = vPdeR;
					this.PDE_QTY = this.PDE_QTY.ToInt32(0) - qty;
					nedrAtt.NED_QTY = nedrAtt.NED_QTY.ToInt32(0) - qty;
					return retVal;
				}
				// Reached only when no matching row exists and qty is the whole NED_QTY. The
				// attached row itself moves, and this entity is returned.
				if (wsIdCut >= 0) nedrAtt.WS_ID = wsIdCut;
				else nedrAtt.WS_ID = DBNull.Value;
			}
			return retVal;
		}

		/// <summary>
		/// Only the attached nesting row's WS_ID changes. With no attached row the call does
		/// nothing.
		/// </summary>
		public override void ChangeWsCutOnRowAttached(int newWsIdCut)
		{
			if (GetRowAttached() != null)
			{
				((Nestdet_Row)GetRowAttached()).WS_ID = newWsIdCut;
			}
		}

		/// <summary>
		/// Returns true when no valid way links wsIdSrc to wsIdDest, meaning the entity must change
		/// way. The same workstation on both sides always gives false.
		/// </summary>
		public override bool NeedChangeWay(int wsIdSrc, int wsIdDest)
		{
			bool retVal = false;
			if (wsIdDest != wsIdSrc)
			{
				// In the new production mode a single query applies both workstation filters
				// together.
				if (Param.NewProdMod) {
					string filter = processProductionData.WsTable.GetWorkstationFilter(wsIdSrc) + " AND " +
					                        processProductionData.WsTable.GetWorkstationFilter(wsIdDest);
					DataRow[] rows = SelectWayValidRowsForWs(filter, true);
					return rows == null || rows.Length == 0;
				} else {
					// Otherwise the distinct WS_ID1 values valid for the source are joined into a
					// list such as "4, 7", and WayValidTable is searched for those WS_IDs on the
					// destination. With no valid source ways the list stays empty and false is
					// returned.
					DataRow[] wayValidRows = SelectWayValidRowsForWs(processProductionData.WsTable.GetWorkstationFilter(wsIdSrc), false);
					String filter = ""; 
					int ws1;
					List<int> vchkws = new List<int>();
					for (int i = 0; i < wayValidRows.Length; i++)
					{
						ws1 = wayValidRows[i]["WS_ID1"].ToInt32(0);
						if (!vchkws.Contains(ws1)) {
							if (vchkws.Count > 0) filter += ", ";
							filter += ws1;
							vchkws.Add(ws1);
						}
					}
					if (!String.IsNullOrEmpty(filter)) {
						String vdestFiltre =  processProductionData.WsTable.GetWorkstationFilter(wsIdDest);
						string validFilter = string.Format("WS_ID IN ({0}) AND {1}", filter, vdestFiltre);
						DataRow[] validRows = WayValidTable.SelectDataRows(validFilter);
						return validRows == null || validRows.Length == 0;
					}
				}
			}
			return retVal;
		}

		public override void GetListNestdetRow()
		{
			// The list is rebuilt on each call. It holds either nothing or a single entry for the
			// attached row with Qty 1.
			bradavanPeNestdetRow = new List<PENestdetRow>();
			if (GetRowAttached() != null)
			{
				PENestdetRow pnr = new PENestdetRow((Nestdet_Row)rowAttached);
				pnr.Qty = 1;
				bradavanPeNestdetRow.Add(pnr);
			}
		}

		/// <summary>
		/// Builds "COM, drawing, assembly, piece" from the attached row. A null, DBNull or empty
		/// drawing or assembly name leaves its slot blank, for example "C1, , A2, P3".
		/// </summary>
		protected override string GetDisplayName()
		{
			string dwgName = "";
			string assName = "";
			Nestdet_Row nr = GetRowAttached() as Nestdet_Row;
			if (!CompareFunctions.NullOrDbNull(nr.DWG_NAM) && nr.DWG_NAM.ToString() != string.Empty)
			{
				dwgName = nr.DWG_NAM.ToString();
			}
			if (!CompareFunctions.NullOrDbNull(nr.ASS_NAM) && nr.ASS_NAM.ToString() != string.Empty)
			{
				assName = nr.ASS_NAM.ToString();
			}
			return string.Format("{0}, {1}, {2}, {3}", nr.COM_NAM, dwgName, assName, nr.PCE_NAM);
		}
        
        /// <summary>
        /// Returns -1 when no row is attached, so callers can tell that case apart from a real
        /// length.
        /// </summary>
        public override double GetLength()
        {
            if (GetRowAttached() != null)
                return ((Nestdet_Row) GetRowAttached()).PCE_LEN.ToDouble(0);
            return -1;
        }
        
        /// <summary>
        /// Returns -1 when no row is attached; otherwise PCE_PDS is read as the weight.
        /// </summary>
        public override double GetWeight()
        {
            if (GetRowAttached() != null)
                return ((Nestdet_Row) GetRowAttached()).PCE_PDS.ToDouble(0);
            return -1;
        }
        /// <summary>
        /// Detects whether any processing step of this entity runs on a workstation with WS_CON
        /// equal to 1. While checking, subContractIds is refilled with the SUP_IDs from that step's tooling.
        /// </summary>
        public override bool SubContractWay()
        {
            bool retVal = false;
            // When subcontracting is off or no suppliers are loaded, false is returned and
            // subContractIds keeps whatever it held.
            if (Param.SubContracting && processProductionData.SupplierTable.Count > 0)
            {
                // subContractIds is reset on each call, so the supplier set holds only the result of the
                // latest check.
                subContractIds = new HashSet<int>();
                List<int> ids = new List<int>(); 
                // The first pass reads the processing rows stored for this entity. Each WS_ID1 is
                // recorded in ids so the second pass skips it, and WS_ID3 gives the workstation
                // that is checked for WS_CON 1.
                DataRow[] rowsPrefWay = processProductionData.ProcessingTable.SelectDataRows("PDE_ID = " + this.PDE_ID);
                for (int i = 0; i < rowsPrefWay.Length; i++)
                {
                    var row = rowsPrefWay[i];
                    ids.Add(row["WS_ID1"].ToInt32(0));
                    Ws_Row ws_Row = processProductionData.WsTable.FindPrimaryKey(row["WS_ID3"]);
                    if (ws_Row != null && ws_Row.WS_CON.ToInt32(0) == 1)
                    {
                        retVal = true;
                        // Tooling rows are found by PRC_ID equal to the processing's WS_ID1, and
                        // the SUP_IDs of all of them are collected.
                        DataRow[] tooling =
                            processProductionData.ProcessingToolingTable.SelectDataRows(
                                "PRC_ID = " + row["WS_ID1"]);
                        foreach (var dataRow in tooling)
                        {
                            subContractIds.Add(dataRow["SUP_ID"].ToInt32(0));
                        }
                    }
                }
                // The second pass reads links from ProcessingProdEntityTable whose WS_ID1 names a
                // processing row not seen above. That row is looked up by primary key and checked
                // the same way.
                rowsPrefWay = processProductionData.ProcessingProdEntityTable.SelectDataRows("PDE_ID = " + this.PDE_ID);
                for (int i = 0; i < rowsPrefWay.Length; i++)
                {
                    var row = rowsPrefWay[i];
                    if (ids.IndexOf(row["WS_ID1"].ToInt32(0))< 0)
                    {
                        Processing_Row processing_Row = processProductionData.ProcessingTable.FindPrimaryKey(row["WS_ID1"].ToInt32(0)); 
                        if (processing_Row != null)
                        {
                            ids.Add(processing_Row["WS_ID1"].ToInt32(0));
                            var ws = processProductionData.WsTable.FindPrimaryKey(processing_Row["WS_ID3"]);
                            if (ws != null && ws.WS_CON.ToInt32(0) == 1)
                            {
                                retVal = true;
                                DataRow[] tooling =
                                    processProductionData.ProcessingToolingTable.SelectDataRows(
                                        "PRC_ID = " + processing_Row["WS_ID1"]);
                                foreach (var dataRow in tooling)
                                {
                                    subContractIds.Add(dataRow["SUP_ID"].ToInt32(0));
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
