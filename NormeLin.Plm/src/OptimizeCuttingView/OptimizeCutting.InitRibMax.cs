/*
 * Keeps a nested bar's cut data in step with its stock and its sub bars. The rib values come from
 * the bar row or from the profile's scrap rule at the stock length, and both are zero for
 * cut-to-length bars. SetStockItem moves the bar's quantity from one stock row, and its plate
 * offcut, to another, and puts every count back if any step throws. CreateSousBarreTWithPart
 * matches sousBarreObjects against sousBarreItems: it updates matches, creates part and assembly
 * rows for new sub bars, and deletes the rows of items no sub bar claims.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using NormeLin.Base.Profile;

using Jalvavel.Processes.Base;
using NormeLin;

using NormeLin.Plm.Production;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Plate_Offcut;
using ValvoNia.Services.Cad;
using static NormeLin.Plm.LinearNesting.ILinearNestingProfile;
using static NormeLin.Plm.LinearNesting.ILinearNestingBar;
using Newtonsoft.Json;
using NormeLin.Base;
using ValvoNia.Base;

namespace NormeLin.Plm.OptimizeCuttingView
{
	public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
	{
		public void InitRibMax()
		{
			if (!IsCutToLength)
			{
				// The write runs inside a suspend scope, and the stored value is the profile's
				// maximum scrap at the current stock length.
				using (suspendManager.StartSuspend())
					nestBarRow.BAR_RIB_MAX = profileRow.GetMaxScrapValue(NestDorrevikRow.NST_LEN.ToDouble());
			}
		}

		public double GetBarRibMax()
		{
			if (IsCutToLength)
			{
				return 0;
			}
			return nestBarRow.BAR_RIB_MAX.ToDouble();
		}

		public double GetProfileRibMax()
		{
			if (IsCutToLength)
			{
				return 0;
			}
			// When a parent exists, its profile row is used instead of this bar's own profile.
			return ((ParentOptimizeCutting == null) ? profileRow : ParentOptimizeCutting.profileRow).GetMaxScrapValue(NestDorrevikRow.NST_LEN.ToDouble(0));
		}

		public void SetStockItem(Neststk_Row newNestDorrevikRow)
		{
			if (newNestDorrevikRow == null)
			{
				throw new ArgumentNullException();
			}
			// Choosing the stock row that is already assigned does nothing, and no counts change.
			if (newNestDorrevikRow.NST_ID.ToInt32() == NestDorrevikRow.NST_ID.ToInt32())
			{
				return;
			}
			// The new stock must have enough free pieces for the whole bar quantity, or the call
			// returns without any change. For example, NST_QTY 10, NST_USED_QTY 7 and BAR_QTY 3
			// gives 3 >= 3, so it is accepted; with NST_USED_QTY 8 it is rejected.
			if (newNestDorrevikRow.NST_QTY.ToInt32() - newNestDorrevikRow.NST_USED_QTY.ToInt32() >= nestBarRow.BAR_QTY.ToInt32())
			{
				// The old row and the original used counts are captured before any write, so the
				// catch block can restore them.
				Neststk_Row nestDorrevikRow = NestDorrevikRow;
				var oldNstId = nestBarRow.NST_ID;
				var oldUsedQty = nestDorrevikRow.NST_USED_QTY;
				var newUsedQty = newNestDorrevikRow.NST_USED_QTY;
				PlateOffcut_Row plateOffcut_Row = null;
				PlateOffcut_Row plateOffcut_Row2 = null;
				try
				{
					nestBarRow.NST_ID = newNestDorrevikRow.NST_ID;
					SetNestDorrevikRow(newNestDorrevikRow);
					// The old row is captured in a local because SetNestDorrevikRow has already
					// replaced NestDorrevikRow; the bar quantity is released from that old row
					// here.
					nestDorrevikRow.NST_USED_QTY = nestDorrevikRow.NST_USED_QTY.ToInt32() - nestBarRow.BAR_QTY.ToInt32();
					if (optimizeCuttingViewTable.PlateOffcutTable != null && nestDorrevikRow.PLO_ID != DBNull.Value)
					{
						plateOffcut_Row = optimizeCuttingViewTable.PlateOffcutTable.FindPrimaryKey(nestDorrevikRow.PLO_ID.ToInt32());
						if (plateOffcut_Row != null)
						{
							plateOffcut_Row.PLO_USED_QTY = plateOffcut_Row.PLO_USED_QTY.ToInt32() - nestBarRow.BAR_QTY.ToInt32();
							// AVAILABLE_QTY is clamped at zero, so an offcut whose used count
							// exceeds PLO_QTY shows 0 rather than a negative number.
							plateOffcut_Row.AVAILABLE_QTY = Math.Max(0, plateOffcut_Row.PLO_QTY.ToInt32() - plateOffcut_Row.PLO_USED_QTY.ToInt32());
						}
					}
					newNestDorrevikRow.NST_USED_QTY = newNestDorrevikRow.NST_USED_QTY.ToInt32() + nestBarRow.BAR_QTY.ToInt32();
					if (newNestDorrevikRow.PLO_ID != DBNull.Value && optimizeCuttingViewTable.PlateOffcutTable != null)
					{
						plateOffcut_Row2 = optimizeCuttingViewTable.PlateOffcutTable.FindPrimaryKey(newNestDorrevikRow.PLO_ID.ToInt32());
						if (plateOffcut_Row2 != null)
						{
							plateOffcut_Row2.PLO_USED_QTY = plateOffcut_Row2.PLO_USED_QTY.ToInt32() + nestBarRow.BAR_QTY.ToInt32();
							plateOffcut_Row2.AVAILABLE_QTY = Math.Max(0, plateOffcut_Row2.PLO_QTY.ToInt32() - plateOffcut_Row2.PLO_USED_QTY.ToInt32());
						}
					}
					ComputeLength();
					RaiseNestDorrevikRowChanged(nestDorrevikRow, newNestDorrevikRow);
				}
				catch
				{
					// Each change is reversed in turn: the ID, the row reference and both used
					// counts go back to their captured values, and each offcut that was found gets
					// the opposite adjustment.
					nestBarRow.NST_ID = oldNstId;
					SetNestDorrevikRow(nestDorrevikRow);
					nestDorrevikRow.NST_USED_QTY = oldUsedQty;
					newNestDorrevikRow.NST_USED_QTY = newUsedQty;
					if (plateOffcut_Row != null)
					{
						plateOffcut_Row.PLO_USED_QTY = plateOffcut_Row.PLO_USED_QTY.ToInt32() + nestBarRow.BAR_QTY.ToInt32();
						plateOffcut_Row.AVAILABLE_QTY = Math.Max(0, plateOffcut_Row.PLO_QTY.ToInt32() - plateOffcut_Row.PLO_USED_QTY.ToInt32());
					}
					if (plateOffcut_Row2 != null)
					{
						plateOffcut_Row2.PLO_USED_QTY = plateOffcut_Row2.PLO_USED_QTY.ToInt32() - nestBarRow.BAR_QTY.ToInt32();
						plateOffcut_Row2.AVAILABLE_QTY = Math.Max(0, plateOffcut_Row2.PLO_QTY.ToInt32() - plateOffcut_Row2.PLO_USED_QTY.ToInt32());
					}
					// The exception is rethrown after the rollback, so callers still see the
					// failure.
					throw;
				}
			}
		}

		public int GetNestBarLeftQty()
		{
			int usedQty = 0;
			if (processingMonitorView != null)
			{
				foreach (Processing_Monitor_Row processing_Monitor_Row in processingMonitorView)
				{
					usedQty += processing_Monitor_Row.PCM_QTY.ToInt32();
				}
			}
			// This is BAR_QTY minus the PCM_QTY total of the processing monitor rows, floored at
			// zero. For example, BAR_QTY 5 with monitor rows of 2 and 4 gives -1, which is
			// returned as 0.
			int leftQty = BAR_QTY.ToInt32() - usedQty;
			if (leftQty < 0)
			{
				leftQty = 0;
			}
			return leftQty;
		}

		public void CheckBar()
		{
			// The cached wsRow and both data views are cleared before RecheckBar runs, then the
			// drill data is updated.
			wsRow = null;
			dataView01 = null;
			dataView02 = null;
			RecheckBar();
			UpdateNestBarDrill();
		}

		public PartBarState HaveT()
		{
			// When this condition holds, the result is T if any child's NestDetRow.IsT() is true
			// and No otherwise; the group macro check below is not reached.
			if (NestDorrevikRow.IsI() && (splitT != SplitT.No || flag12))
			{
				bool hasT = false;
				foreach (OptimizeCuttingItem item in childRows)
				{
					if (item.NestDetRow.IsT())
					{
						hasT = true;
					}
				}
				return hasT ? PartBarState.T : PartBarState.No;
			}
			if (flag19 && groupMacroLists != null)
			{
				foreach (GroupMacroList groupMacroList in groupMacroLists)
				{
					// GroupMacro is returned as soon as one list holds more than one entry.
					if (groupMacroList.Count > 1)
					{
						return PartBarState.GroupMacro;
					}
				}
			}
			return PartBarState.No;
		}

		public void CreateSousBarreTWithPart(CamFromManager getCamAutoMark)
		{
			bool removed = false;
			// An empty sub bar list triggers ComputeLength first, so that the list is filled
			// before matching.
			if (sousBarreObjects.Count == 0)
			{
				ComputeLength();
			}
			foreach (SousBar item in sousBarreObjects)
			{
				if (item.NestBarRow != null)
				{
					bool isNew = true;
					for (int i = 0; i < sousBarreItems.Count; i++)
					{
						// Sub bars are matched to existing items by comparing the bar's BAR_ID
						// with the item's BAR_IDS.
						if (item.NestBarRow.BAR_ID.ToInt32() == sousBarreItems[i].BAR_IDS.ToInt32())
						{
							SousBarreItem[i].ITM_ORD = item.Ord;
							Part_Row partRowBarre = optimizeCuttingViewTable.GetPartRowBarre(item.NestBarRow.BAR_ID);
							if (partRowBarre == null)
							{
								// Without a part row, the loop breaks with isNew still true, so
								// this sub bar goes through the creation branch below.
								break;
							}
							partRowBarre.PCE_LEN = item.Length;
							NestBar_Row nestBar_Row = optimizeCuttingViewTable.NestBarTable.FindPrimaryKey(SousBarreItem[i].BAR_IDS);
							nestBar_Row.SetNestingResult(item.BarLocation);
							BuildSubBarCam(item, partRowBarre, nestBar_Row, getCamAutoMark);
							isNew = false;
							break;
						}
					}
					if (isNew)
					{
						// Only the first nest item row found for this bar and sub bar pair is
						// added to the list.
						DataRow[] nestItemRows = optimizeCuttingViewTable.NestItemTable.SelectDataRows($"BAR_ID = {nestBarRow.BAR_ID}" + $" and BAR_IDS = {item.NestBarRow.BAR_ID}");
						if (nestItemRows != null && nestItemRows.Length != 0)
						{
							NestItem_Row newRow = nestItemRows[0].ToSpRow<NestItem_Row>();
							SousBarreItem.Add(newRow);
						}
						Part_Row part_Row = new Part_Row(optimizeCuttingViewTable.PartTable.GetTable());
						part_Row.PCE_NAM = item.NestBarRow.BAR_ID;
						// COM_ID comes from the only project when there is exactly one, and
						// otherwise from the first project with ACTIVE = 1.
						if (optimizeCuttingViewTable.ProjectTable.Count() == 1)
						{
							part_Row.COM_ID = optimizeCuttingViewTable.ProjectTable[0].COM_ID;
						}
						else
						{
							part_Row.COM_ID = optimizeCuttingViewTable.ProjectTable.SelectFirst("ACTIVE = 1")["COM_ID"];
						}
						part_Row.PRF_ID = PRF_ID;
						part_Row.MAT_ID = MAT_ID;
						part_Row.PCE_CAT = 0;
						part_Row.PCE_LEN = item.Length;
						// MAT_ID and TRT_ID fall back to the first item's detail row when this bar
						// has none, so item.Items must not be empty.
						if (part_Row.MAT_ID == DBNull.Value)
						{
							part_Row.MAT_ID = item.Items[0].NestDetRow.MAT_ID;
						}
						part_Row.GRP_ID = item.Items[0].NestDetRow.GRP_ID;
						part_Row.PCE_MAN = 1;
						part_Row.TRT_ID = TRT_ID;
						if (part_Row.TRT_ID == DBNull.Value)
						{
							part_Row.TRT_ID = item.Items[0].NestDetRow.TRT_ID;
						}
						part_Row.PCE_DORREVIK = 0;
						if (item.NestBarRow is NestBarRowPart)
						{
							((NestBarRowPart)item.NestBarRow).PartRow = part_Row;
						}
						optimizeCuttingViewTable.PartTable.NewRow(part_Row);
						// The new part is linked to the first assembly with quantity 1, through
						// both a KeyAss row and a KeyAss_Item row.
						KeyAss_Row keyAssRow = new KeyAss_Row(optimizeCuttingViewTable.KeyAssTable.GetTable())
						{
							ASS_ID = optimizeCuttingViewTable.AssemblyTable[0].ASS_ID,
							PCE_ID = part_Row.PCE_ID,
							KEYR_QTY = 1
						};
						optimizeCuttingViewTable.KeyAssTable.NewRow(keyAssRow);
						KeyAss_Item_Row keyAssItemRow = new KeyAss_Item_Row(optimizeCuttingViewTable.KeyAssItemTable.GetTable())
						{
							ASS_ID = optimizeCuttingViewTable.AssemblyTable[0].ASS_ID,
							PCE_ID = part_Row.PCE_ID
						};
						optimizeCuttingViewTable.KeyAssItemTable.NewRow(keyAssItemRow);
						if (!flag28)
						{
							// This clears the parameter itself, so every later sub bar in this
							// loop, including matched ones, also gets a null CAM source.
							getCamAutoMark = null;
						}
						BuildSubBarCam(item, part_Row, item.NestBarRow, getCamAutoMark);
					}
				}
			}
			// The loop runs backwards, so RemoveAt does not shift entries that have not been
			// visited yet.
			for (int index = sousBarreItems.Count - 1; index >= 0; index--)
			{
				bool isOrphan = true;
				NestBar_Row nestBar_Row2 = optimizeCuttingViewTable.NestBarTable.FindPrimaryKey(sousBarreItems[index].BAR_IDS);
				foreach (SousBar item2 in sousBarreObjects)
				{
					// Rows are compared by reference, not by BAR_ID.
					if (item2.NestBarRow == nestBar_Row2)
					{
						isOrphan = false;
						break;
					}
				}
				if (isOrphan)
				{
					Part_Row partRowBarre2 = optimizeCuttingViewTable.GetPartRowBarre(nestBar_Row2.BAR_ID);
					if (partRowBarre2 != null)
					{
						DataRow[] keyAssItemRows = optimizeCuttingViewTable.KeyAssItemTable.SelectDataRows("TABLE_KEY = " + optimizeCuttingViewTable.AssemblyTable[0].ASS_ID + "and PCE_ID = " + partRowBarre2.PCE_ID);
						for (int j = 0; j < keyAssItemRows.Length; j++)
						{
							KeyAss_Item_Row keyAss_Item_Row = keyAssItemRows[j].ToSpRow<KeyAss_Item_Row>();
							if (keyAss_Item_Row != null)
							{
								optimizeCuttingViewTable.KeyAssItemTable.Remove(keyAss_Item_Row);
							}
						}
						KeyAss_Row key_Ass_Row = optimizeCuttingViewTable.KeyAssTable.FindPrimaryKey(optimizeCuttingViewTable.AssemblyTable[0].ASS_ID, partRowBarre2.PCE_ID);
						if (key_Ass_Row != null)
						{
							OptimizeCuttingViewTable.KeyAssTable.Remove(key_Ass_Row);
						}
					}
					// The nest bar, the nest item and the list entry are removed even when no part
					// row was found.
					optimizeCuttingViewTable.NestBarTable.Remove(nestBar_Row2);
					optimizeCuttingViewTable.NestItemTable.Remove(sousBarreItems[index]);
					SousBarreItem.RemoveAt(index);
					removed = true;
				}
			}
			// Child order and bar locations are recomputed only when at least one orphan was
			// removed.
			if (removed)
			{
				UpdateChildRowOrder();
				SetBarLocation();
			}
		}

		public void Optimize()
		{
			// SuspendManagerUpdating is set only while OptimizeParts runs, and is cleared before
			// the length is recomputed and the trim cut state is checked.
			SuspendManagerUpdating = true;
			OptimizeParts();
			SuspendManagerUpdating = false;
			ComputeLength(false, false);
			CheckTrimCutState();
		}
	}
}
