/*
 * Recomputes the cut-to-length result of a nesting bar and writes it back to its nest bar row.
 * ComputeLength first leaves early when suspended, disposed, not cut-to-length, or already at
 * stage 2 with BAR_ISO set. Otherwise it may detect group macros, which sets BAR_STATE and
 * groupMacroLists. When DeleteBaseRowOnDispose is set, it runs the per-state adjustments, the
 * nesting manager, BAR_CHU, the rib and the bar location, then raises OnComputed. SetBarLocation
 * turns the nesting manager's output into a BeamResult laid out relative to the first nested item.
 * HasFlangeBreak, Is90Autorized and SetR90 together decide BAR_R90 for the linked cutting.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using NormeLin.Plm.OptimizeCuttingView.GroupMacroPart;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Represents a optimize cutting view row (office_cuttingview) with item (office_cuttingviewitem).
    /// </summary>
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region Methods

        /// <summary>Computes the length of the remnant use in mm.</summary>
        public void ComputeLength(bool forceComputeBeamResult = false, bool supendGroupMacroChecking=false)
        {
            // This check comes first, so a call made while suspendManager is suspended does
            // nothing, not even OnComputed.
            if ((bool)suspendManager) return;

            if (isDisposed || isDisposing)
                return;

            // Goes on when the table is cut-to-length, or when the table has no nesting type but
            // the nest bar row resolves to cut-to-length.
            if (!(optimizeCuttingViewTable.NestingType == NestingType.CuttingToLength || (optimizeCuttingViewTable.NestingType == NestingType.None && GetNestingType(nestBarRow) == NestingType.CuttingToLength)))
                return;// nothing to do bar is associated to a profile or is not nested

            // A bar at stage 2 that already has BAR_ISO keeps its stored result and only raises
            // OnComputed.
            if (nestBarRow?.BAR_STAGE.ToInt32(0) == 2 && nestBarRow?.BAR_ISO != DBNull.Value)
            {
                OnComputed();
                return;
            }
            // flag29 is cleared before every recompute and is set again only when group macro
            // computing reports an error.
            flag29 = false;

            #region Group macro

            // Group macros are looked for only when flag19 is set and the caller has not passed
            // supendGroupMacroChecking.
            if (!supendGroupMacroChecking && flag19)
            {
                var macroNames = GroupMacroPartManager.GetMacroNames();

                var gmm = new GroupMacroManager(ChildRows, 0d, LinearNestingParameters.R90, UManagement);

                List<GroupMacroList> gml = null;
                // Suspending suspendManager while grouping keeps the check at the top of this method from
                // letting a nested call recompute the bar before grouping ends.
                using (var r = suspendManager.StartSuspend())
                    gml = gmm.Compute(2500d, IsGroupMacroCandidate, GroupMacroType.MacroInside);

                if (gml.Any(item => item.Error))
                    flag29 = true;
                // Only a bar in NotChanged or GroupMacro state switches between those two states.
                // It becomes GroupMacro when at least one list groups more than one item. Any
                // other state keeps BAR_STATE and only drops groupMacroLists.
                if (BAR_STATE == BarState.NotChanged || BAR_STATE == BarState.GroupMacro)
                    if (gml.Any(item => item.Count > 1))
                    {
                        nestBarRow.BAR_STATE = (int)BarState.GroupMacro;
                        groupMacroLists = gml;
                    }
                    else
                    {
                        nestBarRow.BAR_STATE = (int)BarState.NotChanged;
                        groupMacroLists = null;
                    }
                else
                    groupMacroLists = null;
            }

            #endregion


            // Without DeleteBaseRowOnDispose nothing below runs, and OnComputed is not raised.
            if (DeleteBaseRowOnDispose)
            {
                switch (BAR_STATE)
                {
                    case BarState.NotChanged:
                        if (linkedOptimizeCutting != null)
                            AvoidOptimizeCuttingTrimCutSubBar();
                        SetOptimalRib();
                        break;
                    // AvoidDecoupePart reports through isd, SetDecoupeState applies it, and then
                    // the linked cutting is recomputed so it follows the new cut.
                    case BarState.Decoupe:
                        bool isd;
                        AvoidDecoupePart(out isd);
                        SetDecoupeState(isd);
                        linkedOptimizeCutting.ComputeLength();
                        break;
                }

                // BAR_R90 of the linked cutting is refreshed on every recompute, before this bar's
                // nesting is computed.
                if (linkedOptimizeCutting != null)
                    SetR90(linkedOptimizeCutting);

                linearNestingManager.ComputeLength();

                // A nested bar that is not cut-to-length takes its remnant length from the front
                // or back scrap, chosen by Tec; any other Tec throws. Otherwise the remnant and
                // the maximum rib are zeroed. This must run after
                // linearNestingManager.ComputeLength, which produces the scrap lengths.
                if (!IsCutToLength && !nestBarRow.NST_ID.IsNullOrDbNull())
                    if (linearNestingParameters.Tec == LinearNestingTec.CreationFrontLost)
                        nestBarRow.BAR_CHU = linearNestingManager.FrontScrapLength;
                    else if (linearNestingParameters.Tec == LinearNestingTec.CreationBackLost)
                        nestBarRow.BAR_CHU = linearNestingManager.BackScrapLength;
                    else
                        throw new InvalidOperationException();
                else
                {
                    nestBarRow.BAR_CHU = 0;
                    nestBarRow.BAR_RIB_MAX = 0;
                }
                SetRib();

                // The beam result is rebuilt only when flag21 is not set, unless the caller forces
                // it.
                if (!flag21 || forceComputeBeamResult)
                {
                    // In NotChanged state, SetOptimalRib runs a second time here, after the
                    // nesting has been recomputed.
                    switch (BAR_STATE)
                    {
                        case BarState.NotChanged:
                            SetOptimalRib();
                            break;
                        case BarState.ApplyRemnant:
                            ApplyRemainDorrevik();
                            break;
                        case BarState.GroupMacro:
                            ApplyGroupMacro();
                            break;
                    }

                    SetBarLocation();
                }

                OnComputed();
            }
        }

        /// <summary>Determines if one of the items of the parameter has a flange break at its front or back.</summary>
        private static bool HasFlangeBreak(OptimizeCutting oc)
        {
            // With a null argument it throws, as the other two helpers do; an empty ChildRows
            // gives false.
            if (oc == null)
                throw new ArgumentNullException(global::lm.iwe(1508526));

            // Both the front and the back break of each item are checked, and the first flange
            // break found ends the search.
            foreach (OptimizeCuttingItem oci in oc.ChildRows)
            {
                LinearNestingBreakTooling bt = oci.NestDetRow.FrontBreak;
                if (bt.Type == PartBreakType.FlangeBreak)
                    return true;

                bt = oci.NestDetRow.BackBreak;
                if (bt.Type == PartBreakType.FlangeBreak)
                    return true;
            }

            return false;
        }

        /// <summary>Determines if, in a decountable context, the parameter is autorized to rotation 90</summary>
        private static bool Is90Autorized(OptimizeCutting oc, int wsId)
        {
            if (oc == null)
                throw new ArgumentNullException(global::lm.iwe(1511192));

            // The workstation parameter, read as a number, gates everything; a missing value
            // counts as false. When it is set, every item must allow rotation 90, so an empty
            // ChildRows gives true.
            if (oc.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, global::lm.iwe(1511136), NormeLin.Plm.WSPARAM.WsParamType.Numeric).ToBoolean(false))
            {
                foreach (OptimizeCuttingItem oci in oc.ChildRows)
                {
                    // The autorisation is built and refreshed for each item with the bar's
                    // workstation id before AutoRotation90 is read.
                    var al = new ItemAutorisation(new ItemAutorisationNestdet(oci.NestDetRow, wsId), wsId);
                    al.Refresh();
                    if (!al.AutoRotation90)
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>Sets whether the bar is autorized to rotation 90°.</summary>
        /// <param name="oc"></param>
        private static void SetR90(OptimizeCutting oc)
        {
            if (oc == null)
                throw new ArgumentNullException(global::lm.iwe(1511160));

            // Both conditions must hold: 90° rotation is allowed for all items and at least one
            // item has a flange break. A missing WS_ID is read as workstation 0.
            if (Is90Autorized(oc, oc.WS_ID.ToInt32(0)) && HasFlangeBreak(oc))
                oc.BAR_R90 = 1;
            else
                oc.BAR_R90 = 0;
        }

        /// <summary>Determines and sets the bar location.</summary>
        public void SetBarLocation()
        {
            // A bar without NST_ID returns here, so nothing is stored and remnantInvalid keeps its
            // cached value.
            if (NestBarRow.NST_ID.IsNullOrDbNull())
                return;

            var br = new BeamResult();

            // A missing BAR_CHU or BAR_RIB becomes 0. With no child rows, the result holds only
            // these values.
            br.Remnant = BAR_CHU.ToDouble(0);
            br.Scrap = BAR_RIB.ToDouble(0);
            br.RemnantInvalid = linearNestingManager.RemnantInvalidlength;

            if (childRows != null && childRows.Count > 0)
            {
                br.Length = childRows.Length;
                LinearNestedRemainItem lnrif = null, lnrib = null; // lnrif = linear nested remain item front, lnrib = linear nested remain item back

                // A remain break at index 0 is the front remain. A remain at any other index is
                // the back remain, and a later one overwrites an earlier one.
                for (int i = 0; i < linearNestingManager.GetBreakItemCount(); i++)
                {
                    var lnb = linearNestingManager.GetBreakItem(i);
                    if (lnb != null && lnb.Type == LinearNestedBreakType.Remain)
                        if (i == 0)
                            lnrif = (LinearNestedRemainItem)lnb;
                        else
                            lnrib = (LinearNestedRemainItem)lnb;
                }

                RemainBeamItem rbif = null, rbib = null; // rbif = beam item front, rbib = beam item back

                // The front remain is added before the parts so items stay ordered from front to
                // back. Its location is shifted once the first part location is known.
                if (lnrif != null)
                {
                    rbif = new RemainBeamItem();
                    rbif.RemainType = RemainType.Front;
                    rbif.LinearLocation = lnrif.LinearLocation;
                    rbif.IsScrap = lnrif.IsScrap;

                    br.Items.Add(rbif);
                }

                if (BAR_STATE == BarState.NotChanged)
                {
                    #region Breaks

                    if (linearNestingManager.NestingList != null)
                    {
                        br.FrontBreak = new LinearNesting.Result.Break(linearNestingManager.NestingList.FrontBreak.FlangeAngle, linearNestingManager.NestingList.FrontBreak.WebAngle);
                        br.BackBreak = new LinearNesting.Result.Break(linearNestingManager.NestingList.BackBreak.FlangeAngle, linearNestingManager.NestingList.BackBreak.WebAngle);
                    }

                    #endregion

                    #region Nested Item

                    // The first nested item sets the origin of the bar, and every location is then
                    // stored relative to it. For example, a front remain at 5 with items at 20 and
                    // 1220 gives -15, 0 and 1200.
                    for (int i = 0; i < linearNestingManager.Count; i++)
                    {
                        var ln = linearNestingManager[i];
                        var oci = (OptimizeCuttingItem)ln.Item;

                        if (i == 0)
                        {
                            br.LinearLocation = ln.LinearLocation;
                            if (rbif != null)
                                rbif.LinearLocation -= br.LinearLocation;
                        }

                        var pi = new PartBeamItem();
                        pi.LinearLocation = ln.LinearLocation - br.LinearLocation;
                        pi.NestNotch = ln.NestNotch;
                        pi.PartType = PartType.NestItem;
                        // A missing ITM_ORD becomes -1, so its order is stored as 1; ITM_SUP
                        // defaults to Flange.Yes.
                        pi.NestItemOrder = Math.Abs(oci.NestItemRow.ITM_ORD.ToInt32(-1));
                        pi.NestItemFlange = oci.NestItemRow.ITM_SUP.ToEnumType<Flange>(Flange.Yes);

                        br.Items.Add(pi);
                    }

                    #endregion
                }
                else
                {
                    // In every state other than NotChanged, each sub-bar gets its own BeamResult
                    // (br2) holding its parts, relative to the sub-bar start t. The main result
                    // holds one entry per sub-bar copy.
                    int j = 0;
                    foreach (var osb in SousBarreObject)
                    {
                        var br2 = new BeamResult();
                        br2.FrontBreak = new LinearNesting.Result.Break(osb.FrontBreak.FlangeAngle, osb.FrontBreak.WebAngle);
                        br2.BackBreak = new LinearNesting.Result.Break(osb.BackBreak.FlangeAngle, osb.BackBreak.WebAngle);

                        var t = osb.GetLinearLocation(linearNestingManager);

                        // Dictionary.Add throws on a duplicate key, so each item may appear only
                        // once in a sub-bar's Items.
                        Dictionary<OptimizeCuttingItem, LinearNestedItem[]> dico = new Dictionary<OptimizeCuttingItem, LinearNestedItem[]>();
                        foreach (var oci in osb.Items)
                        {
                            var lnis = linearNestingManager.GetItems(oci);
                            dico.Add(oci, lnis);
                        }
                        foreach (KeyValuePair<OptimizeCuttingItem, LinearNestedItem[]> kvp in dico)
                        {
                            if (kvp.Value != null)
                                foreach (var lni in kvp.Value)
                                {
                                    // j counts nested items across all sub-bars. The main origin
                                    // is therefore the start of the first sub-bar that yields a
                                    // nested item, and the front remain is shifted only once.
                                    if (j == 0)
                                    {
                                        br.LinearLocation = t;
                                        if (rbif != null)
                                            rbif.LinearLocation -= t;
                                    }

                                    j++;

                                    var pi = new PartBeamItem();
                                    pi.LinearLocation = lni.LinearLocation - t;
                                    pi.PartType = PartType.NestItem;
                                    pi.NestItemOrder = Math.Abs(kvp.Key.NestItemRow.ITM_ORD.ToInt32(-1));
                                    pi.NestItemFlange = kvp.Key.NestItemRow.ITM_SUP.ToEnumType<Flange>(Flange.Yes);
                                    br2.Items.Add(pi);
                                }
                        }
                        br2.Length = osb.Length;

                        // Each of br2 and br gets its own Copy() of the trim-cut info. The main
                        // result's trim cut is replaced by each later sub-bar that has one, so the
                        // last wins.
                        var br2tci = osb.GetTrimCutInfo();
                        if (br2tci != null)
                        {
                            br2.TrimCut = br2tci.Copy();
                            br.TrimCut = br2tci.Copy();
                        }
                        osb.BarLocation = br2;

                        if (osb.NestBarRow != null)
                        { 
                            // When the trim cut has a front or back item, the used length is the
                            // trim-cut length; otherwise it is the full sub-bar length.
                            if(br2tci!= null && (br2tci.FrontItem != null || br2tci.BackItem!= null))
                                osb.NestBarRow.BAR_LENGTH_USED = br2tci.Length;
                            else
                                osb.NestBarRow.BAR_LENGTH_USED = osb.Length;
                            osb.NestBarRow.SetNestingResult(br2);
                        }

                        var pi1 = new PartBeamItem();
                        pi1.LinearLocation = t - br.LinearLocation;
                        // A sub-bar marked SubBarPart appears in the main result as a nest item,
                        // any other as a nest bar.
                        if (osb.SubBarPart)
                        {
                            pi1.PartType = PartType.NestItem;
                        }
                        else
                        {
                            pi1.PartType = PartType.NestBar;
                        }
                        pi1.NestItemOrder = Math.Abs(osb.Ord);
                        pi1.NestItemFlange = Flange.Yes;
                        br.Items.Add(pi1);
                        // Extra copies of a SubBarPart sub-bar get their own entries. For example,
                        // a first item with Quantity 3 adds copies n = 1 and 2, so there are three
                        // entries in all.
                        if (osb.SubBarPart && osb.Items[0].Quantity > 1)
                        {
                            for (int n = 1; n < osb.Items[0].Quantity; n++)
                            {
                                t = osb.GetLinearLocation(linearNestingManager, n);
                                var pi2 = new PartBeamItem();
                                pi2.LinearLocation = t - br.LinearLocation;
                                pi2.PartType = PartType.NestItem;
                                pi2.NestItemOrder = Math.Abs(osb.Ord);
                                pi2.NestItemFlange = Flange.Yes;
                                br.Items.Add(pi2);
                            }
                        }
                    }
                }

                // The back remain is added last and made relative only after the parts have set
                // the final origin.
                if (lnrib != null)
                {
                    rbib = new RemainBeamItem();
                    rbib.RemainType = RemainType.Back;
                    rbib.LinearLocation = lnrib.LinearLocation - br.LinearLocation;
                    rbib.IsScrap = lnrib.IsScrap;
                    br.Items.Add(rbib);
                }
            }

            // nestBarRow gets the result even when there are no child rows, in which case it holds
            // only the remnant and scrap values.
            nestBarRow.SetNestingResult(br);

            // The cached remnantInvalid value is reset after the new result is stored.
            remnantInvalid = null;
        }
        #endregion
    }
}
