/*
 * Groups parts and the stock they can be cut from by profile, material and treatment so that
 * automatic linear nesting can run, then writes a chosen nesting result back as bar rows.
 * SetProfileAutoCollection fills the list. It first creates entries from the part rows through
 * AddOrGetProfileAuto, then attaches stock rows, bundles, commercial lengths and bars in progress
 * to those entries, and finally drops entries that have nothing to cut from. After each
 * ProfileAuto.Solutions has been filled, SortSolutions and SortSolutionsByPriority reorder the
 * bars, and GetSolutions and GetBarForSolution read them back.
 * CreateSolutionInOptimizeCuttingViewTable turns one run of every profile into OptimizeCutting
 * rows and creates or reuses calculated stock rows on the way. The CutPart, CreateBar and
 * ProcessTime events report cut parts, each written bar and loop progress to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValvoNia.Base.Collections;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.OptimizeCuttingView.GroupMacroPart;
using NormeLin.Base.Equivalence;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// AddOrGetProfileAuto finds entries with IndexOf on a newly built ProfileAuto, so whether an
    /// existing entry is found depends on how ProfileAuto compares for equality.
    /// </summary>
    public class ProfileAutoCollection : List<ProfileAuto>
    {
        /// <summary>
        /// Set to true by SetProfileAutoCollection whenever a T/I split or an equivalent profile is
        /// linked, and nothing in this class sets it back to false. When it is true, the list is
        /// sorted with ProfileAutoCollectionSortEquivalence at the end of filling.
        /// </summary>
        public bool Equivalence { get; set; }
        /// <summary>
        /// Written into NST_TYP of every stock row that CreateSolutionInOptimizeCuttingViewTable
        /// creates for a commercial-length or bundle bar. Nothing in this class assigns it, so
        /// callers must set it before writing a solution.
        /// </summary>
        public StockType DefaultStockType { get; set; }

        /// <summary>
        /// Intialise la collection
        /// </summary>
        public ProfileAutoCollection()
        {

        }
        #region Event
        /// <summary>
        /// Raised at most once per call of CreateSolutionInOptimizeCuttingViewTable, only when the
        /// CutParts option is on and at least one cut part was found, and before any bar row is
        /// written.
        /// </summary>
        public event CutEventHandler CutPart;
        /// <summary>
        /// Raised once for every OptimizeCutting row a solution writes, including the extra packet
        /// rows and the per-bar copies, so a subscriber sees one call per created row.
        /// </summary>
        public event EventHandler CreateBar;
        /// <summary>
        /// Raised by SetProfileAutoCollection in each of its loops with a translated task label and
        /// the share of that loop's rows done so far, from just above 0 up to 100.
        /// </summary>
        public event ProcessTimeEventHandler ProcessTime;
        #endregion 
        /// <summary>
        /// Créé les solutions optimalisé dans la table
        /// </summary>
        /// <param name="linearAuto"></param>
        public void CreateSolutionInOptimizeCuttingViewTable(LinearAuto linearAuto, int noSolution)
        {
            // Keeps the last row that was created across loop passes, because a following bar
            // merged into the previous one adds its quantity to this row and not to a new one.
            OptimizeCuttingView.OptimizeCutting newNestBar = null;
            OptimizeCuttingView.OptimizeCuttingViewTable tableOptimize = linearAuto.OptimizecuttingViewTable;
            // True only when the current bar rebuilds an existing view row whose BAR_FORC_PRM was
            // 1. In that case the bar's nesting parameters are copied onto the new row further
            // down.
            bool groupComputed = false;

            // First step: every cut part, counted once by its top part's GUID, is collected across
            // all profiles and passed to subscribers before any bar row is created.
            if (linearAuto.LinearParameter.CutParts)
            {

                // Collects cut parts with no duplicates. A part is identified by the GUID of its
                // top part, checked with Contains before each Add.
                CutPartDefs cutParts = new CutPartDefs();
                foreach (ProfileAuto prfAuto in this)
                {
                    // noSolution is a zero-based run index. A profile with fewer runs than
                    // noSolution + 1 has no bars for that run and is skipped.
                    if (prfAuto.Solutions.Count > noSolution)
                    {
                        LinearNestingBarAutoCollection solution = prfAuto.Solutions[noSolution];
                        for (int i = 0; i < solution.Count; i++)
                        {
                            // GetBarsForOptimizeCutting can expand one solution bar into several
                            // bars. The writing loop below uses the same expansion, so both passes
                            // walk the same bars.
                            foreach (LinearNestingBarAuto bar in solution[i].GetBarsForOptimizeCutting())
                            {
                                foreach (LinearNestingItemAuto itemauto in bar.Items)
                                {
                                    // Only cut items have a TopPart, so ordinary items never
                                    // appear in the cut-part event.
                                    if (itemauto is CutLinearNestingItemAuto)
                                    {
                                        CutLinearNestingItemAuto cutItemAuto = (CutLinearNestingItemAuto)itemauto;
                                        LinearNestingItemAuto part = cutItemAuto.TopPart;
                                        // Several cut items can share one top part. The first item
                                        // met supplies the detail row and the PartCuts, and later
                                        // items with the same GUID are ignored.
                                        if (!cutParts.Contains(part.Guid))
                                        {
                                            CutPartDef cutPart = new CutPartDef(cutItemAuto.LinearNestingItemAuto, part.Guid, cutItemAuto.LinearNestingItemAuto.PartAuto.NestdetRow, part.PartCuts);
                                            cutParts.Add(cutPart);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                CutEventArgs e = null;
                // Subscribers get the whole list in one event. If no cut part was found, no event
                // is raised.
                if (cutParts != null && cutParts.Count > 0)
                {
                    e = new CutEventArgs(cutParts);
                    OnCutPart(e);

                }
            }


            // Second step: the bars of run noSolution of each profile become view rows.
            // Consecutive bars that count as the same can be folded into one row whose quantity is
            // the sum.
            foreach (ProfileAuto prfAuto in this)
            {
                if (prfAuto.Solutions.Count > noSolution)
                {
                    LinearNestingBarAutoCollection solution = prfAuto.Solutions[noSolution];
                    // The last bar that got its own row within this profile. It is reset for each
                    // profile, so bars of different profiles are never merged.
                    LinearNestingBarAuto barPrec = null;
                    groupComputed = false;

                    foreach (LinearNestingBarAuto solutionBar in solution)
                    {

                        // A new row is written when merging is off (no mark limit or cut parts
                        // on), for the first bar, for a bar that differs from barPrec, for a
                        // single-bar CNC, for lower-flange items, or for bars with part GUIDs. Any
                        // other bar goes to the else branch and raises newNestBar's quantity.
                        foreach (LinearNestingBarAuto bar in solutionBar.GetBarsForOptimizeCutting())
                        {
                            // A bar that carries part GUIDs is never merged with the bar before
                            // it.
                            bool havePartGuid = bar.HavePartGuid(linearAuto.OptimizecuttingViewTable.DtFabdetGuid);

                            // Ajoute la barre dans la linearAuto.OptimisecuttingTable si il ne s'agit pas d'une CNC à un lance
                            if (linearAuto.LinearParameter.NbRepereMaxi == 0 || linearAuto.LinearParameter.CutParts ||
                                barPrec == null || !bar.SameBar(barPrec) || bar.WsAuto.CNC_UNI || bar.ItemOnAileInf ||
                                havePartGuid)
                            {
                                // This bar becomes the reference for the merge test of the next
                                // bar, and the forced-parameter flag of the previous bar is
                                // cleared.
                                barPrec = bar;
                                groupComputed = false;
                                // Read before the rows are built. It is written to BAR_U_MGT only
                                // when it has a value.
                                UManagement? unitePice = bar.UManagement;
                                // There are three sources for the stock row: an existing stock row
                                // is used as it is, a commercial length or bundle needs a
                                // calculated stock row, and any other bar is a bar in progress
                                // that is rebuilt.
                                if (bar.NestDorrevikAuto.NeststkRow != null)
                                {
                                    newNestBar = tableOptimize.AddNewOptimizeCutting(bar.NestDorrevikAuto.NeststkRow, false, false, false);
                                }
                                else if (bar.NestDorrevikAuto.ProfileBizLengthRow != null || bar.NestDorrevikAuto.BundleStockRow != null)
                                {
                                    Neststk.Neststk_Row neststk_Row = null;
                                    double length = 0;
                                    // The opening parenthesis is closed only after the optional
                                    // material and treatment terms have been appended.
                                    string filter = "(PRF_ID=" + prfAuto.PrfID;
                                    if (bar.NestDorrevikAuto.ProfileBizLengthRow != null)
                                    {
                                        // When both a commercial length and a bundle are set, the
                                        // commercial length wins because it is tested first. With
                                        // neither set, this branch is not reached.
                                        length = bar.NestDorrevikAuto.ProfileBizLengthRow.PBL_LEN.ToDouble();
                                    }
                                    else if (bar.NestDorrevikAuto.BundleStockRow != null)
                                    {
                                        length = bar.NestDorrevikAuto.BundleStockRow.BDS_LEN.ToDouble();
                                    }

                                    // Looks for an existing calculated stock row of the same
                                    // profile and length, plus the same material and treatment
                                    // when those are kept apart, so that its quantity can be
                                    // raised and no duplicate row is added.
                                    filter += " AND NST_USR_LEN=" + length + " AND NST_REP_LEN=" + length + " AND NST_TOP_LEN=" + length;
                                    filter += " AND NST_IMP=" + (int)GenereImp.Calculated;
                                    if (Param.MebDistinctMaterial)
                                    {
                                        // Example: PrfID 12, length 6000, material kept apart with
                                        // MatID 3, and treatment kept apart with TrtID 0 give
                                        // (PRF_ID=12 AND NST_USR_LEN=6000 AND NST_REP_LEN=6000 AND
                                        // NST_TOP_LEN=6000 AND NST_IMP=<Calculated> AND MAT_ID=3
                                        // AND TRT_ID IS NULL).
                                        filter += " AND MAT_ID=" + prfAuto.MatID;
                                    }
                                    if (Param.MebDistinctTreatment)
                                    {
                                        // A treatment id of 0 or less is matched against stock
                                        // rows that have no treatment at all.
                                        if (prfAuto.TrtID > 0)
                                        {
                                            filter += " AND TRT_ID=" + prfAuto.TrtID;
                                        }
                                        else
                                        {
                                            filter += " AND TRT_ID IS NULL";
                                        }
                                    }
                                    filter += ")";


                                    // Only rows already in NeststkTable are searched, including
                                    // calculated rows added by earlier bars in this same call.
                                    System.Data.DataRow[] rows = linearAuto.NeststkTable.SelectDataRows(filter);
                                    if (rows.Length > 0)
                                    {
                                        neststk_Row = rows[0].ToSpRow<Neststk.Neststk_Row>();
                                        // The first match is reused: its quantity goes up by the
                                        // number of bars in this solution.
                                        neststk_Row.NST_QTY = neststk_Row.NST_QTY.ToInt32() + bar.BAR_QTY;
                                    }
                                    // Reached only when no calculated row of this profile, length,
                                    // material and treatment exists yet.
                                    if (neststk_Row == null)
                                    {
                                        // A new stock row is made for a commercial length or
                                        // bundle bar. The nesting id is taken from the first
                                        // detail row, so NestdetTable must not be empty at this
                                        // point.
                                        neststk_Row = new Neststk.Neststk_Row(linearAuto.NeststkTable.GetTable());
                                        neststk_Row.NES_ID = linearAuto.NestdetTable[0].NES_ID;
                                        neststk_Row.PRF_ID = prfAuto.PrfID;
                                        // A material id of 0 or less leaves MAT_ID unset on the
                                        // new row.
                                        if (prfAuto.MatID > 0)
                                        {
                                            neststk_Row.MAT_ID = prfAuto.MatID;
                                        }
                                        neststk_Row.NST_IMP = (int)GenereImp.Calculated;
                                        neststk_Row.NST_LEN = length;
                                        neststk_Row.NST_QTY = bar.BAR_QTY;
                                        // The stock type comes from DefaultStockType, and the unit
                                        // comes from the global Param.Unite.
                                        neststk_Row.NST_TYP = (int)DefaultStockType;
                                        neststk_Row.NST_UNI = (int)Param.Unite;
                                        neststk_Row.PRF_CAT = bar.NestDorrevikAuto.ProfileRow.PRF_CAT;
                                        if (prfAuto.TrtID > 0) neststk_Row.TRT_ID = prfAuto.TrtID;
                                        // Only bundle bars carry a warehouse id. Rows made from
                                        // commercial lengths leave STR_ID unset.
                                        if (bar.NestDorrevikAuto.BundleStockRow != null)
                                        {
                                            neststk_Row.STR_ID = bar.NestDorrevikAuto.BundleStockRow.STR_ID;
                                        }
                                        // Adding the row to the table lets a later bar of the same
                                        // profile and length find it through the filter above and
                                        // raise its quantity, so no second row is added.
                                        linearAuto.NeststkTable.NewRow(neststk_Row);
                                    }

                                    // The bar row is built on the calculated stock row, whether
                                    // that row was found or just created.
                                    newNestBar = tableOptimize.AddNewOptimizeCutting(neststk_Row, false, false, false);
                                }
                                else
                                {
                                    // The bar comes from the nesting already in progress. Its old
                                    // view row is removed and built again. NST_IMP is set to 0
                                    // before the removal and restored after it, so the removal
                                    // does not change the stock row's import state.
                                    Neststk.Neststk_Row neststkRow = ((OptimizeCuttingView.OptimizeCutting)bar.NestDorrevikAuto.OptimizecuttingViewRow).NestDorrevikRow;
                                    if (neststkRow != null)
                                    {
                                        // The import state is saved so it can be put back after
                                        // the old view row is removed.
                                        int imp = ((OptimizeCuttingView.OptimizeCutting)bar.NestDorrevikAuto.OptimizecuttingViewRow).NestDorrevikRow.NST_IMP.ToInt32();

                                        // The group parameters are copied further down only when
                                        // the original bar had forced parameters.
                                        groupComputed = ((OptimizeCuttingView.OptimizeCutting)bar.NestDorrevikAuto.OptimizecuttingViewRow).BAR_FORC_PRM.ToInt32() == 1;
                                        ((OptimizeCuttingView.OptimizeCutting)bar.NestDorrevikAuto.OptimizecuttingViewRow).NestDorrevikRow.NST_IMP = 0;
                                        // The old view row is dropped first, so the bar in
                                        // progress is not listed twice once it is rebuilt.
                                        tableOptimize.Remove(bar.NestDorrevikAuto.OptimizecuttingViewRow);
                                        neststkRow.NST_IMP = imp;
                                        newNestBar = tableOptimize.AddNewOptimizeCutting(neststkRow, false, false, false);
                                    }
                                }

                                // Recalculation is held off while parts and attributes are added,
                                // and is switched back on before the length and manager updates.
                                newNestBar.SuspendComputing = true;

                                // The row gets the workstation that nesting assigned to the bar.
                                newNestBar.WS_ID = bar.WsAuto.WsID;
                                // A bar that nesting marks as not valid keeps that mark on its bar
                                // row through BAR_NO_VALID = 1.
                                if (!bar.BarValid)
                                {
                                    newNestBar.NestBarRow.BAR_NO_VALID = 1;
                                }

                                // For these cases the quantity stays at its default, and one row
                                // per bar is created further down.
                                if (!bar.WsAuto.CNC_UNI && !bar.ItemOnAileInf && !havePartGuid)
                                {
                                    newNestBar.BAR_QTY = bar.BAR_QTY;
                                }

                                // BarStage is 1 or 2 only when SetProfileAutoCollection started in
                                // Drawing or Job priority mode. Otherwise the row keeps its
                                // default stage.
                                if (linearAuto.BarStage > 0)
                                {
                                    newNestBar.BAR_STAGE = linearAuto.BarStage;
                                }
                                // The last item row written on this bar. A following item with the
                                // same detail row and the same notch, flange, return and
                                // common-cut state is folded into it, so no new row is made.
                                OptimizeCuttingItem hostNestBar = null;

                                // These three bar-wide checks are computed once here and reused
                                // for every item of the bar.
                                bool contienent_ec = bar.HaveNotch();
                                bool contienent_cut = bar.ContainCut();
                                bool have_estx155 = bar.HaveEstx155();

                                foreach (LinearNestingItemAuto itemauto in bar.Items)
                                {
                                    bool createRow = true;

                                    // A group macro is looked up only on workstations with
                                    // CNC_2_2_MACRO_NESTING. A part with a group macro is never
                                    // folded and is written one row per unit.
                                    bool cncUnit16 = false;
                                    if (bar.WsAuto.CNC_2_2_MACRO_NESTING)
                                        cncUnit16 = GroupMacroPartManager.PartHaveGroupMacro(itemauto);

                                    // With notch mode 2, or mode 3 when the bar has notches, each
                                    // part keeps its own row and is not added to the quantity of
                                    // the row before it.
                                    bool noncut = (newNestBar.BAR_NOTCH.ToInt32() == 2 || (newNestBar.BAR_NOTCH.ToInt32() == 3 && contienent_ec));

                                    //Est_scie_v_facon pas de cumul
                                    if (!contienent_cut && itemauto.PartAuto.NestdetRow.BOO_GUID.ToInt32() == 0 && !have_estx155 && !cncUnit16 && !noncut)
                                    {
                                        //Present , add the repeter
                                        if (hostNestBar != null
                                            && hostNestBar.ItemNotch < 0.001 && hostNestBar.ItemNotchAuto < 0.001
                                            && Math.Abs(itemauto.ItemNotch) < 0.001 && Math.Abs(itemauto.ItemNotchAuto) < 0.001
                                            && !hostNestBar.NestDetRow.IsT() && !newNestBar.CommonCut
                                            && hostNestBar.NestDetRow.AlveolBeamDefinition == null
                                            && itemauto.PartAuto.NestdetRow.NED_ID.ToInt32() == hostNestBar.NED_ID.ToInt32()
                                            && itemauto.Flange == hostNestBar.Flange
                                            && itemauto.RetState == hostNestBar.RetState
                                            && itemauto.CommonCut == hostNestBar.CommonCut)
                                        {
                                            // Example: two consecutive items with the same NED_ID,
                                            // quantity 2 each and no notch give one item row with
                                            // BAR_QTY 4.
                                            hostNestBar.BAR_QTY = hostNestBar.BAR_QTY.ToInt32() + itemauto.Quantity;
                                            createRow = false;
                                        }
                                    }
                                    if (createRow)
                                    {
                                        // Stays null when the per-unit loop below runs zero times,
                                        // and the interchange check is then skipped.
                                        Nestdet.Nestdet_Row nestDetRow = null;
                                        // Ordinary parts get one row with the full quantity. Parts
                                        // with a BOO_GUID or a group macro are added once per unit
                                        // in the loop below.
                                        if (itemauto.PartAuto.NestdetRow.BOO_GUID.ToInt32() == 0 && cncUnit16 == false)
                                        {
                                            // A cut item is written with its CutNestdet row
                                            // instead of the part's own NestdetRow.
                                            if (itemauto is CutLinearNestingItemAuto)
                                            {
                                                nestDetRow = ((CutLinearNestingItemAuto)itemauto).CutNestdet;
                                            }
                                            else
                                            {
                                                nestDetRow = itemauto.PartAuto.NestdetRow;
                                            }
                                            if (nestDetRow == null)
                                            {
                                                // A part without a detail row cannot be placed on
                                                // the bar.
                                                throw new InvalidOperationException();
                                            }
                                            OptimizeCuttingItem optimizeCuttingItem = newNestBar.AddPart(nestDetRow, -1, itemauto.Flange, -1, false);

                                            // BAR_STATE is set to 1 when the bar's stock row tests
                                            // IsI and the placed detail row tests IsT.
                                            if (newNestBar.NestDorrevikRow.IsI() && nestDetRow.IsT())
                                            {
                                                newNestBar.NestBarRow.BAR_STATE = 1;
                                            }
                                            // The return state, quantity, notches and common-cut
                                            // flag are copied from the nesting item onto the new
                                            // item row.
                                            optimizeCuttingItem.ITM_RET = (int)itemauto.RetState;

                                            optimizeCuttingItem.BAR_QTY = itemauto.Quantity;
                                            optimizeCuttingItem.ItemNotch = itemauto.ItemNotch;
                                            optimizeCuttingItem.ItemNotchAuto = itemauto.ItemNotchAuto;
                                            optimizeCuttingItem.CommonCut = itemauto.CommonCut;
                                            // This row becomes the host that the next item may be
                                            // folded into.
                                            hostNestBar = optimizeCuttingItem;
                                        }
                                        else
                                        {
                                            // A quantity of 0 or less adds no row at all. Each row
                                            // written makes itself the host, but the folding test
                                            // above excludes these parts anyway.
                                            for (int q = 1; q <= itemauto.Quantity; q++)
                                            {
                                                if (itemauto is CutLinearNestingItemAuto)
                                                {
                                                    nestDetRow = ((CutLinearNestingItemAuto)itemauto).CutNestdet;
                                                }
                                                else
                                                {
                                                    nestDetRow = itemauto.PartAuto.NestdetRow;
                                                }
                                                OptimizeCuttingItem optimizeCuttingItem = newNestBar.AddPart(nestDetRow, -1, itemauto.Flange, -1, false);
                                                if (newNestBar.NestDorrevikRow.IsI() && nestDetRow.IsT())
                                                {


                                                    newNestBar.NestBarRow.BAR_STATE = 1;
                                                }
                                                optimizeCuttingItem.ITM_RET = (int)itemauto.RetState;

                                                optimizeCuttingItem.BAR_QTY = 1;
                                                optimizeCuttingItem.ItemNotch = itemauto.ItemNotch;
                                                optimizeCuttingItem.ItemNotchAuto = itemauto.ItemNotchAuto;
                                                optimizeCuttingItem.CommonCut = itemauto.CommonCut;
                                                hostNestBar = optimizeCuttingItem;
                                            }
                                        }
                                        // Under PLM stock, a part whose profile maps to the bar's
                                        // stock profile marks the bar as interchangeable.
                                        if (linearAuto.HasPlmStock && nestDetRow != null && nestDetRow.PRF_ID.ToInt32() != newNestBar.NestDorrevikRow.PRF_ID.ToInt32())
                                        {
                                            // Example: a part of profile 40 whose stock profile
                                            // maps to 12, on a bar of stock profile 12, marks the
                                            // bar Interchangeable. A part of profile 12 is not
                                            // tested, because the outer check needs different ids.
                                            if (linearAuto.ProfileTable.GetProfileForStock(nestDetRow.PRF_ID.ToInt32()) == newNestBar.NestDorrevikRow.PRF_ID.ToInt32())
                                            {
                                                newNestBar.NestBarRow.BAR_CTL = (int)BarCtl.Interchangeable;
                                            }
                                        }

                                    }
                                }
                                // The R90 flag from nesting is set here. The trim-cut check at the
                                // end of the method can still change it.
                                if (bar.R90)
                                {
                                    newNestBar.BAR_R90 = 1;
                                }

                                if (unitePice.HasValue)
                                {
                                    newNestBar.BAR_U_MGT = (int)unitePice.Value;
                                }
                                // With forced group parameters, all the nesting parameters of the
                                // bar are copied. With a CNC packet workstation, only Sp is
                                // copied. Otherwise the row keeps the values it got when it was
                                // created.
                                if (groupComputed)
                                {
                                    newNestBar.BAR_SL = bar.LinearNestingParameters.Sl;

                                    newNestBar.BAR_ASL = bar.LinearNestingParameters.Asl;
                                    newNestBar.BAR_SRS = bar.LinearNestingParameters.Srs;

                                    newNestBar.CNC_DIST_MACRO_MILLING = bar.LinearNestingParameters.DistMacroMilling;
                                    newNestBar.BAR_TEC = bar.LinearNestingParameters.Tec;
                                    newNestBar.BAR_SP = bar.LinearNestingParameters.Sp;
                                    newNestBar.BAR_SC = bar.LinearNestingParameters.Sc;
                                }
                                else if (bar.WsAuto.CncPacket)
                                {
                                    newNestBar.BAR_SP = bar.LinearNestingParameters.Sp;
                                }
                                // Computing is switched back on only after every part and setting
                                // has been added, so the updates that follow see the whole bar.
                                newNestBar.SuspendComputing = false;

                                // Equal-angle bars are checked once computing is switched on
                                // again.
                                if (bar.NestDorrevikAuto.IsEqualAngle())
                                {
                                    newNestBar.CheckBar();
                                }
                                // Child order, length, manager and drilling are refreshed once
                                // here for this row, and then the row is reported through
                                // CreateBar.
                                newNestBar.UpdateChildRowOrder(true);
                                newNestBar.ComputeLength(false, false);
                                newNestBar.UpdateManager();
                                newNestBar.UpdateNestBarDrill();
                                OnCreateBar();

                                //PACKET.
                                if (!bar.WsAuto.CNC_UNI && !bar.ItemOnAileInf && bar.IsOKPacket && !havePartGuid)
                                {
                                    // With no packet list the packet size stays 1. Each extra bar
                                    // then gets its own row of quantity 1, and the count-down
                                    // below never runs because the list is null.
                                    int nbBar = 1;
                                    List<int> bradavanNbBarAvaPak = bar.NbBarAvailablePacket;

                                    if ((bradavanNbBarAvaPak != null && bradavanNbBarAvaPak.Count > 0))
                                    {
                                        // The largest packet size is taken as the last entry, so
                                        // this assumes the list of available packet sizes is in
                                        // ascending order.
                                        nbBar = bar.NbBarAvailablePacket[bar.NbBarAvailablePacket.Count - 1];
                                    }
                                    // If more bars are needed than one full packet holds, the
                                    // first bar gets a full packet and the rest goes to the extra
                                    // bars created below.
                                    if (bar.BAR_QTY.ToInt32() > nbBar)
                                    {
                                        // The first row holds one full packet of the largest size,
                                        // and what remains is spread over the extra rows in the
                                        // loop below.
                                        newNestBar.BAR_QTY = nbBar;
                                    }
                                    else
                                    {
                                        int minNbBar = bar.BAR_QTY;
                                        // Counts down until it reaches a packet size in the list,
                                        // and never goes below 1. Example: 5 bars with sizes
                                        // {2,3,4} gives a packet of 4.
                                        while ((bradavanNbBarAvaPak != null && bradavanNbBarAvaPak.IndexOf(minNbBar) < 0) && minNbBar > 1)
                                        {
                                            minNbBar--;
                                        }
                                        // Example: 3 bars with sizes {2,4}: 3 is not below nbBar
                                        // 4, and 3 is not in the list, so the count drops to 2.
                                        // The loop below then writes one more row of 1.
                                        newNestBar.BAR_QTY = minNbBar;
                                    }

                                    // Read by the for-loop step, so it always refers to the row
                                    // created in the current pass when its quantity is subtracted.
                                    OptimizeCutting nextNewbar = null;
                                    // Each pass creates one more packet bar from the quantity
                                    // still left and subtracts what that bar took. Example:
                                    // BAR_QTY 7, allowed sizes {2,3}: the first bar takes 3, then
                                    // 3, and the last 1 is brought down to 1 because the loop
                                    // stops there. The loop ends because every bar takes at least
                                    // 1.
                                    for (int reste = bar.BAR_QTY.ToInt32() - newNestBar.BAR_QTY.ToInt32(); reste > 0; reste -= nextNewbar.BAR_QTY.ToInt32())
                                    {
                                        // Every extra packet row uses the same stock row as the
                                        // first bar.
                                        nextNewbar = tableOptimize.AddNewOptimizeCutting(newNestBar.NestDorrevikRow, false, false, false);
                                        nextNewbar.WS_ID = bar.WsAuto.WsID;
                                        if (reste > nbBar)
                                        {
                                            // A remainder larger than one full packet gets a full
                                            // packet again, and only the last remainder is counted
                                            // down to an allowed size.
                                            nextNewbar.BAR_QTY = nbBar;
                                        }
                                        else
                                        {
                                            int minNbBar = reste;
                                            while ((bradavanNbBarAvaPak != null && bradavanNbBarAvaPak.IndexOf(minNbBar) < 0) && minNbBar > 1)
                                            {
                                                minNbBar--;
                                            }
                                            nextNewbar.BAR_QTY = minNbBar;
                                        }
                                        nextNewbar.SuspendComputing = true;
                                        // Item rows are copied from newNestBar, so each extra
                                        // packet row holds the same parts, flanges, notches and
                                        // return states as the first row.
                                        foreach (OptimizeCuttingItem item in newNestBar.ChildRows)
                                        {
                                            OptimizeCuttingItem newitem = nextNewbar.AddPart(item.NestDetRow, -1, item.Flange, -1, false);
                                            nextNewbar.SuspendComputing = true;
                                            if (nextNewbar.NestDorrevikRow.IsI() && item.NestDetRow.IsT())
                                            {
                                                nextNewbar.NestBarRow.BAR_STATE = 1;
                                            }

                                            newitem.ITM_RET = (int)item.RetState;
                                            newitem.BAR_QTY = item.Quantity;
                                            newitem.ItemNotch = item.ItemNotch;
                                            newitem.ItemNotchAuto = item.ItemNotchAuto;
                                            newitem.CommonCut = item.CommonCut;

                                        }
                                        // The not-valid mark and the R90 flag of the first row
                                        // carry over to every copy.
                                        nextNewbar.NestBarRow.BAR_NO_VALID = newNestBar.NestBarRow.BAR_NO_VALID;
                                        nextNewbar.BAR_R90 = newNestBar.BAR_R90;
                                        // Each copy is refreshed and reported on its own after
                                        // computing is switched back on, just like the first row.
                                        nextNewbar.SuspendComputing = false;
                                        nextNewbar.UpdateChildRowOrder(true);
                                        nextNewbar.ComputeLength(false, false);

                                        nextNewbar.UpdateNestBarDrill();
                                        nextNewbar.UpdateManager();
                                        OnCreateBar();
                                    }

                                }
                                //END PACKET.



                                //  Si le stock utilise des cnc avec table aubé pour l'extermité, il faut que le bar_qty soit 2 ou plus
                                if (bar.BAR_QTY > 1)
                                {

                                    // Single-bar CNC, lower-flange parts and parts with a GUID
                                    // were written with quantity 1 (see above), so each extra bar
                                    // needs its own copy. The loop starts at 2 because the first
                                    // copy already exists.
                                    if ((bar.WsAuto.CNC_UNI || bar.ItemOnAileInf || havePartGuid))
                                    {
                                        // Example: BAR_QTY 3 on a single-bar CNC gives the first
                                        // row plus two copies, each with quantity 1 and the same
                                        // item rows.
                                        for (int qtyA = 2; qtyA <= bar.BAR_QTY; qtyA++)
                                        {
                                            // Each copy is built on the first row's stock row and
                                            // gets the same workstation.
                                            OptimizeCutting newNestBarQY = tableOptimize.AddNewOptimizeCutting(newNestBar.NestDorrevikRow, false, false, false);
                                            newNestBarQY.SuspendComputing = true;
                                            newNestBarQY.WS_ID = bar.WsAuto.WsID;

                                            foreach (OptimizeCuttingItem item in newNestBar.ChildRows)
                                            {
                                                OptimizeCuttingItem newitem = newNestBarQY.AddPart(item.NestDetRow, -1, item.Flange, -1, false);
                                                newNestBarQY.SuspendComputing = true;
                                                if (newNestBarQY.NestDorrevikRow.IsI() && item.NestDetRow.IsT())
                                                {
                                                    newNestBarQY.NestBarRow.BAR_STATE = 1;
                                                }
                                                newitem.ITM_RET = (int)item.RetState;

                                                newitem.BAR_QTY = item.Quantity;
                                                newitem.ItemNotch = item.ItemNotch;
                                                newitem.ItemNotchAuto = item.ItemNotchAuto;
                                                newitem.CommonCut = item.CommonCut;


                                            }
                                            // The not-valid mark and the R90 flag carry over from
                                            // the first row.
                                            newNestBarQY.NestBarRow.BAR_NO_VALID = newNestBar.NestBarRow.BAR_NO_VALID;
                                            newNestBarQY.BAR_R90 = newNestBar.BAR_R90;

                                            newNestBarQY.SuspendComputing = false;
                                            newNestBarQY.UpdateChildRowOrder(true);
                                            newNestBarQY.ComputeLength(false, false);
                                            newNestBarQY.UpdateNestBarDrill();
                                            newNestBarQY.UpdateManager();
                                            OnCreateBar();
                                        }
                                    }
                                }

                                //End.

                            }
                            else
                            {
                                // Merged bars from commercial lengths or bundles also have to
                                // raise the stock quantity of the neststk row that was created or
                                // reused for the bar before.
                                if (bar.NestDorrevikAuto.ProfileBizLengthRow != null || bar.NestDorrevikAuto.BundleStockRow != null)
                                {
                                    // The stock quantity is raised only for commercial-length and
                                    // bundle stock rows. Existing stock rows keep their quantity
                                    // when bars are merged.
                                    newNestBar.NestDorrevikRow.NST_QTY = newNestBar.NestDorrevikRow.NST_QTY.ToInt32() + bar.BAR_QTY;
                                }
                                // Example: two consecutive bars of quantities 2 and 3 that count
                                // as the same give one row of quantity 5.
                                newNestBar.BAR_QTY = newNestBar.BAR_QTY.ToInt32() + bar.BAR_QTY.ToInt32();
                            }
                        }
                    }
                }
            }
            // Copies the rows first, because Optimize can change the table while it is walked.
            OptimizeCuttingViewRow[] optimizeRows = tableOptimize.ToArray();
            // This final pass runs over every bar row in the table, including rows that were there
            // before this call.
            foreach(OptimizeCuttingViewRow row in optimizeRows)
            {
                OptimizeCutting o = row as OptimizeCutting;
                if (o != null)
                {
                    bool isModified = false;
                    // R90 is read before the trim-cut check so that any change the check makes can
                    // be detected.
                    bool oldR90 = o.BAR_R90.ToBoolean();
                    // A new optimisation is only done when the trim-cut check changes R90, or when
                    // the Ndif09 notch rule applies.
                    o.CheckTrimCutState();                    
                    if (oldR90 != o.BAR_R90.ToBoolean())
                    {
                        isModified = true;
                    }
                    if (o.CncNotchNdif09 && o.HaveNotchNdif09() )
                    {
                        isModified = true;
                    }
                    // Only rows changed by the trim-cut check, or rows with an active Ndif09 notch
                    // rule, are optimised again and have their graphics redrawn.
                    if (isModified)
                    {

                        o.Optimize();//optimize if modified due to cncNotchNdif
                       o.GetManager().UpdateGraphics(true);
                    }
                }
            }

        }

        /// <summary>
        /// Indique si il y a des barres en attente
        /// </summary>
        /// <returns></returns>
        public bool BarWaitingProcess()
        {
            // The loop stops at the first profile that reports a waiting bar. An empty collection,
            // or one with no waiting bar, gives false.
            bool retour = false;
            foreach (ProfileAuto prfAuto in this)
            {
                if (prfAuto.BarWaitingProcess())
                {
                    return true;
                }
            }
            return retour;
        }

        /// <summary>
        /// Indique si on a pas mis plusieurs lance identique 
        /// </summary>
        /// <returns></returns>
        public bool HasNotSameSolution()
        {
            // An empty collection, or one where no profile has exactly four runs, gives false.
            bool sortir = false;
            for (int i = 0; i < this.Count; i++)
            {
                // True as soon as any profile with four runs has a first bar that differs between
                // the runs. Profiles with another number of runs are ignored.
                if (this[i].Solutions.Count == 4)
                {
                    // Each run's first bar is read by index, so a profile with four runs is
                    // expected to have at least one bar in each of them.
                    if (this[i].Solutions[0][0] != this[i].Solutions[1][0]
                        || this[i].Solutions[0][0] != this[i].Solutions[2][0]
                        || this[i].Solutions[1][0] != this[i].Solutions[2][0]
                        || this[i].Solutions[0][0] != this[i].Solutions[3][0])
                    {
                        sortir = true;
                        break;
                    }
                }
            }
            return sortir;

        }

        /// <summary>
        /// Trie les barres solutions par proriorités
        /// </summary>
        /// <param name="notLastBar"></param>
        public void SortSolutionsByPriority(bool notLastBar)
        {
            // A single comparer is shared by every sort. NotLastBar is passed on to the comparer
            // as it is.
            LinearNestingBarPriority comparePriority = new LinearNestingBarPriority();
            comparePriority.NotLastBar = notLastBar;

            // Every run of every profile is sorted in place. The order of the runs inside
            // Solutions does not change.
            for (int p = 0; p < this.Count; p++)
            {
                for (int s = 0; s < this[p].Solutions.Count; s++)
                {
                    this[p].Solutions[s].SortWithCache(comparePriority, false);
                }
            }
        }

        /// <summary>
        /// Trie les lances de plus ont à plus haut résultat
        /// </summary>
        public void SortSolutions()
        {
            for (int p = 0; p < this.Count; p++)
            {
                for (int s = 0; s < this[p].Solutions.Count; s++)
                {
                    // The element that was first when the loop started marks when the reversal is
                    // complete. A run with a single bar is left as it is.
                    LinearNestingBarAuto firstItem = this[p].Solutions[s][0];
                    // Turns the list so that the element that was first ends up last: the tail
                    // item is moved to position n over and over, which reverses the order.
                    for (int n = 0; this[p].Solutions[s][this[p].Solutions[s].Count - 1] != firstItem; n++)
                    {
                        // Example: a,b,c,d becomes d,a,b,c, then d,c,a,b, then d,c,b,a, and then
                        // the last element is a again, so the loop stops.
                        LinearNestingBarAuto barAuto = this[p].Solutions[s][this[p].Solutions[s].Count - 1];
                        this[p].Solutions[s].Remove(barAuto);
                        this[p].Solutions[s].Insert(n, barAuto);
                    }
                }
            }
        }

        /// <summary>
        /// Recupère les lances
        /// </summary>
        /// <returns></returns>
        public List<LinearNestingBarAutoCollection> GetSolutions()
        {
            // The result always has four collections, one per run in run order, and each carries a
            // translated label. Index s holds the totals of run s summed over the profiles.
            List<LinearNestingBarAutoCollection> retour = new List<LinearNestingBarAutoCollection>();
            retour.Add(new LinearNestingBarAutoCollection(Traduction.TradWord("Barre chute")));
            retour.Add(new LinearNestingBarAutoCollection(Traduction.TradWord("Barre riblon")));
            retour.Add(new LinearNestingBarAutoCollection(Traduction.TradWord("Emb. Trop Plein ")));
            retour.Add(new LinearNestingBarAutoCollection(Traduction.TradWord("Emb. Emboité")));
            for (int p = 0; p < this.Count; p++)
            {
                // Totals are only added for profiles that have all four runs, matching the four
                // labels above.
                if (this[p].Solutions.Count == 4)
                {
                    // Example: two profiles whose run 0 scrap is 120 and 80 give a run-0 total
                    // scrap of 200. Riblon and NbBarre are read as stored values, while the other
                    // totals come from the Get methods.
                    for (int s = 0; s < 4; s++)
                    {
                        retour[s].Scrap = retour[s].Scrap + this[p].Solutions[s].GetScrap();
                        retour[s].Riblon = retour[s].Riblon + this[p].Solutions[s].Riblon;
                        retour[s].PoidsScrap = retour[s].PoidsScrap + this[p].Solutions[s].GetPoidsScrap();
                        retour[s].PoidsBarre = retour[s].PoidsBarre + this[p].Solutions[s].GetPoidsBarre();
                        retour[s].LongueurBarre = retour[s].LongueurBarre + this[p].Solutions[s].GetLongueurBarre();
                        retour[s].NbBarre = retour[s].NbBarre + this[p].Solutions[s].NbBarre;
                        retour[s].PoidsRiblon = retour[s].PoidsRiblon + this[p].Solutions[s].GetPoidsRiblon();
                    }
                }
            }
            return retour;
        }
        /// <summary>
        /// Recupère une barre pour une solution
        /// </summary>
        /// <param name="noSolution"></param>
        public LinearNestingBarAutoCollection GetBarForSolution(int noSolution)
        {
            // The bars of run noSolution are collected in profile order. The bars are added, not
            // copies of them, and a profile without that run adds nothing.
            LinearNestingBarAutoCollection retour = new LinearNestingBarAutoCollection();

            for (int p = 0; p < this.Count; p++)
            {
                if (this[p].Solutions.Count > noSolution)
                {

                    foreach (LinearNestingBarAuto bar in this[p].Solutions[noSolution])
                    {

                        retour.Add(bar);
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// CutPart
        /// </summary>
        /// <param name="e"></param>
        private void OnCutPart(CutEventArgs e)
        {
            // With no subscriber the event is not raised.
            if (CutPart != null)
            {
                CutPart.Invoke(this, e);
            }
        }
        /// <summary>
        /// CrétaionBarre
        /// </summary>
        private void OnCreateBar()
        {
            // A new, empty EventArgs is sent with each bar that is created.
            if (CreateBar != null)
            {
                CreateBar(this, new EventArgs());
            }
        }
        /// <summary>
        /// OnProcessTime 
        /// </summary>
        /// <param name="task"></param>
        /// <param name="pourcent"></param>
        private void OnProcessTime(string task, double pourcent)
        {
            // The label and the percentage are wrapped in a ProcessTimeEventArgs for subscribers.
            if (ProcessTime != null)
            {
                ProcessTime(this, new ProcessTimeEventArgs(task, pourcent));
            }
        }

        /// <summary>
        /// Configure la collection des profilautio avec l'option active 
        /// </summary>
        public void SetProfileAutoCollection(LinearAuto linearAuto)
        {
            // Reused for each item row rebuilt from a bar in progress.
            LinearNestingItemAuto newlinearItemAuto;
            // Maps a DWG_ID or JOB_ID to its rank. It is filled only in Drawing or Job mode and
            // read when the priority of each part is set.
            Dictionary<int, int> dicPriority = new Dictionary<int, int>(); // Les priorités commencent à 1  

            // Nesting goes ahead only if there is something to cut from: bars in progress (with
            // AddInBar), unlocked stock, active commercial lengths or bundles.
            bool onHasNeststkRows = linearAuto.LinearParameter.AddInBar && linearAuto.OptimizecuttingViewTable.Count > 0;
            // Each later source is checked only when all the earlier ones found nothing.
            if (!onHasNeststkRows)
            {
                // Only stock rows with NST_LCK equal to 0 count here, although the stock loop
                // further down also accepts the ZeroNeststk lock type.
                DataRow[] rows = linearAuto.NeststkTable.SelectDataRows("NST_LCK=0");
                onHasNeststkRows = rows != null && rows.Length != 0;
                if (!onHasNeststkRows)
                {
                    // With no commercial-length table, this source counts as empty.
                    if (linearAuto.LinearParameter.ProfileBizLengthTable != null)
                    {
                        rows = linearAuto.LinearParameter.ProfileBizLengthTable.SelectDataRows("PBL_ACT=1");
                        onHasNeststkRows = rows != null && rows.Length != 0;
                    }
                    else
                        onHasNeststkRows = false;
                    if (!onHasNeststkRows)
                    {
                        // Bundles are the last source checked. Any bundle row at all is enough.
                        if (linearAuto.BundleStockTable != null)
                            onHasNeststkRows = linearAuto.BundleStockTable.Count != 0;
                    }
                }
            }
            // With no source, no parts or stock are added. The priority mode switch and the
            // cleanup at the end of the method still run.
            if (onHasNeststkRows)
            {
                //Configure les priorités
                if (linearAuto.LinearParameter.BarWithSamePriority == PriorityNesting.Drawing)
                {
                    // The first DWG_ID is compared against -2 so that a DWG_ID of -1 still gets a
                    // rank. The rows are sorted, so each id is added only once and priorities
                    // start at 1.
                    int noPriority = -2;
                    int priority = 0;
                    // Example: DWG_ID values sorted as 5, 5, 7 give rank 1 to drawing 5 and rank 2
                    // to drawing 7.
                    foreach (System.Data.DataRowView dataRowView in new DataView(linearAuto.NestdetTable.GetTable()) { Sort = "DWG_ID" })
                    {
                        if (dataRowView["DWG_ID"].ToInt32(-1) != noPriority)
                        {
                            priority++;
                            noPriority = dataRowView["DWG_ID"].ToInt32(-1);
                            dicPriority.Add(dataRowView["DWG_ID"].ToInt32(-1), priority);
                        }
                    }
                }
                else if (linearAuto.LinearParameter.BarWithSamePriority == PriorityNesting.Job)
                {
                    int noPriority = -2;
                    int priority = 0;
                    // Same ranking as in Drawing mode, but built on JOB_ID.
                    foreach (System.Data.DataRowView dataRowView in new DataView(linearAuto.NestdetTable.GetTable()) { Sort = "JOB_ID" })
                    {
                        if (dataRowView["JOB_ID"].ToInt32(-1) != noPriority)
                        {
                            priority++;
                            noPriority = dataRowView["JOB_ID"].ToInt32(-1);
                            dicPriority.Add(dataRowView["JOB_ID"].ToInt32(-1), priority);
                        }
                    }
                }

                // Cache of the workstations set up during this call. A workstation found with
                // IndexOf is reused; otherwise its Ws row is read, its parameter tables are set,
                // and it is added.
                WsAutoCollection bradavanWsAuto = new WsAutoCollection();
                // These values are shared by all the loops below and start at 0. When material or
                // treatment is not kept apart, every entry uses material 0 or treatment 0.
                int prfid = 0;
                int matid = 0;
                int trtid = 0;
                int indWsAuto = -1;
                // Progress label for the part loop. Each later loop sets its own label and
                // restarts the counter.
                string process = ValvoNia.Base.Traduction.TradWord("Barre ordinaire");
                int compteur = 0;
                int nbTask = linearAuto.NestdetTable.Count;
                // Parts are read in JOB_ID order, which is also the order in which they reach each
                // profile's part collections.
                DataRow[] rows = linearAuto.NestdetTable.SelectDataRows("", "JOB_ID");
                for (int iRow = 0; iRow < rows.Length; iRow++)
                {
                    Nestdet.Nestdet_Row nestdetRow = rows[iRow].ToSpRow<Nestdet.Nestdet_Row>();

                    compteur++;
                    // Every row counts toward progress, whether or not the filters below skip it.
                    // Example: the 50th of 200 rows reports 25.
                    OnProcessTime(process, ((double)compteur / (double)nbTask) * 100);
                    // Only parts with an active profile, no control flag, no bundle stock type, a
                    // locked-free state, quantity left and a positive length are nested.
                    if (GetProfile(linearAuto.DtActiveProfile, nestdetRow.PRF_ID.ToInt32()))
                    {
                        if (nestdetRow.NED_CTL.ToInt32() == 0 && nestdetRow.PCE_DORREVIK.ToInt32() != (int)PieceStockType.Beam_Bundle) //Il faut pas que se soit un FAB
                        {
                            // Example: NED_QTY 10 with QTY_USE 10 leaves nothing to cut, so the
                            // row is skipped.
                            if (nestdetRow.NED_LOCK.ToInt32() == 0 && nestdetRow.NED_QTY.ToInt32() > nestdetRow.QTY_USE.ToInt32() && nestdetRow.PCE_LEN.ToDouble() > 0)
                            {
                                //  ne met pas dans la solution les barres qui ont un type de rattachement en linéaire complexe
                                if (linearAuto.NedIdComplexPart == null || !linearAuto.NedIdComplexPart.Contains(nestdetRow.NED_ID.ToInt32()))
                                {
                                    //Recherche du profilauto Dans la collection
                                    WsAuto ws = new WsAuto(nestdetRow.WS_ID.ToInt32());
                                    // The workstation is looked up in the cache first, so its
                                    // table row is read only the first time it appears.
                                    indWsAuto = bradavanWsAuto.IndexOf(ws);
                                    if (indWsAuto == -1)
                                    {
                                        Ws.Ws_Row wsRow = linearAuto.WsTable.FindPrimaryKey(ws.WsID);
                                        if (wsRow != null)
                                        {
                                            ws.WsType = (ValvoNia.Base.WorkstationType.WsType)wsRow.WS_TYP.ToInt32();
                                            ws.Brand = wsRow.WS_BRAND.ToEnumType<NormeLin.Plm.Enums.WorkstationBrand>(NormeLin.Plm.Enums.WorkstationBrand.Undefined);
                                            ws.CncType = wsRow.WS_TYP_CNC.ToEnumType<NormeLin.Plm.Enums.WorkstationCnc>(NormeLin.Plm.Enums.WorkstationCnc.Undefined);
                                            ws.WsCutParamSetTable = linearAuto.WsCutParamSetTable;
                                            ws.WsHoleParamSetTable = linearAuto.WsHoleParamSetTable;
                                            ws.WsParamProfileTable = linearAuto.OptimizecuttingViewTable.WsParamProfileTable;
                                            ws.SetParam(linearAuto.WsparamTable);
                                            bradavanWsAuto.Add(ws);
                                        }
                                        else
                                        {
                                            // A workstation id with no Ws row leaves ws null, and
                                            // the part is then skipped.
                                            ws = null;
                                        }
                                    }
                                    else
                                    {
                                        ws = bradavanWsAuto[indWsAuto];
                                    }

                                    if (ws != null)
                                    {
                                        // Stays null unless the part names a different secondary
                                        // workstation with mode 1 and that workstation has a Ws
                                        // row.
                                        WsAuto secWs = null;
                                        // The secondary workstation is used only when it differs
                                        // from the main one and the mode is 1.
                                        if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(nestdetRow.WS_ID_SEC))
                                        {
                                            if (nestdetRow.WS_ID.ToInt32() != nestdetRow.WS_ID_SEC.ToInt32())
                                            {
                                                if (nestdetRow.NED_WS_SEC_MODE.ToInt32() == 1)
                                                {
                                                    secWs = new WsAuto(nestdetRow.WS_ID_SEC.ToInt32());
                                                    indWsAuto = bradavanWsAuto.IndexOf(secWs);
                                                    if (indWsAuto == -1)
                                                    {
                                                        Ws.Ws_Row wsRow = linearAuto.WsTable.FindPrimaryKey(secWs.WsID);
                                                        if (wsRow != null)
                                                        {
                                                            secWs.WsType = (ValvoNia.Base.WorkstationType.WsType)wsRow.WS_TYP.ToInt32();
                                                            secWs.Brand = wsRow.WS_BRAND.ToEnumType<NormeLin.Plm.Enums.WorkstationBrand>(NormeLin.Plm.Enums.WorkstationBrand.Undefined);
                                                            secWs.CncType = wsRow.WS_TYP_CNC.ToEnumType<NormeLin.Plm.Enums.WorkstationCnc>(NormeLin.Plm.Enums.WorkstationCnc.Undefined);                                                            
                                                            secWs.WsCutParamSetTable = linearAuto.WsCutParamSetTable;
                                                            secWs.WsHoleParamSetTable = linearAuto.WsHoleParamSetTable;
                                                            secWs.WsParamProfileTable = linearAuto.OptimizecuttingViewTable.WsParamProfileTable;
                                                            secWs.SetParam(linearAuto.WsparamTable);
                                                            bradavanWsAuto.Add(secWs);
                                                        }
                                                        else
                                                        {
                                                            secWs = null;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        secWs = bradavanWsAuto[indWsAuto];
                                                    }
                                                }
                                            }
                                        }

                                       

                                        // Under PLM stock the part's profile is mapped to its
                                        // stock profile, so parts are grouped with the bars they
                                        // will be cut from.
                                        prfid = nestdetRow.PRF_ID.ToInt32();
                                        if (linearAuto.HasPlmStock)
                                        {
                                            prfid = linearAuto.ProfileTable.GetProfileForStock(prfid);
                                        }
                                        if (Param.MebDistinctMaterial)
                                        {
                                            matid = nestdetRow.MAT_ID.ToInt32();
                                        }
                                        if (Param.MebDistinctTreatment)
                                        {
                                            // When treatment comes before cutting, trtid is not
                                            // read from the part and keeps the value it had.
                                            if (!Param.MebTreatmentBeforeCut)
                                            {
                                                trtid = nestdetRow.TRT_ID.ToInt32();
                                            }
                                        }
                                        // Parts may create an entry. Null comes back for profile
                                        // categories LIB, SUP and ROD, and the part is then left
                                        // out.
                                        ProfileAuto profileAuto = AddOrGetProfileAuto(linearAuto, prfid, matid, trtid, true);
                                        if (profileAuto != null)
                                        {
                                            PartAuto partAuto = new PartAuto(nestdetRow);
                                            // A part that PartAuto reports as not valid is dropped
                                            // without being added to any collection.
                                            if (partAuto.IsValid)
                                            {
                                                // The secondary workstation is attached to the part
                                                // only, while the main workstation goes with the
                                                // part into the collection below.
                                                partAuto.WsAutoSec = secWs;                                               
                                                if (linearAuto.LinearParameter.BarWithSamePriority == ValvoNia.Base.Enums.PriorityNesting.Drawing)
                                                {
                                                    int priority = -1;
                                                    // An id with no priority leaves the value at 0,
                                                    // because TryGetValue resets the out value.
                                                    dicPriority.TryGetValue(nestdetRow.DWG_ID.ToInt32(-1), out priority);
                                                    partAuto.Priority = priority;
                                                }
                                                else if (linearAuto.LinearParameter.BarWithSamePriority == ValvoNia.Base.Enums.PriorityNesting.Job)
                                                {
                                                    int priority = -1;
                                                    dicPriority.TryGetValue(nestdetRow.JOB_ID.ToInt32(-1), out priority);
                                                    partAuto.Priority = priority;
                                                }
                                                    
                                                // Parts listed in PartFinished by PCE_ID get
                                                // PartFinished 1. This is checked only when
                                                // PrioNotFinishedPart is on.
                                                if(linearAuto.LinearParameter.PrioNotFinishedPart)
                                                {
                                                    if (linearAuto.PartFinished.Rows.Find(partAuto.NestdetRow.PCE_ID) != null)
                                                    {
                                                        partAuto.PartFinished = 1;
                                                    }
                                                }
                                                // Standard project parts go to the catalogue
                                                // collection, and all other parts go to the
                                                // profile's own part collection.
                                                if (nestdetRow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Standard)
                                                {
                                                    profileAuto.CatalogPart.SetPartAutoInPartAutoCollection(partAuto, ws, linearAuto.LinearParameter, linearAuto.GestEquiv);
                                                }
                                                else
                                                {
                                                    profileAuto.ProfilePartAutoCollection.SetPartAutoInPartAutoCollection(partAuto, ws, linearAuto.LinearParameter, linearAuto.GestEquiv);
                                                }

                                                //Split hanche. Recherche les profile en T et I
                                                if (profileAuto.ProfileRow.IsT())
                                                {
                                                    if ((ws.CNC_SPLIT_T != default(SplitT) && nestdetRow.BOO_HAUNCH.ToInt32(-1) == 0)
                                                        || (ws.CNC_NESTING_HAUNCH && nestdetRow.BOO_HAUNCH.ToInt32(-1) == 1))
                                                    {
                                                        //Recherche ou est le I correspondant en T ou I
                                                        DataRow[] rowsTI = linearAuto.ProfileT_I.Select("PRF_ID_T=" + prfid);
                                                        if (rowsTI.Length > 0)
                                                        {
                                                            Equivalence = true;
                                                            foreach (DataRow rowTI in rowsTI)
                                                            {

                                                                ProfileAuto profileAutoT_I = AddOrGetProfileAuto(linearAuto, rowTI["PRF_ID_I"].ToInt32(), matid, trtid, true);
                                                                if (profileAutoT_I != null)
                                                                {
                                                                    if (profileAuto.ProfileAutoForT == null)
                                                                    {
                                                                        profileAuto.ProfileAutoForT = new ProfileAutoCollection();
                                                                    }
                                                                    if (profileAuto.ProfileAutoForT.IndexOf(profileAutoT_I) < 0)
                                                                    {
                                                                        profileAuto.ProfileAutoForT.Add(profileAutoT_I);
                                                                    }

                                                                    if (linearAuto.EquivalenceProfilTable != null || linearAuto.EquivalenceMaterialTable != null)
                                                                    {
                                                                        foreach (Equivalence_Row equiv in Equivalence_Factory.GetEquivForProfileMaterial(profileAutoT_I.PrfID, profileAutoT_I.MatID, linearAuto.EquivalenceProfilTable, linearAuto.EquivalenceMaterialTable, null))
                                                                        {
                                                                            if (equiv.COM_ID.ToInt32() == nestdetRow.COM_ID.ToInt32())
                                                                            {
                                                                                Equivalence = true;
                                                                                ProfileAuto profileAutoEquivT_I = AddOrGetProfileAuto(linearAuto, equiv.PRF_ID_EQUIV.ToInt32(), equiv.MAT_ID_EQUIV.ToInt32(), trtid, true);
                                                                                if (profileAutoEquivT_I != null)
                                                                                {
                                                                                    if (profileAutoT_I.ProfileAutoEquivalence == null)
                                                                                    {
                                                                                        profileAutoT_I.ProfileAutoEquivalence = new ProfileAutoCollection();
                                                                                    }
                                                                                    if (profileAutoT_I.ProfileAutoEquivalence.IndexOf(profileAutoEquivT_I) < 0)
                                                                                    {
                                                                                        profileAutoT_I.ProfileAutoEquivalence.Add(profileAutoEquivT_I);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }


                                                            }
                                                        }
                                                    }
                                                }

                                                //Recherche les équivalences
                                                if (linearAuto.EquivalenceProfilTable != null || linearAuto.EquivalenceMaterialTable != null)
                                                {
                                                    foreach (Equivalence_Row equiv in Equivalence_Factory.GetEquivForProfileMaterial(profileAuto.PrfID, profileAuto.MatID, linearAuto.EquivalenceProfilTable, linearAuto.EquivalenceMaterialTable, null))
                                                    {

                                                        // When the part has RatInfo, its ProjectId is used
                                                        // for the match in place of COM_ID.
                                                        Nestdet.RatInfo ratInfo = nestdetRow.GetRatInfo();
                                                        int comId = ratInfo != null ? ratInfo.ProjectId : nestdetRow.COM_ID.ToInt32();
                                                        if (equiv.COM_ID.ToInt32() == comId)
                                                        {
                                                            Equivalence = true;
                                                            // The equivalent entry uses the material from the
                                                            // equivalence row but keeps the part's treatment.
                                                            ProfileAuto profileAutoEquiv = AddOrGetProfileAuto(linearAuto, equiv.PRF_ID_EQUIV.ToInt32(), equiv.MAT_ID_EQUIV.ToInt32(), trtid, true);
                                                            if (profileAutoEquiv != null)
                                                            {
                                                                if (profileAuto.ProfileAutoEquivalence == null)
                                                                {
                                                                    profileAuto.ProfileAutoEquivalence = new ProfileAutoCollection();
                                                                }
                                                                // Each equivalent entry is listed only once on the
                                                                // profile.
                                                                if (profileAuto.ProfileAutoEquivalence.IndexOf(profileAutoEquiv) < 0)
                                                                {
                                                                    profileAuto.ProfileAutoEquivalence.Add(profileAutoEquiv);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                compteur = 0;
                // Progress for this loop is measured against all the stock rows, locked or not.
                nbTask = linearAuto.NeststkTable.Count;
                process = ValvoNia.Base.Traduction.TradWord("Barre restantes");
                foreach (Neststk.Neststk_Row nestDorrevikRow in linearAuto.NeststkTable)
                {
                    compteur++;
                    // Progress is reported as a percentage of the rows processed.
                    OnProcessTime(process, ((double)compteur / (double)nbTask) * 100);
                    // Stock is accepted when it is unlocked or locked with the ZeroNeststk type.
                    // Every other lock type is skipped.
                    if (nestDorrevikRow.NST_LCK.ToInt32() == 0 || nestDorrevikRow.NST_LCK.ToInt32() == (int)Enums.LockType.ZeroNeststk)
                    {
                        //on prend pas les barres entièrement utilisées
                        if ((linearAuto.LinearParameter.AddInBar || (nestDorrevikRow.NST_QTY.ToInt32() > nestDorrevikRow.NST_USED_QTY.ToInt32())))
                        {

                            // Stock profiles get the same PLM stock mapping as parts, so both land
                            // in the same entry.
                            prfid = System.Convert.ToInt32(nestDorrevikRow.PRF_ID);
                            if (linearAuto.HasPlmStock)
                            {
                                prfid = linearAuto.ProfileTable.GetProfileForStock(prfid);
                            }
                            if (Param.MebDistinctMaterial)
                            {
                                matid = System.Convert.ToInt32(nestDorrevikRow.MAT_ID);
                            }
                            if (Param.MebDistinctTreatment)
                            {
                                if (!Param.MebTreatmentBeforeCut)
                                {
                                    // Material and treatment keep their last values when they are
                                    // not kept apart, because these variables are shared across
                                    // the loops.
                                    trtid = ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(nestDorrevikRow.TRT_ID).ToInt32(0);
                                }
                            }
                            // Stock only joins an entry created by parts or found through profile
                            // or material equality, so stock of a profile with no parts is left
                            // out.
                            ProfileAuto profileAuto = AddOrGetProfileAuto(linearAuto, prfid, matid, trtid, false);
                            if (profileAuto != null)
                            {
                                int priorityWarehouse = 0;
                                // A stock type with no entry in StockPriority leaves the priority
                                // at 0, because TryGetValue resets the out value.
                                linearAuto.LinearParameter.StockPriority.TryGetValue(System.Convert.ToInt32(nestDorrevikRow.NST_TYP), out priorityWarehouse);
                                NestDorrevikAuto nestDorrevikAuto = new NestDorrevikAuto(nestDorrevikRow, priorityWarehouse, profileAuto.ProfileRow);
                                // The stock-type priority goes to the constructor, and
                                // PriorityWarehouse is then set from the warehouse id through
                                // GetPrioWarehouse.
                                nestDorrevikAuto.PriorityWarehouse = GetPrioWarehouse(linearAuto, nestDorrevikRow.STR_ID);
                                profileAuto.NestDorrevikAutoCollection.Add(nestDorrevikAuto);
                            }
                        }
                    }
                }
                //BARRE BEBDLE
                int lenBundle = 0;
                // Bundles get the stock priority of type 0. After the bundles the value is raised
                // by one, so commercial lengths rank just after them.
                linearAuto.LinearParameter.StockPriority.TryGetValue(0, out lenBundle);
                if (linearAuto.BundleStockTable != null && linearAuto.BundleStockTable.Count > 0)
                {
                    compteur = 0;
                    // Bundles are searched per profile entry, so progress here counts entries and
                    // not bundle rows.
                    nbTask = this.Count;
                    process = ValvoNia.Base.Traduction.TradWord("Barre en fagot");
                    foreach (ProfileAuto prfAuto in this)
                    {
                        compteur++;
                        OnProcessTime(process, ((double)compteur / (double)nbTask) * 100);
                        // An entry whose profile has no ProfileTable row gets no bundle.
                        NormeLin.Base.Profile.Profile_Row row = linearAuto.ProfileTable.FindPrimaryKey(prfAuto.PrfID);
                        if (row != null)
                        {
                            DataRow[] rows1 = linearAuto.BundleStockTable.SelectDataRows(" PRF_ID=" + prfAuto.PrfID);
                            if (rows1 != null)
                            {
                                // The rows variable from the part loop is reused here to hold the
                                // bundle rows.
                                rows = rows1;
                                for (int iRow = 0; iRow < rows.Length; iRow++)
                                {
                                    DataRow row1 = rows[iRow];
                                    NormeLin.Base.BundleStock.BundleStock_Row bundleStockRow = row1.ToSpRow<NormeLin.Base.BundleStock.BundleStock_Row>();
                                    if (bundleStockRow != null)
                                    {
                                        // Every bundle row of the profile becomes its own stock
                                        // entry with the bundle priority and the profile row.
                                        NestDorrevikAuto nestDorrevikAuto = new NestDorrevikAuto(lenBundle, row);
                                        nestDorrevikAuto.PriorityWarehouse = GetPrioWarehouse(linearAuto, bundleStockRow.STR_ID);
                                        nestDorrevikAuto.BundleStockRow = bundleStockRow;
                                        prfAuto.NestDorrevikAutoCollection.Add(nestDorrevikAuto);
                                    }
                                }
                            }
                        }
                    }
                    lenBundle++;
                }
                //BARRE APPROXIMATIVES
                compteur = 0;
                // Commercial lengths are also searched per profile entry.
                nbTask = this.Count;
                process = ValvoNia.Base.Traduction.TradWord("Barre approximative");
                foreach (ProfileAuto prfAuto in this)
                {
                    compteur++;
                    OnProcessTime(process, ((double)compteur / (double)nbTask) * 100);
                    NormeLin.Base.Profile.Profile_Row row = linearAuto.ProfileTable.FindPrimaryKey(prfAuto.PrfID);
                    if (row != null)
                    {
                        NormeLin.Base.ProfileEquality.ProfileEquality_Table equalityTable = linearAuto.ProfileEqualityTable;

                        // When the profile's unit differs from the global unit, the profile row is
                        // swapped for its equal profile if one exists. The catalogue is then
                        // searched under that profile's name.
                        if (equalityTable != null && equalityTable.Count > 0 && ValvoNia.Base.Param.Unite != row.PRF_UNI.ToEnumType<Unite>())
                        {
                            int? prfId = linearAuto.ProfileEqualityTable.FindEquality(prfAuto.PrfID);
                            if (prfId.HasValue)
                            {
                                row = linearAuto.ProfileTable.FindPrimaryKey(prfId.Value);
                            }
                        }
                        // In the default approximation mode, commercial lengths are filtered by
                        // profile name and active flag. In any other mode, every row of the table
                        // is attached to every entry without a filter.
                        if (linearAuto.LinearParameter.TypeAppro == default(TypeAppro))
                        {
                            // Commercial lengths are matched by profile name, so a profile of
                            // another unit system can use the equal profile's catalogue.
                            DataRow[] rows1 = linearAuto.LinearParameter.ProfileBizLengthTable == null ? null : linearAuto.LinearParameter.ProfileBizLengthTable.SelectDataRows("PRF_NAM ='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(row.PRF_NAM.ToString()) + "' AND PBL_ACT = 1");
                            if(rows1!=null)
                            {
                                rows = rows1;
                                for (int iRow = 0; iRow < rows.Length; iRow++)
                                {
                                    DataRow row1 = rows[iRow];
                                    var profileBizLengthRow = row1.ToSpRow<NormeLin.Base.ProfileBizLength.ProfileBizLength_Row>();
                                    // The active flag is checked again on the typed row before
                                    // use.
                                    if (profileBizLengthRow != null && profileBizLengthRow.PBL_ACT.ToInt32() == 1)
                                    {
                                        NestDorrevikAuto nestDorrevikAuto = new NestDorrevikAuto(lenBundle, row);
                                        nestDorrevikAuto.ProfileBizLengthRow = profileBizLengthRow;
                                        prfAuto.NestDorrevikAutoCollection.Add(nestDorrevikAuto);
                                        // MaxLenAppro keeps the greatest commercial length
                                        // attached to the entry. Example: lengths 6000 and 12000
                                        // leave 12000.
                                        if (nestDorrevikAuto.Length > prfAuto.MaxLenAppro)
                                        {
                                            prfAuto.MaxLenAppro = nestDorrevikAuto.Length;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (var profileBizLengthRow in linearAuto.LinearParameter.ProfileBizLengthTable)
                            {
                                NestDorrevikAuto nestDorrevikAuto = new NestDorrevikAuto(lenBundle, row);
                                nestDorrevikAuto.ProfileBizLengthRow = profileBizLengthRow;
                                prfAuto.NestDorrevikAutoCollection.Add(nestDorrevikAuto);
                                if (nestDorrevikAuto.Length > prfAuto.MaxLenAppro)
                                {
                                    prfAuto.MaxLenAppro = nestDorrevikAuto.Length;
                                }
                            }
                        }
                    }
                }

                if (linearAuto.LinearParameter.AddInBar)
                {
                    //Ajout des barres provenant du nesting actif
                    compteur = 0;
                    // Only bars of the current nesting are reused here, and only when AddInBar is
                    // on.
                    nbTask = linearAuto.OptimizecuttingViewTable.Count;
                    process = ValvoNia.Base.Traduction.TradWord("Barre de nesting en cours");
                    foreach (OptimizeCuttingViewRow baseOptimize in linearAuto.OptimizecuttingViewTable)
                    {
                        compteur++;
                        OnProcessTime(process, ((double)compteur / (double)nbTask) * 100);
                        OptimizeCutting optimize = baseOptimize as OptimizeCutting;
                        if (optimize != null)
                        {
                            // Only bars whose NBM_FIN_ICON is 0 are taken.
                            if (optimize.NBM_FIN_ICON.ToInt32(0) == 0)
                            {
                                WsAuto ws = new WsAuto(optimize.NestBarRow.WS_ID.ToInt32());
                                indWsAuto = bradavanWsAuto.IndexOf(ws);
                                // The workstation must already be in the cache, which means some
                                // part in this call used it. Other bars are left out.
                                if (indWsAuto >= 0)
                                {
                                    ws = bradavanWsAuto[indWsAuto];
                                    // A bar in progress is reused only if its workstation is known
                                    // and is not full of marks.
                                    if (!ws.CNC_REP || optimize.GetDistinctPart() < ws.REP_MAX)
                                    {
                                        Neststk.Neststk_Row nestDorrevikRow = optimize.NestDorrevikRow;
                                        if (nestDorrevikRow != null)
                                        {
                                            prfid = System.Convert.ToInt32(nestDorrevikRow.PRF_ID);
                                            if (Param.MebDistinctMaterial)
                                            {
                                                matid = ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(nestDorrevikRow.MAT_ID).ToInt32(0);
                                            }
                                            if (Param.MebDistinctTreatment)
                                            {
                                                if (!Param.MebTreatmentBeforeCut)
                                                {
                                                    trtid = ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(nestDorrevikRow.TRT_ID).ToInt32(0);
                                                }
                                            }
                                            ProfileAuto profileAuto = AddOrGetProfileAuto(linearAuto, prfid, matid, trtid, false);
                                            if (profileAuto != null)
                                            {
                                                NestDorrevikAuto nestDorrevikAuto = new NestDorrevikAuto(nestDorrevikRow);
                                                // The bar is reused only when its stock row already
                                                // matches an entry in the profile's stock
                                                // collection, as added by the stock loop above.
                                                int indNestDorrevikAuto = profileAuto.NestDorrevikAutoCollection.IndexOf(nestDorrevikAuto);
                                                if (indNestDorrevikAuto >= 0)
                                                {
                                                    WsAuto wsSec = null;

                                                    // The secondary workstation is kept only if it is
                                                    // also in the cache. Otherwise the bar gets none.
                                                    if (optimize.NestBarRow.WS_ID_SEC.ToInt32(-1) > 0)
                                                    {
                                                        wsSec = new WsAuto(optimize.NestBarRow.WS_ID_SEC.ToInt32());
                                                        indWsAuto = bradavanWsAuto.IndexOf(wsSec);
                                                        if (indWsAuto >= 0)
                                                        {
                                                            wsSec = bradavanWsAuto[indWsAuto];
                                                        }
                                                        else
                                                        {
                                                            wsSec = null;
                                                        }
                                                    }

                                                    nestDorrevikAuto = profileAuto.NestDorrevikAutoCollection[indNestDorrevikAuto];
                                                    LinearNestingBarAuto linearBarAuto = new LinearNestingBarAuto(profileAuto, nestDorrevikAuto, ws, wsSec);

                                                    // The bar is rebuilt from the view row: its
                                                    // quantity, then one nesting item per item row with
                                                    // quantity, return state, flange and common cut.
                                                    linearBarAuto.BAR_QTY = optimize.BAR_QTY.ToInt32();
                                                    foreach (OptimizeCuttingItem bar in optimize.ChildRows)
                                                    {
                                                        newlinearItemAuto = new LinearNestingItemAuto(linearBarAuto, new PartAuto(bar.NestDetRow));

                                                        newlinearItemAuto.Quantity = bar.BAR_QTY.ToInt32();
                                                        newlinearItemAuto.RetState = (PartRetState)bar.ITM_RET.ToInt32();
                                                        newlinearItemAuto.Flange = bar.Flange;
                                                        newlinearItemAuto.CommonCut = bar.CommonCut;
                                                        // Called for each rebuilt item with the bar's main
                                                        // workstation.
                                                        linearBarAuto.SetTrusquinsDiametre(newlinearItemAuto, ws);
                                                        linearBarAuto.Items.Add(newlinearItemAuto);
                                                    }

                                                    // A new stock entry holds the bar as it stands; the
                                                    // matched stock entry is only used to find the
                                                    // profile.
                                                    nestDorrevikAuto = new NestDorrevikAuto(0, linearAuto.ProfileTable.FindPrimaryKey(prfid));
                                                    // The link to the view row is what
                                                    // CreateSolutionInOptimizeCuttingViewTable later
                                                    // reads in its in-progress branch to remove and
                                                    // rebuild this bar.
                                                    nestDorrevikAuto.OptimizecuttingViewRow = baseOptimize;
                                                    nestDorrevikAuto.LinearNestingBar = linearBarAuto;
                                                    profileAuto.NestDorrevikAutoCollection.Add(nestDorrevikAuto);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }




            //Modifie la priorité en fonction de la préférence de stage
            if (linearAuto.LinearParameter.BarWithSamePriority == PriorityNesting.Drawing)
            {
                // BarStage keeps the original mode (1 for Drawing, 2 for Job) because the mode
                // itself is switched to Priority. A second call therefore finds Priority and
                // leaves BarStage unchanged.
                linearAuto.BarStage = 1;
                linearAuto.LinearParameter.BarWithSamePriority = PriorityNesting.Priority;
            }
            else if (linearAuto.LinearParameter.BarWithSamePriority == PriorityNesting.Job)
            {
                linearAuto.BarStage = 2;
                linearAuto.LinearParameter.BarWithSamePriority = PriorityNesting.Priority;
            }

            // Goes backwards so that RemoveAt does not skip entries. A profile with no stock and
            // no equivalence is dropped.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                ProfileAuto prfAuto = this[i];
                // For an entry with equivalences but no commercial length, every part in its
                // profile part collections gets ProfileOrigAppro false.
                if (prfAuto.HaveEquivalence)
                {
                    if (!prfAuto.NestDorrevikAutoCollection.HaveCommercialLength())
                    {
                        foreach (PartAutoCollection partsAutoCol in this[i].ProfilePartAutoCollection)
                        {
                            foreach (PartAuto part in partsAutoCol)
                            {
                                part.ProfileOrigAppro = false;
                            }
                        }

                    }
                }
                if (this[i].NestDorrevikAutoCollection.Count == 0 && !prfAuto.HaveEquivalence)
                {
                    this.RemoveAt(i);
                    continue;
                }

                // The stock of each entry that is kept is sorted once it is complete.
                this[i].NestDorrevikAutoCollection.SortCollection();
            }
            if (Equivalence)
            {
                // The equivalence sort runs only when some T/I split or equivalence was linked
                // during this call.
                this.Sort(new ProfileAutoCollectionSortEquivalence());
            }
        }

        /// <summary>
        /// Ajoute ou met à jour un profil auto dans la collection   avec les numéro de profil
        /// </summary>
        private ProfileAuto AddOrGetProfileAuto(LinearAuto linearAuto, int prfid, int matid, int trtid, bool isPart)
        {
            // Stays -1 until one of the three searches finds an entry.
            int indexProfileAuto = -1;
            //je prend bien le 1er qui me tombe parce que ils ont les mêmess proprié
            ProfileAuto profileAuto = new ProfileAuto(prfid, matid, trtid);

            if (this.Count > 0)
            {
                // Profile ids to try in the material search: the requested profile and, when one
                // is found, its equal profile.
                List<int> bradavanId = new List<int>();

                // Looks first for the same profile and material, then for an equal split profile,
                // then for the same profile with an equivalent material.
                indexProfileAuto = this.IndexOf(profileAuto);

                bradavanId.Add(prfid);

                if (indexProfileAuto == -1)
                {
                    System.Data.DataRow rowPrfSplitProfil = null;
                    if (linearAuto.ProfileEqualityTable != null && linearAuto.ProfileEqualityTable.Count > 0)
                    {
                        // Example: prfid 12 selects the equality rows with PRF_ID 12. The first
                        // row whose COM_ID is not 12 supplies the equal profile id.
                        System.Data.DataRow[] activeSplitProfileRows = linearAuto.ProfileEqualityTable.SelectDataRows(string.Format("PRF_ID = {0}", prfid));
                        int idEquality = -1;
                        for (int i = 0; i < activeSplitProfileRows.Count(); i++)
                        {
                            rowPrfSplitProfil = activeSplitProfileRows[i];
                            if (rowPrfSplitProfil["COM_ID"].ToInt32() != prfid)
                            {
                                idEquality = rowPrfSplitProfil["COM_ID"].ToInt32();
                                break;
                            }
                        }
                        // An equal id of 0 or less, or none found, skips the equal-profile search.
                        if (idEquality > 0)
                        {

                            if (!bradavanId.Contains(idEquality))
                            {
                                bradavanId.Add(idEquality);
                                ProfileAuto profileAutoEquality = new ProfileAuto(idEquality, matid, trtid);
                                indexProfileAuto = this.IndexOf(profileAutoEquality);
                                if (indexProfileAuto >= 0)
                                {
                                    profileAuto = profileAutoEquality;
                                    // When the equal profile's entry is found, it is returned in
                                    // place of the requested one.
                                    prfid = profileAutoEquality.PrfID;
                                }
                            }
                        }
                    }
                }

                if (indexProfileAuto == -1)
                {
                    if (linearAuto.BradavanMaterialEquality != null)
                    {
                        // Material equality is looked up by the requested material id. With no
                        // match, no entry is found and the search ends.
                        NormeLin.Base.MaterialEquality.MaterialEquality profileEquality = linearAuto.BradavanMaterialEquality.Find(matid);
                        if (profileEquality != null)
                        {
                            // Example: profile 12 with equal profile 15, and material 3 equal to
                            // {4,5}, tries (12,4), (12,5), (15,4) and (15,5), and the first entry
                            // found wins.
                            foreach (int prfIDEq in bradavanId)
                            {
                                //Active la première
                                foreach (int id in profileEquality.BradavanMaterialId)
                                {
                                    ProfileAuto profileAutoMaterial = new ProfileAuto(prfIDEq, id, trtid);
                                    indexProfileAuto = this.IndexOf(profileAutoMaterial);
                                    if (indexProfileAuto >= 0)
                                    {
                                        profileAuto = profileAutoMaterial;
                                        prfid = prfIDEq;
                                        matid = id;
                                        break;
                                    }
                                }
                                if (indexProfileAuto >= 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (indexProfileAuto == -1)
            {
                // Only parts may create a new profile entry. Stock of a profile with no parts
                // returns null. Profiles of category LIB, SUP or ROD are never added.
                if (isPart)
                {
                    // The profile row is read only when a part is about to create the entry, and
                    // its category decides whether it is added.
                    NormeLin.Base.Profile.Profile_Row profileRow = linearAuto.ProfileTable.FindPrimaryKey(prfid);
                    if (profileRow.PRF_CAT.ToString() != "LIB" && profileRow.PRF_CAT.ToString() != "SUP" && profileRow.PRF_CAT.ToString() != "ROD")
                    {
                        profileAuto.ProfileRow = profileRow;

                        if (Param.MebDistinctMaterial)
                        {
                            // The material row is set only when material is kept apart.
                            profileAuto.MaterialRow = linearAuto.MaterialTable.FindPrimaryKey(matid);
                        }
                        // RepereMax is on when a mark limit greater than 0 is set.
                        profileAuto.ProfilePartAutoCollection.RepereMax = linearAuto.LinearParameter.NbRepereMaxi > 0;//Indique si il y des repéré max
                        this.Add(profileAuto);
                    }
                    else
                    {
                        profileAuto = null;
                    }
                }
                else
                {
                    profileAuto = null;
                }
            }
            else
            {
                // The entry already in the list is returned, so parts, stock and equivalences from
                // several calls build up on the same entry.
                profileAuto = this[indexProfileAuto];
            }
            return profileAuto;
        }

        /// <summary>
        /// A missing row gives false.
        /// </summary>
        private bool GetProfile(DataTable dataTable, int id)
        {
            // The table needs a primary key for Find. A profile counts as active only when ACT is
            // 1.
            DataRow row = dataTable.Rows.Find(id);
            if (row != null)
            {
                if (row["ACT"].ToInt32(0) == 1)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Recupère la piorité en fonction de 
        /// </summary>
        /// <param name="warehouseId"></param>
        /// <returns></returns>
        private int GetPrioWarehouse(LinearAuto linearAuto, object warehouseId)
        {
            // 999 puts a warehouse with no priority set after every ranked warehouse. When the id
            // is not found, the default is kept.
            int retour = 999; //Mettre une valeur par défaut en attendant les magasins global
            // With an empty priority map, every warehouse gets 999.
            if (linearAuto.LinearParameter.WarehousePriority.Count > 0)
            {
                // A null or DBNull warehouse id keeps the default of 999.
                if (warehouseId != null && warehouseId != System.DBNull.Value)
                {
                    int prio;
                    if (linearAuto.LinearParameter.WarehousePriority.TryGetValue(System.Convert.ToInt32(warehouseId), out prio))
                    {
                        retour = prio;
                    }
                }
            }
            return retour;
        }

    }

}
