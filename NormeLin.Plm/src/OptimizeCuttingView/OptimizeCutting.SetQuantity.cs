/*
 * Keeps a nesting bar's quantity and its list of nested items consistent with the underlying data
 * rows. SetQuantity changes the bar count and passes the difference on to the nesting row's used
 * quantity and to each child item's used quantity. When a plate offcut is linked, that offcut's
 * used and available counts change too. It refuses increases that the nesting or any item cannot
 * cover. SetNestBarLinearNestingList swaps in a new item list, rewires its change events and
 * splits the items by flange. For alveolar nesting it then runs any pending recalculation or
 * reloads the slot workstation parameters, and both methods end by raising property-change
 * notifications.
 */
using System;
using System.Data;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.WSPARAM;

namespace NormeLin.Plm.OptimizeCuttingView
{
	public partial class OptimizeCutting: NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar
	{
		#region "NestBarLinearNestingList | LinearNestingList<OptimizeCuttingItem>"
		/// <summary>
		/// The increase path is all-or-nothing: every item is checked before any row is written.
		/// </summary>
		private void SetQuantity(int quantity)
		{
			// Captured before any write; it is the baseline for every delta below and for the
			// final change test at the end.
			int oldBQty = nestBarRow.BAR_QTY.ToInt32(0);
			
			if(this.isDisposed) throw(new ObjectDisposedException(Traduction.TradWord(1347579)));
			if(quantity <= 0) throw(new ArgumentOutOfRangeException());
			
			// In this mode the nesting, bar and used quantities are all set to the new value, and
			// only the first child absorbs the delta, so childRows must be non-empty. A quantity
			// above GetMaxNestingQuantity is ignored without error.
			if(NestDorrevikRow.NST_CTL.ToInt32(0) == 1)
			{
				if(quantity <= GetMaxNestingQuantity())
				{
					NestDorrevikRow.NST_QTY = quantity;
					nestBarRow.BAR_QTY = quantity;
					NestDorrevikRow.NST_USED_QTY = quantity;
					
					childRows[0].UpdateQtyGUID(quantity - oldBQty);
					childRows[0].NestDetRow.QTY_USE = childRows[0].NestDetRow.QTY_USE.ToInt32(0) + (quantity - oldBQty);
				}
			}
			else
			{
				// Decreases always pass this test; increases must stay within
				// GetMaxNestingQuantity, otherwise nothing changes.
				if(quantity < BAR_QTY.ToInt32(0) || quantity <= GetMaxNestingQuantity())
				{
					bool isIncrease = true;
					int[] addQties = new int[childRows.Count];
					int addItemQty = -1;
					// Units of the nesting not yet consumed; an increase must fit inside this.
					int addNstQty = NestDorrevikRow.NST_QTY.ToInt32(0) - NestDorrevikRow.NST_USED_QTY.ToInt32(0);
					
					if(quantity > oldBQty)
					{
						addItemQty = quantity - oldBQty;
						// Example: old 2 and new 5 give addItemQty 3; NST_QTY 10 with NST_USED_QTY
						// 6 leaves 4, so the increase may continue.
						if(addNstQty >= addItemQty)
						{
							int idIQty;
							for(idIQty = 0; idIQty < childRows.Count; idIQty++)
							{
								int res = childRows[idIQty].NestDetRow.NED_QTY.ToInt32(0) - childRows[idIQty].NestDetRow.QTY_USE.ToInt32(0);
								// Each bar carries ITM_QTY pieces of this item, so the item needs
								// ITM_QTY times the extra bars. Example: ITM_QTY 2, NED_QTY 20 and
								// QTY_USE 12 leave 8, enough for the 6 needed.
								int itemQty = childRows[idIQty].NestItemRow.ITM_QTY.ToInt32(0) * addItemQty;
								// The loop does not stop on a shortfall, so one notification is
								// raised for each item that falls short; addQties stays partly
								// filled but is never applied.
								if(res < itemQty)
								{
									isIncrease = false;
									OnPropertyChanged("QTY");
								}
								else
									addQties[idIQty] = itemQty;
							}
						}
						else
						{
							isIncrease = false;
						}
					}
					else if(quantity < oldBQty)
					{
						int idItemQty;
						int addReduceQty;
						isIncrease = false;
						addReduceQty = oldBQty - quantity;
						for(idItemQty = 0; idItemQty < childRows.Count; idItemQty++)
						{
							// Released pieces are the item's per-bar count times the bars removed;
							// the row and its GUID tracking get the same negative amount.
							childRows[idItemQty].NestDetRow.QTY_USE = childRows[idItemQty].NestDetRow.QTY_USE.ToInt32(0) - childRows[idItemQty].NestItemRow.ITM_QTY.ToInt32(0) * addReduceQty;
							childRows[idItemQty].UpdateQtyGUID(-(childRows[idItemQty].NestItemRow.ITM_QTY.ToInt32(0) * addReduceQty));
						}
						NestDorrevikRow.NST_USED_QTY = NestDorrevikRow.NST_USED_QTY.ToInt32(0) - addReduceQty;
						if(NestDorrevikRow.PLO_ID != DBNull.Value)
						{
							if(optimizeCuttingViewTable.PlateOffcutTable != null)
							{
								PlateOffcut_Row pltOffRow = optimizeCuttingViewTable.PlateOffcutTable.FindPrimaryKey(new object[]{NestDorrevikRow.PLO_ID.ToInt32(0)});
								if(pltOffRow != null)
								{
									pltOffRow.PLO_USED_QTY = pltOffRow.PLO_USED_QTY.ToInt32(0) - addReduceQty;
									// The available offcut count is recomputed from the new used
									// count and clamped at zero.
									pltOffRow.AVAILABLE_QTY = Math.Max(0, pltOffRow.PLO_QTY.ToInt32(0) - pltOffRow.PLO_USED_QTY.ToInt32(0));
								}
							}
						}
						nestBarRow.BAR_QTY = nestBarRow.BAR_QTY.ToInt32(0) - addReduceQty;
					}
					else
					{
						// Same quantity: no row changes, but the notification still fires.
						isIncrease = false;
						OnPropertyChanged("QTY");
					}
					
					// Reached only when the nesting and every item had room; addQties then holds
					// each item's share.
					if(isIncrease)
					{
						int idItemQty;
						for(idItemQty = 0; idItemQty < childRows.Count; idItemQty++)
						{
							childRows[idItemQty].NestDetRow.QTY_USE = childRows[idItemQty].NestDetRow.QTY_USE.ToInt32(0) + addQties[idItemQty];

							childRows[idItemQty].UpdateQtyGUID(addQties[idItemQty]);
						}
						
						NestDorrevikRow.NST_USED_QTY = NestDorrevikRow.NST_USED_QTY.ToInt32(0) + addItemQty;
						if(NestDorrevikRow.PLO_ID != DBNull.Value)
						{
							if(optimizeCuttingViewTable.PlateOffcutTable != null)
							{
								PlateOffcut_Row pltOffRow = optimizeCuttingViewTable.PlateOffcutTable.FindPrimaryKey(new object[]{NestDorrevikRow.PLO_ID.ToInt32(0)});
								if(pltOffRow != null)
								{
									pltOffRow.PLO_USED_QTY = pltOffRow.PLO_USED_QTY.ToInt32(0) + addItemQty;
									pltOffRow.AVAILABLE_QTY = Math.Max(0, pltOffRow.PLO_QTY.ToInt32(0) - pltOffRow.PLO_USED_QTY.ToInt32(0));
								}
							}
						}
						nestBarRow.BAR_QTY = nestBarRow.BAR_QTY.ToInt32(0) + addItemQty;
					}
				}
			}
			
			// Follow-up checks run only if the bar count actually moved, so a rejected or
			// unchanged request skips them.
			if(nestBarRow.BAR_QTY.ToInt32(0) != oldBQty)
			{
				CheckProductionEnabled();
				if(nestBarRow.BAR_CTL.ToInt32(0) == (int)BarState.Created)
				{
					CheckTrimCutSubBarState();
				}

				OnPropertyChanged("QTY");
			}
		}

