/*
 * Places as many copies of a piece as fit on this bar, one placement per loop pass, each placement
 * adding _barQty to partAuto.QtyUse. Before the loop _barQty may be raised so the piece is nested
 * as a packet of stacked bars, or lowered to the pieces still left. On an empty bar the first item
 * is seeded; when the end item and the piece are both NoCut the bar is extended, and otherwise
 * every authorized RetState pair of end item and new item is tried and the one with the most Scrap
 * kept. When the remainder no longer fits, Cut may split the piece: one half stays and the other
 * goes back to partAuto as an available cut part. A true result spreads any _barQty change to
 * stock and other pieces; a false one rolls _barQty and the secondary workstation back.
 */
#nullable disable
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.LinearNesting;
using WorkstationType = ValvoNia.Base.WorkstationType;

namespace NormeLin.Plm.LinearAuto;

public partial class LinearNestingBarAuto : ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, IDisposable, ICacheObject
{
	/// <summary>
	/// Returns true only when the bar holds more items than on entry; on false, _barQty and a secondary
	/// workstation set here are restored so the call leaves no trace on them.
	/// </summary>
	public bool AddPartAuto(PartAuto partAuto, LinearAuto linearAuto, bool lastPart, Func<PartAuto, double, double, double?> getCutLength)
    {
		// Length getCutLength proposes for splitting the piece; null means no split is tried.
		double? tailCutLength = null;
		// Ret state from GetDefaultRet, applied to the left half after a split in the ret-state
		// branch.
		PartRetState? tailRetState = null;
		// True when the small part sits at MinBarIndex; after a split it keeps the right half on
		// the bar and returns the left half, and the other way round when false.
		bool isSmallPartInBarMin = false;
		int cutCountMax = linearAuto.LinearParameter.CutCountMax;
		// A piece longer than twice _profileAuto.MaxLenAppro lifts the cut limit to 99 so it can still be
		// split across bars.
		if (2.0 * _profileAuto.MaxLenAppro < partAuto.PCE_LEN)
		{
			// Example: with MaxLenAppro 6000 and PCE_LEN 13000, 12000 < 13000, so the limit
			// becomes 99.
			cutCountMax = 99;
		}
		// -1 means _barQty was not lowered below; a positive value is _barQty before lowering.
		int savedCutCount = -1;
		// -1 means the packet block did not raise _barQty; a positive value is _barQty before
		// raising.
		int packetCutCount = -1;
		bool handleSingleWsFirstItem = false;
		if (WsAutoSec == null && partAuto.WsAutoSec != null)
		{
			// Marks that the bar took the piece's secondary workstation, so a false return clears
			// it again.
			handleSingleWsFirstItem = true;
			WsAutoSec = partAuto.WsAutoSec;
		}
		else if (partAuto.WsAutoSec != null && partAuto.WsAutoSec != WsAutoSec)
		{
			// A bar has one secondary workstation, so a piece needing another one cannot share it.
			throw new InvalidOperationException();
		}
		// Items on entry; the result and the DecreaseQty step both compare against this count.
		int count = _items.Count;
		// Packet nesting needs an empty bar of one copy, no cutting and not the last part, plus a
		// piece with more than one copy left that either runs under ResultPriority 3 or manual
		// choice without solutions, or has no cut angle and a row in DtPartOKForPacket for its
		// PCE_ID and this workstation.
		if (!lastPart && !linearAuto.LinearParameter.CutParts && count == 0 && (WsAuto.CncPacket || linearAuto.LinearParameter.ResultPriority[0] == 3) && _barQty == 1 && (linearAuto.LinearParameter.AuthorizedTime > 0 || linearAuto.LinearParameter.ResultPriority[0] == 3) && Completed && (((linearAuto.LinearParameter.ResultPriority[0] == 3 || linearAuto.LinearParameter.ManualChoice && _profileAuto.Solutions.Count == 0) && partAuto.RemainingQty > 1) || (!partAuto.HaveCutAngle && partAuto.RemainingQty > 1 && linearAuto.DtPartOKForPacket.Select("PCE_ID=" + (partAuto.NestdetRow.PCE_ID?.ToString()) + " And WS_ID = " + WsAuto.WsID).Length != 0)))
		{
			int previousCutCount = _barQty;
			packetCutCount = previousCutCount;
			// _barQty becomes the piece quantity, capped at one more than the stock bars left; stock
			// QtyUse moves by the difference so it keeps matching _barQty.
			_barQty = ((partAuto.RemainingQty <= NestDorrevikAuto.RemainingQty) ? partAuto.RemainingQty : (NestDorrevikAuto.RemainingQty + 1));
			NestDorrevikAuto.QtyUse += _barQty - previousCutCount;
			if (WsAuto.CncPacket)
			{
				// _flag2 is set only for a CNC packet workstation, not for priority 3 alone.
				_flag2 = true;
			}
		}
		// Item at the bar's small-part end that the next copy is placed against.
		LinearNestingItemAuto endItem = null;
		// Each placement consumes _barQty pieces, so with fewer than _barQty pieces left nothing is placed
		// unless _barQty is lowered below.
		bool continueAdding = partAuto.RemainingQty >= _barQty;
		// Lets the last copies fill one packet (more than one left, fewer than _barQty), but never
		// on a Barre_Manuelle stock bar.
		if (!continueAdding && partAuto.RemainingQty > 1 && (WsAuto.CncPacket || linearAuto.LinearParameter.ResultPriority[0] == 3 || linearAuto.LinearParameter.ManualChoice && _profileAuto.Solutions.Count == 0) && (linearAuto.LinearParameter.AuthorizedTime > 0 || linearAuto.LinearParameter.ResultPriority[0] == 3 || linearAuto.LinearParameter.ManualChoice && _profileAuto.Solutions.Count == 0) && Completed && NestDorrevikAuto.Type != NestDorrevikAuto_Type.Barre_Manuelle)
		{
			// The old _barQty is kept so that on success stock and other pieces' quantities can be
			// moved by the change, and on failure _barQty is put back.
			savedCutCount = _barQty;
			_barQty = partAuto.RemainingQty;
			continueAdding = true;
		}
		if (_items.Count > 0)
		{
			// FirstBarIndex takes the first item and MaxBarIndex the last one.
			switch (SmallPartLocation)
			{
			case SmallPartIndex.FirstBarIndex:
				endItem = _items[0];
				break;
			case SmallPartIndex.MaxBarIndex:
				endItem = _items[_items.Count - 1];
				break;
			}
		}
		// continueAdding turns false when a placement fails or a split fills the bar, ending the
		// loop even if copies remain.
		while (continueAdding && partAuto.RemainingQty >= _barQty)
		{
			if (_items.Count == 0)
			{
				LinearNestingItemAuto firstItem = null;
				// UManagement before the item is added, to see whether adding it changes it.
				UManagement? um = UManagement;
				if (partAuto.HaveCutPart)
				{
					firstItem = partAuto.GetAvailableCutPart();
				}
				else
				{
					firstItem = LinearNestingItemAuto.CreateNewItem(this, partAuto);
				}
				// Runs until an item is placed, a split is done, or no candidate is left; a cut
				// part that fails may be swapped for a whole item once.
				while (firstItem != null)
				{
					_items.Add(firstItem);
					// The item is already in _items, so the check judges the bar with it included.
					if (_linearNestingManager.IsValidRemain())
					{
						UManagement? uManagement = UManagement;
						// Adding the item changed UManagement, so the row's authorizations and the
						// item's ret state are refreshed.
						if (uManagement.HasValue && um.HasValue && uManagement.GetValueOrDefault() != um.GetValueOrDefault())
						{
							partAuto.NestdetRow.RefreshAutorisation();
							firstItem.UpdateRet();
						}
						partAuto.QtyUse += _barQty;
						SetTrusquinsDiametre(firstItem, _wsAuto);
						endItem = firstItem;
						if (firstItem is CutLinearNestingItemAuto)
						{
							partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)firstItem, true);
						}
						firstItem = null;
						// With firstItem null this leaves the inner loop and the outer loop tries
						// the next copy.
						continue;
					}
					tailCutLength = null;
					isSmallPartInBarMin = (SmallPartLocation == SmallPartIndex.MinBarIndex);
					if (linearAuto.LinearParameter.CutParts && !partAuto.IsT())
					{
						// On Station3 the item is re-added after SetIgnoreBreak, so the Length
						// read below is taken with those flags.
						if (_wsAuto.WsType == WorkstationType.WsType.Station3)
						{
							_items.Remove(firstItem);
							firstItem.SetIgnoreBreak(isSmallPartInBarMin, !isSmallPartInBarMin);
							AddItemByPosition(firstItem);
						}
						// Room for the piece is its own length plus the remainder the manager
						// reports with it on the bar.
						tailCutLength = getCutLength(partAuto, firstItem.Length + _linearNestingManager.GetValidRemmain(), linearAuto.LinearParameter.CutWeldThickness);
					}
					// The whole item comes off before cutting, so only the kept half is added
					// back.
					_items.Remove(firstItem);
					if (tailCutLength.HasValue && firstItem.Cut(tailCutLength.Value, linearAuto.LinearParameter.CutLengthMin, linearAuto.LinearParameter.CutWeldThickness, cutCountMax, isSmallPartInBarMin))
					{
						// A split fills the bar, so no further copies are tried.
						continueAdding = false;
						if (firstItem is CutLinearNestingItemAuto)
						{
							partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)firstItem, true);
						}
						AddItemByPosition(isSmallPartInBarMin ? firstItem.CutDef.RightPart : firstItem.CutDef.LeftPart);
						partAuto.AddAvailableCutPart(isSmallPartInBarMin ? firstItem.CutDef.LeftPart : firstItem.CutDef.RightPart);
						firstItem = null;
						continue;
					}
					// A cut part that neither fits nor splits is replaced by a fresh whole item
					// while whole copies remain.
					if (firstItem is CutLinearNestingItemAuto && partAuto.WholeRemainingQty() > 0)
					{
						firstItem = LinearNestingItemAuto.CreateNewItem(this, partAuto);
						continue;
					}
					continueAdding = false;
					firstItem = null;
				}
			}
			else if (endItem.PartAuto.NoCut && partAuto.NoCut && !clt() && !(CNC_LEN_GRP_MACRO_MILLING > 0.0) && !CNC_2_2_MACRO_NESTING)
			{
				// Without cutting or a T piece, the piece must fit the remainder within a 0.01
				// tolerance.
				if (linearAuto.LinearParameter.CutParts || partAuto.IsT() || _linearNestingManager.GetValidRemmain() - System.Convert.ToDouble(partAuto.NestdetRow.PCE_LEN) > -0.01)
				{
					if (endItem.PartAuto == partAuto && !partAuto.IsT())
					{
						// Quantity is raised first so IsValidRemain tests the extra copy; it is
						// lowered again if that fails.
						endItem.Quantity++;
						if (!_linearNestingManager.IsValidRemain())
						{
							tailCutLength = null;
							isSmallPartInBarMin = ((SmallPartLocation == SmallPartIndex.MinBarIndex) ? true : false);
							if (linearAuto.LinearParameter.CutParts && !partAuto.IsT())
							{
								if (_wsAuto.WsType == WorkstationType.WsType.Station3)
								{
									_items.Remove(endItem);
									endItem.SetIgnoreBreak(isSmallPartInBarMin, !isSmallPartInBarMin);
									AddItemByPosition(endItem);
								}
								tailCutLength = getCutLength(partAuto, endItem.Length + _linearNestingManager.GetValidRemmain(), linearAuto.LinearParameter.CutWeldThickness);
							}
							endItem.Quantity--;
							continueAdding = false;
							if (tailCutLength.HasValue)
							{
								// A fresh item is split, so endItem keeps its original quantity.
								LinearNestingItemAuto cut = LinearNestingItemAuto.CreateNewItem(this, partAuto);
								if (cut.Cut(tailCutLength.Value, linearAuto.LinearParameter.CutLengthMin, linearAuto.LinearParameter.CutWeldThickness, cutCountMax, isSmallPartInBarMin))
								{
									if (cut is CutLinearNestingItemAuto)
									{
										partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)cut, true);
									}
									AddItemByPosition(isSmallPartInBarMin ? cut.CutDef.RightPart : cut.CutDef.LeftPart);
									partAuto.AddAvailableCutPart(isSmallPartInBarMin ? cut.CutDef.LeftPart : cut.CutDef.RightPart);
								}
							}
						}
					}
					else
					{
						LinearNestingItemAuto endItemNext = null;
						if (partAuto.HaveCutPart)
						{
							endItemNext = partAuto.GetAvailableCutPart();
						}
						else
						{
							endItemNext = LinearNestingItemAuto.CreateNewItem(this, partAuto);
						}
						AddItemByPosition(endItemNext);
						// Scrap with the new item on the bar; a negative value means the bar is
						// overfilled.
						double endItemNextScrap = Scrap;
						if (!_linearNestingManager.IsValidRemain() || endItemNextScrap < 0.0)
						{
							if (partAuto.IsT())
							{
								// A T piece gets one more try with the right flange before falling
								// back to a split.
								endItemNext.Flange = Flange.Right;
								endItemNextScrap = Scrap;
							}
							if (!_linearNestingManager.IsValidRemain() || endItemNextScrap < 0.0)
							{
								tailCutLength = null;
								isSmallPartInBarMin = ((SmallPartLocation == SmallPartIndex.MinBarIndex) ? true : false);
								// A part already cut is not cut again here.
								if (linearAuto.LinearParameter.CutParts && !partAuto.IsT() && !(endItemNext is CutLinearNestingItemAuto))
								{
									if (_wsAuto.WsType == WorkstationType.WsType.Station3)
									{
										_items.Remove(endItemNext);
										endItemNext.SetIgnoreBreak(isSmallPartInBarMin, !isSmallPartInBarMin);
										AddItemByPosition(endItemNext);
									}
									tailCutLength = getCutLength(partAuto, endItemNext.Length + _linearNestingManager.GetValidRemmain(), linearAuto.LinearParameter.CutWeldThickness);
								}
								_items.Remove(endItemNext);
								continueAdding = false;
								if (tailCutLength.HasValue && endItemNext.Cut(tailCutLength.Value, linearAuto.LinearParameter.CutLengthMin, linearAuto.LinearParameter.CutWeldThickness, cutCountMax, isSmallPartInBarMin))
								{
									if (endItemNext is CutLinearNestingItemAuto)
									{
										partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)endItemNext, true);
									}
									AddItemByPosition(isSmallPartInBarMin ? endItemNext.CutDef.RightPart : endItemNext.CutDef.LeftPart);
									partAuto.AddAvailableCutPart(isSmallPartInBarMin ? endItemNext.CutDef.LeftPart : endItemNext.CutDef.RightPart);
								}
							}
						}
						else
						{
							if (partAuto.IsT())
							{
								endItemNext.Flange = Flange.Right;
								// The right flange is kept only when it gives more Scrap;
								// otherwise the item takes the left flange.
								if (Scrap <= endItemNextScrap)
								{
									endItemNext.Flange = Flange.Left;
								}
							}
							SetTrusquinsDiametre(endItemNext, _wsAuto);
							endItem = endItemNext;
							if (endItemNext is CutLinearNestingItemAuto)
							{
								partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)endItemNext, true);
							}
						}
					}
					// QtyUse moves only when this pass placed a copy.
					if (continueAdding)
					{
						partAuto.QtyUse += _barQty;
					}
				}
				else
				{
					// The piece does not fit the remainder and cannot be cut, so adding stops.
					continueAdding = false;
				}
			}
			else
			{
				// -1 marks that no valid arrangement has been found yet.
				double retScrap = -1.0;
				// End item's ret state on entry, restored when no arrangement fits.
				PartRetState partRetTmp = endItem.RetState;
				PartRetState partRetNext = default(PartRetState);
				LinearNestingItemAuto cut = null;
				if (partAuto.HaveCutPart)
				{
					cut = partAuto.GetAvailableCutPart();
				}
				else
				{
					cut = LinearNestingItemAuto.CreateNewItem(this, partAuto);
				}
				AddItemByPosition(cut);
				if (_linearNestingManager.IsValidRemain())
				{
					partRetNext = cut.RetState;
					retScrap = Scrap;
				}
				PartRetState partRetTest = endItem.RetState;
				// For a T piece only the flange is varied: right is kept if it fits and beats the
				// default, else left.
				if (partAuto.IsT())
				{
					cut.Flange = Flange.Right;
					if (_linearNestingManager.IsValidRemain() && Scrap > retScrap)
					{
						retScrap = Scrap;
					}
					else
					{
						cut.Flange = Flange.Left;
					}
				}
				else
				{
					for (int i = 0; i < 4; i++)
					{
						if (!endItem.PartAuto.NestdetRow.IsAuthorized((PartRetState)i, R90, UManagement) || endItem.PartAuto.IsT() && _nestDorrevikAuto.IsI())
						{
							continue;
						}
						if (endItem.RetState != (PartRetState)i)
						{
							endItem.RetState = (PartRetState)i;
						}
						for (int j = 0; j < 4; j++)
						{
							if (!partAuto.NestdetRow.IsAuthorized((PartRetState)j, R90, UManagement) || endItem.PartAuto.IsT() && _nestDorrevikAuto.IsI())
							{
								continue;
							}
							if (cut.RetState != (PartRetState)j)
							{
								cut.RetState = (PartRetState)j;
							}
							// A pair wins if it is the first valid one, or if its Scrap beats the
							// best so far by more than 0.001: with best 120.0, 120.0005 is ignored
							// and 120.5 is taken.
							if (_linearNestingManager.IsValidRemain() && (retScrap == -1.0 || (retScrap >= 0.0 && Scrap - retScrap > 0.001)) && (_linearNestingManager.Errors == null || _linearNestingManager.Errors.Length == 0))
							{
								partRetTest = endItem.RetState;
								partRetNext = cut.RetState;
								retScrap = Scrap;
							}
						}
					}
				}
				if (retScrap < 0.0)
	            {
					// End item goes back to its ret state on entry before a split is tried.
					endItem.RetState = partRetTmp;
					tailCutLength = null;
					tailRetState = null;
					isSmallPartInBarMin = (SmallPartLocation == SmallPartIndex.MinBarIndex);
					if (linearAuto.LinearParameter.CutParts && !partAuto.IsT())
					{
						// The cut item is reset to the default ret state, then to GetDefaultRet,
						// before its length is measured.
						if (cut.RetState != default(PartRetState))
						{
							cut.RetState = default(PartRetState);
						}
						PartRetState? defaultRet = LinearNestingItemAuto.GetDefaultRet(this, partAuto);
						if (defaultRet.HasValue && cut.RetState != defaultRet.Value)
						{
							cut.RetState = defaultRet.Value;
						}
						if (_wsAuto.WsType == WorkstationType.WsType.Station3)
						{
							_items.Remove(cut);
							cut.SetIgnoreBreak(isSmallPartInBarMin, !isSmallPartInBarMin);
							AddItemByPosition(cut);
						}
						double cutMacroMilling = _linearNestingManager.GetCutLength(cut.FrontBreak);
						// The milling macro length at the cut's front break is taken off the
						// remainder before asking for a cut length.
						tailCutLength = getCutLength(partAuto, cut.Length + (_linearNestingManager.GetValidRemmain() - cutMacroMilling), linearAuto.LinearParameter.CutWeldThickness);
						tailRetState = defaultRet;
					}
					_items.Remove(cut);
					continueAdding = false;
					if (tailCutLength.HasValue && cut.Cut(tailCutLength.Value, linearAuto.LinearParameter.CutLengthMin, linearAuto.LinearParameter.CutWeldThickness, cutCountMax, isSmallPartInBarMin))
					{
						if (tailRetState.HasValue && cut.CutDef.LeftPart.RetState != tailRetState.Value)
						{
							cut.CutDef.LeftPart.RetState = tailRetState.Value;
						}
						if (cut is CutLinearNestingItemAuto)
						{
							partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)cut, true);
						}
						AddItemByPosition(isSmallPartInBarMin ? cut.CutDef.RightPart : cut.CutDef.LeftPart);
						partAuto.AddAvailableCutPart(isSmallPartInBarMin ? cut.CutDef.LeftPart : cut.CutDef.RightPart);
					}
				}
				else
	            {
					// Applies the best pair found; Scrap was measured with these states.
					if (endItem.RetState != partRetTest)
					{
						endItem.RetState = partRetTest;
					}
					cut.RetState = partRetNext;
					partAuto.QtyUse += _barQty;
					if (endItem.PartAuto != cut.PartAuto)
					{
						// Trusquins diameter is set only when the new item's piece differs from
						// the end item's.
						SetTrusquinsDiametre(cut, _wsAuto);
					}
					endItem = cut;
					if (cut is CutLinearNestingItemAuto)
					{
						partAuto.RemoveAvailableCutPart((CutLinearNestingItemAuto)cut, true);
					}
				}
			}
		}
		// When _parent asks for less and matches this bar, the last added item at the small-part end
		// is dropped, and its quantity times _barQty goes back to the piece.
		if (_parent != null && _parent.DecreaseQty && _items.Count > count && SameBar(_parent))
		{
			// With MinBarIndex the item at index 0 is removed.
			int itemIndex = 0;
			switch (SmallPartLocation)
			{
			case SmallPartIndex.MaxBarIndex:
				itemIndex = _items.Count - 1;
				break;
			case SmallPartIndex.FirstBarIndex:
				itemIndex = 0;
				break;
			}
			int removedQty = _items[itemIndex].Quantity;
			_items.RemoveAt(itemIndex);
			// The removed item stood for Quantity copies on each of _barQty bars.
			partAuto.QtyUse -= removedQty * _barQty;
		}
		// Success only when the bar holds more items than on entry.
		if (_items.Count > count)
		{
			if (savedCutCount > 0)
			{
				// The change in _barQty also applies to stock and to the other pieces already on the
				// bar, scaled by each item's quantity; partAuto's own QtyUse already used the new
				// _barQty.
				NestDorrevikAuto.QtyUse += _barQty - savedCutCount;
				foreach (LinearNestingItemAuto item in _items)
				{
					if (item.PartAuto != partAuto)
					{
						item.PartAuto.QtyUse += (_barQty - savedCutCount) * item.Quantity;
					}
				}
			}
			return true;
		}
		if (savedCutCount > 0)
		{
			// Restored before the packet rollback, so _barQty again holds the packet value and
			// stock QtyUse goes back by exactly what the packet block added: raised 1 to 4 (+3),
			// lowered 4 to 2, rolled back to 4 then 1 (-3).
			_barQty = savedCutCount;
		}
		if (packetCutCount > 0)
		{
			NestDorrevikAuto.QtyUse -= _barQty - packetCutCount;
			_barQty = packetCutCount;
		}
		if (handleSingleWsFirstItem)
		{
			// Frees the secondary workstation the bar took from this piece.
			WsAutoSec = null;
		}
		return false;
	}
}
