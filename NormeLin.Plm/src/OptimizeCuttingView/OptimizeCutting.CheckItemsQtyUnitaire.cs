/*
 * Expands bar child items whose quantity is above one into single-unit items, and resolves the
 * bar's workstation settings. The split runs only when the bar's control code is not sawing and
 * either the notch or sawing-macro settings apply and the bar has notches, or the nesting
 * parameters have an alveol beam definition or common cut. After any split, child order, length,
 * suspend state and bar location are updated in that order. The workstation row is looked up by
 * the bar's WS_ID, which drives the parameter loading, the filtered cut and hole paramset views,
 * the workstation type and the kerf list.
 */
using ValvoNia.Base;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using System;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using System.Data;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Windows.Forms;
using NormeLin.Plm.LinearNesting;
using ValvoNia.Services.Cad;
using NormeLin.Plm.Extensions;

namespace NormeLin.Plm.OptimizeCuttingView
{
	public  partial class OptimizeCutting : OptimizeCuttingViewRow, ValvoNia.Base.Collections.IExpandParentObject<OptimizeCuttingItem>, ValvoNia.Base.Collections.IExpandParentObject,  ValvoNia.Base.Collections.IExpandObject, ILinearNestingBar, ILinearNestingProfile, System.ComponentModel.INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
	{

		public void CheckItemsQtyUnitaire()
		{
			if(NestBarRow.BAR_CTL.ToInt32(0) != (int)BAR_CTL_CODE.Sawing && 
				(((BAR_NOTCH.ToInt32(0) == (int)BAR_NOTCH_CODE.Punching ||
				BAR_NOTCH.ToInt32(0) == (int)BAR_NOTCH_CODE.Drilling ||
				BAR_SAWING_MACRO.ToInt32(0) > 0) && HaveNotch())
				|| ( LinearNestingParameters != null && (LinearNestingParameters.AlveolBeamDefinition != null || LinearNestingParameters.CommonCut))))
				{
				var tmp = suspendManager.IsSuspend;
				var changed = false;
				// Iterates a snapshot because AddPart inserts into childRows during the loop; the index
				// is re-read each pass since earlier inserts shift positions.
				var items = childRows.ToArray();
				for (int i = 0; i < items.Length; i++)
				{
					var item = items[i];
					var idx = childRows.IndexOf(item);
					// An item with quantity 3 keeps one unit through SetQtyUnitaire, and the inner
					// loop (c = 2 and 3) adds two more parts at its index, giving three single
					// parts.
					if (item.Quantity > 1)
					{
						// Suspension is cleared before splitting; the value saved in tmp is put
						// back after the order and length are updated.
						suspendManager.IsSuspend = false;
						// Quantity is read before SetQtyUnitaire so the loop count uses the
						// original value.
						var qt = item.Quantity;
						item.SetQtyUnitaire(nestBarRow.BAR_QTY.ToInt32(0));
						for (int c = 2; c <= qt; c++)
						{
							AddPart(item.NestDetRow, idx, item.Flange, -1, false);
						}
						changed = true;
					}
				}
				if (changed)
				{
					UpdateChildRowOrder(true);
					ComputeLength(false, false);
					suspendManager.IsSuspend = tmp;
					SetBarLocation();
				}
			}
		}

		/// <summary>
		/// Lazily resolves the workstation on first use; wsType keeps its previous value if the
		/// workstation is not found.
		/// </summary>
		private ValvoNia.Base.WorkstationType.WsType GetWsType()
		{
			if (wsRow == null)
			{
				init();
			}
			return wsType;
		}

		private void init(bool forceRefresh = false)
		{
			// A WS_ID with no matching key leaves wsRow null, so the views become null and wsType
			// keeps its value.
			wsRow = OptimizeCuttingViewTable.WsTable.FindPrimaryKey(nestBarRow.WS_ID.ToInt32(0));

			// With forceRefresh set, workstation parameters are not reloaded, but the views and
			// kerf list are still rebuilt.
			if (forceRefresh == false)
			{
				if (wsRow != null && this.OptimizeCuttingViewTable.WsParamTable != null)
				{
					LoadWorkstationParameters();
				}
			}

			if (wsRow != null)
			{
				dataView01 = new DataView(OptimizeCuttingViewTable.WsCutParamsetTable.GetTable());
				dataView02 = new DataView(OptimizeCuttingViewTable.WsHoleParamsetTable.GetTable());
				dataView01.RowFilter = lm.iwe(1396395) + nestBarRow.WS_ID;
				dataView02.RowFilter = lm.iwe(1396395) + nestBarRow.WS_ID;
				wsType = (ValvoNia.Base.WorkstationType.WsType)wsRow.WS_TYP.ToInt32(0);
			}
			else {
				dataView01 = null;
				dataView02 = null;
			}
			// Runs whether or not the workstation was found.
			UpdateKerfList();
		}

		public void ReInitWsParams()
		{
			ApplyWorkstation(nestBarRow.WS_ID);
			nestBarRow.BAR_FORC_PRM = 0;
		}
	}
}
