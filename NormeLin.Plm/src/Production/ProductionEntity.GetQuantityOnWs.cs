/*
 * Works out how many pieces of this production entity are at a workstation, and finds processing
 * rows at a workstation that came from a transformation. Every method queries the shared
 * processProductionData tables, filtered by this entity's PDE_ID and a WS_ID. GetQuantityOnWs adds
 * up or reduces row quantities. The two finders compare TransSource_Id against the first
 * "ProcessingTrans" child row.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;

namespace NormeLin.Plm.Production
{
	[DebuggerDisplay("DisplayName={this.DisplayName}")]
	public abstract partial class ProductionEntity : IDisposable
	{
		public int GetQuantityOnWs(int wsId, bool removeProduction = false)
		{
			var qty = 0;
			var wsType = (ValvoNia.Base.WorkstationType.WsType) processProductionData.WsTable.FindPrimaryKey(wsId).WS_TYP.ToInt32();
			List<int> workstation;
			// For Konfektion or Zusammenbau stations, the quantity is summed over every
			// workstation that GetWorkstation returns for wsId, not just wsId itself.
			if (wsType == ValvoNia.Base.WorkstationType.WsType.Konfektion || wsType == ValvoNia.Base.WorkstationType.WsType.Zusammenbau)
			{
				workstation = processProductionData.WsTable.GetWorkstation(wsId);
				for (var i = 0; i < workstation.Count; i++)
				{
					var rows = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {PDE_ID} and WS_ID = {workstation[i]}");
					if (rows?.Length > 0)
					{
						var row = rows[0];
						var rr = row.GetChildRows("ProcessingTrans");
						if (rr != null && rr.Length > 0)
						{
							var proc = processProductionData.ProcessingTable.FindPrimaryKey(rr[0]["Prozess_ID"]);
							// A row with a transfer counts only when the transfer's source
							// processing sits on a workstation outside this group, so moves inside
							// the group are not counted.
							if (proc != null && workstation.IndexOf(proc.WS_ID.ToInt32()) == -1)
							{
								qty += row["Quantity"].ToInt32();
							}
						}
						else
						{
							// Rows with no transfer child count in full.
							qty += row["Quantity"].ToInt32();
						}
					}
				}
			}
			else
			{
				var processings =
					processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {PDE_ID} and WS_ID = {wsId}");
				if (processings != null && processings.Length > 0)
				{
					var quantity = processings[0]["Quantity"].ToInt32();
					// Reduces the first row's Quantity by one per monitor entry, then by the
					// summed PMM_QTY and CHD_QTY. For example, 10 with 2 monitor rows, PMM_QTY 3
					// and CHD_QTY 1 gives 4.
					if (removeProduction)
					{
						var mons =
							processProductionData.ProcessingMonitor.Select(
								$"Processing_ID = {processings[0]["Processing_ID"].ToInt32()}");
						if (mons != null && mons.Length > 0)
						{
							quantity -= mons.Length;
						}

						var monsMan = processProductionData.ProcessingMonitorMan.Select(
							$"Processing_ID = {processings[0]["Processing_ID"].ToInt32()}");
						if (monsMan != null && monsMan.Length > 0)
						{
							quantity -= monsMan.Sum(p => p.PMM_QTY.ToInt32());
						}

						var rows =
							processProductionData.CheckingProductionDetTable.Select(
								$"Processing_ID = {processings[0]["Processing_ID"].ToInt32()}");
						if (rows != null && rows.Length > 0)
						{
							quantity -= rows.Sum(d => d.CHD_QTY.ToInt32());
						}
					}

					return quantity;
				}
			}

			// Also stays 0 when no processing row matches.
			return qty;
		}

		#region Workstation

		public Processing_Row FindProcessingTransform(int wsId)
		{
			var items =
				processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {PDE_ID} and WS_ID = {wsId}");
			if (items != null)
			{
				foreach (var item in items)
				{
					var rows = item.GetChildRows("ProcessingTrans");
					if (rows != null && rows.Length > 0)
					{
						// Returns the first row whose own TransSource_Id differs from that of its
						// first transfer row, or null if there is none.
						if (item["TransSource_Id"].ToInt32() != rows[0]["TransSource_Id"].ToInt32())
						{
							return item.ToSpRow<Processing_Row>();
						}
					}
				}
			}

			return null;
		}

		public Processing_Row FindNextProcessing(Processing_Row sourceProcessing, int wsId, out bool didTransform)
		{
			didTransform = false;
			Processing_Row targetProcessing = null;
			var items =
				processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {PDE_ID} and WS_ID = {wsId}");
			if (items != null && items.Length > 0)
			{
				targetProcessing = items[0].ToSpRow<Processing_Row>();
				var rows = items[0].GetChildRows("ProcessingTrans");
				if (rows != null)
				{
					// Only the first matching row is checked: didTransform is set when its first
					// transfer came from a different entity than this one.
					if (rows.Length > 0 && rows[0]["TransSource_Id"].ToInt32() != PDE_ID.ToInt32())
					{
						didTransform = true;
					}
				}
			}

			return targetProcessing;
		}

		#endregion
	}
}
