/*
 * Manages the secondary trim-cut OptimizeCutting linked to this bar, the sub-bars cut from it, and
 * the error, lock, R90 and check-state flags shown for the bar. GetOrCreateOptimizeCuttingSec
 * builds the linked object once and registers it with the view table, and
 * AvoidOptimizeCuttingTrimCutSubBar undoes that registration and disposes it. AddSousBarItem and
 * ClearSousBars keep the NestItem rows that join this bar's BAR_ID to each sub-bar's BAR_ID in
 * step with sousBarreObjects and sousBarreItems. UpdateErrors scans every child item and caches
 * three error flags, raising "HasError" only when one of them changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Services.Cad;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using ZalneBex.Enums;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Production;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;
#pragma warning disable 618
#pragma warning disable 659
namespace NormeLin.Plm.OptimizeCuttingView
{
    // NormeLin.Plm.Part and NormeLin.Plm.Cam3D are namespaces too: this piece means the Cam3D types
    using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile
{
	    public OptimizeCutting GetOptimizeCuttingSec()
	    {
	        return linkedOptimizeCutting;
	    }

	    /// <summary>
	    /// Reverses GetOrCreateOptimizeCuttingSec: it unregisters the linked object from the view
	    /// table, then drops the ChildRows collection it shares with this bar before disposing it.
	    /// Calling it when no linked object exists throws InvalidOperationException.
	    /// </summary>
	    public void AvoidOptimizeCuttingTrimCutSubBar()
	    {
	        if (linkedOptimizeCutting != null)
	        {
	            optimizeCuttingViewTable.RemoveOptimizeTrimCut(linkedOptimizeCutting);
	            linkedOptimizeCutting.ChildRows = null;
	            // The flag is switched off before Dispose so that disposing the linked object is
	            // told not to delete its base row.
	            linkedOptimizeCutting.SetDeleteBaseRowOnDispose(false);
	            linkedOptimizeCutting.Dispose();
	            linkedOptimizeCutting = null;
	            return;
	        }
	        throw new InvalidOperationException();
	    }

        /// <summary>
        /// The view table's nesting type wins whenever it is defined. Only when it is Undefined is
        /// the type read from the bar's nesting row, found by NES_ID. The result stays Undefined if
        /// there is no nesting table or no matching row.
        /// </summary>
        private NestingType GetNestingType(NestBar_Row nestBarRow)
	    {
	        NestingType nestingType = optimizeCuttingViewTable.NestingType;
	        if (nestingType == NestingType.Undefined && optimizeCuttingViewTable.NestingTable != null)
	        {
	            Nesting_Row nesting_Row = optimizeCuttingViewTable.NestingTable.FindPrimaryKey(nestBarRow.NES_ID);
	            if (nesting_Row != null)
	            {
	                nestingType = (NestingType)nesting_Row.NES_TYP.ToInt32();
	            }
	        }
	        return nestingType;
	    }

        /// <summary>
        /// Returns the existing linked object even when nestBarRow is null. Null is returned only
        /// when there is no linked object and no row to build one from.
        /// </summary>
        private OptimizeCutting GetOrCreateOptimizeCuttingSec(NestBar_Row nestBarRow, bool setWsId)
	    {
	        if (linkedOptimizeCutting != null)
	        {
	            return linkedOptimizeCutting;
	        }
	        if (nestBarRow != null)
	        {
                linkedOptimizeCutting = new OptimizeCutting(optimizeCuttingViewTable, nestBarRow, flag31, this, false, false);
	            // The linked object shares this bar's ChildRows. Automatic parameter setting is
	            // then switched off so the children use the linked object's linear nesting
	            // parameters rather than this bar's.
	            linkedOptimizeCutting.ChildRows = ChildRows;
	            if (setWsId)
	            {
	                linkedOptimizeCutting.WS_ID = nullableIntValue.Value;
	                linkedOptimizeCutting.ReInitWsParams();
	            }
	            ChildRows.AutoSetParams = false;
	            ChildRows.Parameters = linkedOptimizeCutting.LinearNestingParameters;
	            optimizeCuttingViewTable.AddOptimizeTrimCut(linkedOptimizeCutting);
	            return linkedOptimizeCutting;
	        }
	        return null;
	    }

        /// <summary>
        /// Sub-bars that are not part rows get no new item; when such a sub-bar holds exactly one
        /// item, that item just takes the sub-bar's order. For part sub-bars, a new NestItem row
        /// joins this bar (BAR_ID) to the sub-bar (BAR_IDS) with quantity 1 and ITM_RET 0.
        /// </summary>
        private void AddSousBarItem(SousBar sousBar)
	    {
	        if (!(sousBar.NestBarRow is NestBarRowPart))
	        {
	            if (sousBar.Items.Count == 1)
	            {
	                sousBar.Items[0].ITM_ORD = sousBar.Ord;
	            }
	            return;
	        }
	        NestItem_Row nestItem_Row = new NestItem_Row(this.OptimizeCuttingViewTable.NestItemTable.GetTable());
	        nestItem_Row.BAR_ID = nestBarRow.BAR_ID;
	        nestItem_Row.ITM_ORD = (object)sousBar.Ord;
	        // The revision comes from the view table's current nesting row when there is one.
	        // Otherwise it comes from the bar's own nesting row, and stays unset if that row is
	        // not found.
	        if (optimizeCuttingViewTable.NestingRow != null)
	        {
	            nestItem_Row.ITM_REV = optimizeCuttingViewTable.NestingRow.NES_NB_REV;
	        }
	        else
	        {
	            Nesting_Row nesting_Row = optimizeCuttingViewTable.NestingTable.FindPrimaryKey(nestBarRow.NES_ID);
	            if (nesting_Row != null)
	            {
	                nestItem_Row.ITM_REV = nesting_Row.NES_NB_REV;
	            }
	        }
	        nestItem_Row.ITM_QTY = (object)1;
	        nestItem_Row.ITM_RET = (object)0;
	        nestItem_Row.BAR_IDS = sousBar.NestBarRow.BAR_ID;
	        this.OptimizeCuttingViewTable.NestItemTable.NewRow(nestItem_Row);
	        // ITM_SUP is set only after the row has been added to the table, and only when this
	        // bar is already nested.
	        if (BAR_STATE == BarState.Nested)
	        {
	            nestItem_Row.ITM_SUP = (object)1;
	        }
	        sousBar.SetPriority(nestItem_Row);
	        sousBarreItems.Add(nestItem_Row);
	    }

        /// <summary>
        /// Removes every sub-bar in two passes: first the items linking this bar to each sub-bar,
        /// then the sub-bar rows themselves. Both loops run backwards because the second removes
        /// entries from sousBarreObjects while iterating.
        /// </summary>
        private void ClearSousBars()
	    {
	        for (int num = sousBarreObjects.Count - 1; num >= 0; num--)
	        {
	            SousBar sousBar = sousBarreObjects[num];
	            if (sousBar.NestBarRow != null)
	            {
	                DataRow[] array =
	                    optimizeCuttingViewTable.NestItemTable.SelectDataRows("BAR_ID=" + nestBarRow.BAR_ID +
	                                                                          " AND BAR_IDS=" +
	                                                                          sousBar.NestBarRow.BAR_ID);
	                for (int i = 0; i < array.Length; i++)
	                {
	                    NestItem_Row nestItem_Row = array[i].ToSpRow<NestItem_Row>();
	                    // The row is taken out of SousBarreItem as well as the table, so the
	                    // in-memory list keeps no item whose row has been deleted.
	                    if (SousBarreItem.IndexOf(nestItem_Row) >= 0)
	                    {
	                        SousBarreItem.Remove(nestItem_Row);
	                    }
	                    optimizeCuttingViewTable.NestItemTable.Remove(nestItem_Row);
	                }
	            }
	        }
	        for (int num2 = sousBarreObjects.Count - 1; num2 >= 0; num2--)
	        {
	            SousBar sousBar2 = sousBarreObjects[num2];
	            if (sousBar2.NestBarRow != null)
	            {
	                    for (int j = 0; j < sousBar2.Items.Count; j++)
	                    {
	                        // Before the sub-bar row is deleted, each of its item rows is moved
	                        // onto this bar's BAR_ID, so those items belong to the parent bar once
	                        // the sub-bar is gone.
	                        if (sousBar2.Items[j].NestItemRow != null)
	                        {
	                            sousBar2.Items[j].NestItemRow.BAR_ID = nestBarRow.BAR_ID;
	                        }
	                    }
	                    optimizeCuttingViewTable.NestBarTable.Remove(sousBar2.NestBarRow);
	                    sousBar2.NestBarRow = null;
	            }
	            // Sub-bars with no NestBarRow are still removed from the list and disposed; only
	            // the row handling is skipped.
	            sousBarreObjects.Remove(sousBar2);
                sousBar2.Dispose();
	        }
	    }

        /// <summary>
        /// Fires the drill-changed event with empty EventArgs and does nothing when there are no
        /// subscribers; the two raisers below follow the same pattern.
        /// </summary>
        private void RaiseUpdated()
	    {
	        if (nestbarDrillChanged != null)
	        {
	            nestbarDrillChanged(this, new EventArgs());
	        }
	    }

        private void RaiseWhenReload()
	    {
	        if (nestbarToolChanged != null)
	        {
	            nestbarToolChanged(this, new EventArgs());
	        }
	    }

        private void RaiseNestDorrevikRowChanged(Neststk_Row oldRow, Neststk_Row newRow)
	    {
	        if (nestDorrevikRowChanged != null)
	        {
	            nestDorrevikRowChanged(this, new NestDorrevikRowChangedEventArgs(oldRow, newRow));
	        }
	    }

        /// <summary>
        /// Computes three flags and stores them in sameZTopBottom, sameZLeftRight and flag30. The
        /// first is for milling macro errors, the second for technology errors and the third for
        /// hole-face errors. "HasError" is raised only when at least one stored flag differs from
        /// its new value.
        /// </summary>
        private void UpdateErrors()
	    {
	        bool flag = false;
	        bool macrosErrors = false;
	        bool flag2 = false;
	        if (cncMillingMacroChecking != MillingMacoChecking.Undefined)
	        {
	            // Collects each distinct first Part across the items' Cam3D models, so that a part
	            // shared by several items is checked only once by CheckMillingMacroIntegrity.
	            List<Part> list = new List<Part>();
	            foreach (OptimizeCuttingItem optimizeCuttingItem in childRows)
	            {
	                if (optimizeCuttingItem.GetManager() != null)
	                {
	                    Cam3D cam3D = optimizeCuttingItem.GetManager().GetCam3D();
	                    if (cam3D != null)
	                    {
	                        Part first = cam3D.ProjectStructure.Parts.GetFirst();
	                        if (list.IndexOf(first) < 0)
	                        {
	                            list.Add(first);
	                        }
	                    }
	                }
	                optimizeCuttingItem.UpdateMacroErrors();
	                // Milling errors on any item, or any integrity error from the part check, set
	                // macrosErrors; technology errors on any item set flag2. None of these are
	                // computed when macro checking is Undefined.
	                if (optimizeCuttingItem.MillingErrorList.Length != 0)
	                {
	                    macrosErrors = true;
	                }
	                if (optimizeCuttingItem.TechnologyErrorList.Length != 0)
	                {
	                    flag2 = true;
	                }
	            }
	            Dictionary<Part, List<PartError>> dictionary = ValvoNia.Cad.Cam3D.Toolings.PartMacro.CheckMillingMacroIntegrity(list.ToArray());
	            if (dictionary != null && dictionary.Count > 0)
	            {
	                macrosErrors = true;
	            }
	        }
	        // Hole-face validation runs only when a hole face is configured and the profile
	        // category allows it. A single failing item is enough to flag the whole bar.
	        flag = false;
	        if (cncHolesFace != CncHolesFace.Undefined)
	        {
	            if (ItemAutorisation.IsValidHoleFaceProfileCategory(ProfileCategorie))
	            {
	                foreach (OptimizeCuttingItem optimizeCuttingItem2 in childRows)
	                {
	                    Dictionary<ItemAutorisation.ToolingFace, int> dictionary2 = null;
		                // For tubes, hole counts per face come from the item's first part. Other
		                // profiles only record whether pending holes exist on each side, as 0 or
		                // 1.
		                if (ProfileCategorie.IsTube())
		                {
		                    dictionary2 = ItemAutorisation.GetHoleCountByFace(
		                        optimizeCuttingItem2.GetManager().GetCam3D().ProjectStructure.Parts.GetFirst(),
		                        flag08);
		                }
		                else
		                {
		                    bool flag3 = false;
		                    bool flag4 = false;
		                    for (int i = 0;
		                        i < (optimizeCuttingItem2.GetManager()?.Cam?.Hole?.Count ?? 0);
		                        i++)
		                    {
		                        CamHole camHole =
		                            optimizeCuttingItem2.GetManager()?.Cam?.Hole[i];
		                        if (camHole != null && camHole.Status == HoleStatus.Pending && camHole.niv == CPntLine.TOP_SIDE)
		                        {
		                            flag4 = true;
		                        }
		                        if (camHole != null && 
		                            camHole.Status == HoleStatus.Pending &&
		                            camHole.niv == CPntLine.BOTTOM_SIDE)
		                        {
		                            flag3 = true;
		                        }
		                        // The scan stops early once pending holes have been seen on both
		                        // sides, because further holes cannot change either flag.
		                        if (flag3 && flag4)
		                        {
		                            break;
		                        }
		                    }
		                    dictionary2 =
		                        new Dictionary<ItemAutorisation.ToolingFace, int>
		                        {
		                            {
		                                ItemAutorisation.ToolingFace.TopFlange, flag3 ? 1 : 0
		                            },
		                            {
		                                ItemAutorisation.ToolingFace.BottomFlange, flag4 ? 1 : 0
		                            }
		                        };
		                }
	                    if (!ItemAutorisation.IsValidHoleFace(optimizeCuttingItem2.RetState, dictionary2,
	                        ProfileCategorie,
	                        cncHolesFace, flag07, true))
	                    {
	                        flag = true;
	                    }
	                }
	            }
	        }
	        if (sameZTopBottom != macrosErrors || sameZLeftRight != flag2 || flag30 != flag)
	        {
	            flag30 = flag;
	            sameZTopBottom = macrosErrors;
	            sameZLeftRight = flag2;
	            OnPropertyChanged("HasError");
	        }
	    }

        /// <summary>
        /// Returns true as soon as any child item's detail row has the notch flag set. It returns
        /// false when there are no children.
        /// </summary>
        public bool HaveNotchNdif09()
        {
            foreach (OptimizeCuttingItem optimizeCuttingItem in childRows)
            {
                if (optimizeCuttingItem.NestDetRow.HaveNotchNdif09)
                {
                    return true;
                }
            }
            return false;
        }

		public void SetLock(bool value)
		{
            // Returns early when the lock state already matches, so no property change is raised.
            // A lock writes BAR_EXPORT 0 and an unlock writes 1.
            if (BAR_LOCK.ToBoolean() == value)
            {
                return;
            }
            if (value)
            {
                nestBarRow.BAR_EXPORT = 0;
            }
            else
            {
                nestBarRow.BAR_EXPORT = 1;
            }
            OnPropertyChanged("BarLock");
		}

		/// <summary>
		/// Allowed only when allowR90Value is set and no item has a web break at either end without a flange
		/// break at either end. For example, a front web break with no back break blocks the
		/// update, while a web break with a flange break at the other end does not.
		/// </summary>
		public bool CanUpdateR90()
		{
			bool flag = allowR90Value.ToBoolean();
            if (flag)
		    {
                // The loop does not break, but once an item clears the flag it is never set back
                // to true. A single blocking item is therefore enough to refuse the update.
                foreach (OptimizeCuttingItem optimizeCuttingItem in childRows)
		        {
				    LinearNestingBreakTooling frontBreak = optimizeCuttingItem.NestDetRow.FrontBreak;
				    LinearNestingBreakTooling backBreak = optimizeCuttingItem.NestDetRow.BackBreak;
				    if ((backBreak.Type == PartBreakType.WebBreak || frontBreak.Type == PartBreakType.WebBreak) &&
				        backBreak.Type != PartBreakType.FlangeBreak &&
				        frontBreak.Type != PartBreakType.FlangeBreak)
				    {
				        flag = false;
                    }
                }
			}
			return flag;
		}

	    /// <summary>
	    /// Check state is left alone while flag21 is set or checking is disabled; otherwise any state
	    /// other than Checked is cleared.
	    /// </summary>
	    public void TestAndClearCheckState()
	    {
	        // Checks run in order: flag21 first, then whether check state is enabled. Only then is
	        // the current state compared against Checked.
	        if (flag21)
	        {
	            return;
	        }
	        if (!CheckStateEnabled)
	        {
	            return;
	        }
	        if (CheckState != NestBarCheckState.Checked)
	        {
	            ClearCheckState();
	        }
	    }
    }
}