		/// <summary>
		/// Does nothing when the same list instance is passed again.
		/// </summary>
		private void SetNestBarLinearNestingList(LinearNestingList<OptimizeCuttingItem> nbLnkBradavan)
		{
			if(childRows != nbLnkBradavan)
			{
				// Detach the handler from the outgoing list so its changes no longer reach
				// OnListChanged on this object.
				if(childRows != null)
					childRows.ListChanged -= new ListChangedEventHandler(OnListChanged);
				
				childRows = nbLnkBradavan;
				childRowsAileInf.Clear();
				childRowsAileSup.Clear();
				
				if(childRows != null)
				{
					foreach(OptimizeCuttingItem nbLnkItemDet in childRows)
					{
						// Web-flange items go to childRowsAileSup and all other flanges to
						// childRowsAileInf; both lists are rebuilt from scratch.
						if(nbLnkItemDet.Flange == Flange.Web)
							childRowsAileSup.Add(nbLnkItemDet);
						else
							childRowsAileInf.Add(nbLnkItemDet);
					}
				}
				// Alveolar nesting, either declared for the whole table or determined for this bar
				// when checking is needed; the same test repeats further down.
				if(optimizeCuttingViewTable.NestingType == ValvoNia.Base.Enums.NestingType.Alveolee || (optimizeCuttingViewTable.NestingType == ValvoNia.Base.Enums.NestingType.AlveolBeamCheckingNeeded && GetNestingType(nestBarRow) == ValvoNia.Base.Enums.NestingType.Alveolee))
				{
					// The beam definition is taken from the first item only.
					if(childRows != null && childRows.Count > 0 && linearNestingParameters != null)
						linearNestingParameters.AlveolBeamDefinition = childRows[0].AlveolBeamDefinition;
					linearNestingManager.NestingList = childRows;
					if(childRows != null)
						CheckItemsQtyUnitaire();
					RefreshOriginalProfileFrom();
				}
				
				// Cleared on every swap and refilled only in the slot branch below.
				notchSetupWorkstations.Clear();
				if(childRows != null)
				{
					// Through binding the list can lose items but not gain new ones.
					childRows.AllowNew = false;
					childRows.AllowRemove = true;
					childRows.ListChanged += new ListChangedEventHandler(OnListChanged);
				}
					
				// Only for a Created bar already tied to a nesting.
				if(BAR_STATE == BarState.Created && nestBarRow.NST_ID.IsNullOrDbNull() == false)
				{
					bool resRub = false;
					CheckRub(out resRub);
					// Uses the workstation of the first sousBarreObjects entry. sousBarreObjects is assumed non-empty here.
					NestingTraffic(sousBarreObjects[0].NestBarRow.WS_ID.ToInt32(0));
					GetOptimizeCuttingTrimCutSubBar();
				}
				CheckQuantityBar();
				if(optimizeCuttingViewTable.NestingType == ValvoNia.Base.Enums.NestingType.Alveolee || (optimizeCuttingViewTable.NestingType == ValvoNia.Base.Enums.NestingType.AlveolBeamCheckingNeeded && GetNestingType(nestBarRow) == ValvoNia.Base.Enums.NestingType.Alveolee))
				{
					if(nestBarRow.BAR_NEED_RECALC.ToInt32(0) > 0)
					{
						int wsId;
						
						// Change notifications from suspendManager are suspended while the production family
						// is updated.
						using(var suspendChange = suspendManager.StartSuspend())
						{
							UpdateProdFamily(nestBarRow.WS_ID);
						}

						// BAR_NEED_RECALC also selects the mode: 1 runs the sawing and destination
						// refresh, 2 only the production tempo, and any positive value runs the
						// common steps after.
						wsId = nestBarRow.BAR_NEED_RECALC.ToInt32(0);
						if(wsId == 1)
						{
							bool sawingNeeded = true;
							RefreshDestination();
							// Sawing is skipped only when all four hold: no beam definition, notch
							// neither Slot nor CutAndWork, no sawing macro or IsSawingToCheck
							// false, and no common cut.
							if(LinearNestingParameters == null || LinearNestingParameters.AlveolBeamDefinition == null)
							{
								if(nestBarRow.BAR_NOTCH.ToInt32(0) != (int)NestBarNotch.Slot && nestBarRow.BAR_NOTCH.ToInt32(0) != (int)NestBarNotch.CutAndWork)
								{
									if(nestBarRow.BAR_SAWING_MACRO.ToInt32(0) <= 0 || !IsSawingToCheck())
									{
										if(linearNestingParameters == null || linearNestingParameters.CommonCut == false)
										{
											sawingNeeded = false;
										}
									}
								}
							}
							
							if(sawingNeeded)
							{
								RefreshOriginalProfileFrom();
								OptimizeCuttingSawingCalcul(nestBarRow.BAR_NOTCH.ToInt32(0), nestBarRow.BAR_SAWING_MACRO.ToInt32(0));
							}

							// For BAR_CTL 3 the nesting's sub-bar flag is cleared, then BAR_CTL is
							// reset to 0 unless exactly one item row with BAR_CTL 2 exists whose
							// detail row is missing or has NED_CTL 3.
							if(nestBarRow.BAR_CTL.ToInt32(0) == 3)
							{
								DataRow[] currDorrevik = optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows("NEST_SOUS_BAR = 1 AND NST_ID = " + nestBarRow.NST_ID);

								if(currDorrevik.Length > 0)
								{
									currDorrevik[0]["NEST_SOUS_BAR"] = 0;
								}

								DataRow[] barrow = optimizeCuttingViewTable.NestItemTable.SelectDataRows("BAR_ID = " + nestBarRow.BAR_ID);

								if(barrow.Length			== 1 && 
								   barrow[0]["BAR_CTL"].ToInt32(0)	== 2)
								{
									DataRow[] paretns = optimizeCuttingViewTable.NestDetTable.SelectDataRows("NED_ID = " + barrow[0]["NED_ID"]);

									if(paretns.Length > 0 &&
										paretns[0]["NED_CTL"].ToInt32(0) != 3)
									{
										this.nestBarRow.BAR_CTL = 0;
									}
								}
								else
									this.nestBarRow.BAR_CTL = 0;
							}
						}
						else if(wsId == 2)
						{
							UpdateProductionTempo();
						}
						
						// Common steps after either recalculation mode, in this order: child
						// order, length, trim-cut state, manager, drilling.
						UpdateChildRowOrder(true);
						ComputeLength(false, false);
						
						CheckTrimCutState();
						
						UpdateManager();
						UpdateNestBarDrill();
						
						// A non-null Error marks the bar invalid; the recalc flag is cleared
						// either way, so the recalculation runs once.
						if(Error != null)
							nestBarRow.BAR_NO_VALID = 1;
						nestBarRow.BAR_NEED_RECALC = 0;
					}
					else if(nestBarRow.BAR_NOTCH.ToInt32(0) == (int)NestBarNotch.Slot)
					{
						// Slot bars with no pending recalculation reload workstation parameters
						// into fields; missing values fall back to 0 or false.
						doubleValue08 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_DIME_MOTIF_CARRE", WsParamType.Numeric).ToDouble(0d);
						doubleValue16 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_MIN_X", WsParamType.Numeric).ToDouble(0d);
						flag14 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_DECOUPEE", WsParamType.Numeric).ToBoolean(false);
						flag16 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_RANG_STOCK", WsParamType.Numeric).ToBoolean(false);
						doubleValue09 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_PERTE_STOCK", WsParamType.Numeric).ToDouble(0d);
						flag15 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_RET_AU_FORMAT", WsParamType.Numeric).ToBoolean(false);
						doubleValue13 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_RET_X", WsParamType.Numeric).ToDouble(0d);
						doubleValue10 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_NX_MIN", WsParamType.Numeric).ToDouble(0d);
						doubleValue15 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_NEST_NX_MAX", WsParamType.Numeric).ToDouble(0d);
						doubleValue14 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_NEST_X_MIN", WsParamType.Numeric).ToDouble(0d);
						flag17 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_NEST_DEC", WsParamType.Numeric).ToBoolean(false);
						doubleValue12 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_PERE_DEC_MIN_X", WsParamType.Numeric).ToDouble(0d);
						doubleValue11 = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "WS_PLAQ_PERE_DEC_MAX_X", WsParamType.Numeric).ToDouble(0d);
						
						// Comma-separated setup workstation codes; a code that does not parse
						// becomes 0 through ToInt32(0).
						String[] workShops = optimizeCuttingViewTable.WsParamTable.GetParameterValue(NestBarRow.WS_ID.ToInt32(0), "WS_CODE_MACRO_AUTOMATIQUE", WsParamType.Multi).ToString().Split(new Char[]{','});
						for(int idWS = 0; idWS < workShops.Length; idWS++)
						{
							string workShopCode = workShops[idWS];

							notchSetupWorkstations.Add((SetupWorkstation)workShopCode.ToInt32(0));
						}
						
						RefreshOriginalProfileFrom();
					}
				}
				
				// Runs on every swap, alveolar or not.
				UpdateKerfList();
				OnPropertyChanged("GCpNestLNL");
			}
		}
		#endregion
	}
}
