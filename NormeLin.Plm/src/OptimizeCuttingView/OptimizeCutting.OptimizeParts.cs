/*
 * Lays out the cut pieces of the bar held by this row and manages the kerf used to cut it.
 * OptimizeParts merges the child rows into PartAuto entries and groups those entries by compatible
 * break tooling. It then strips the bar down to a single row and re-adds the pieces one by one,
 * trying flange, ITM_SUP and return-state variants and keeping the variant for which
 * LinearNestingManager reports the larger ScrapLength. Last, it can move notched parts to the end
 * of the order. UpdateKerfList builds KerfList from the workstation, cutting technology, material
 * and thickness, and SelectKerf then picks one entry through FindKerf and binds it with SetKerf,
 * which mirrors its Sl into BAR_SL.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearAuto;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.Data;
using WorkspaceType = ValvoNia.Base.WorkstationType.WsType; // this piece names the workstation type WorkspaceType

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        void OptimizeParts()
        {
            // Each entry of list is a group of parts whose break tooling fits together, and each
            // distinct Nestdet row appears in it once, carrying its summed quantity.
            ProfilePartAutoCollection list = new ProfilePartAutoCollection();
            if (childRows != null && childRows.Count > 0)
            {
                UManagement? u = null;
                // U management is read from the bar only for category C profiles. For other
                // profiles u stays null, and null is what the small-part lookup and the
                // IsAuthorized checks receive.
                if (profileRow.GetCategory().IsC())
                {
                    u = NestBarRow.BAR_U_MGT.ToEnumType<UManagement>(default(UManagement));
                }
                // smallPartIndex decides below whether each new row is added at position 0 (NOTOP)
                // or with -1.
                SmallPartIndex smallPartIndex = LinearNestingBarAuto.GetSmallPartIndex(smallPartPosition, machineType, profileRow.GetCategory(), u);
                for (int pcpt = 0; pcpt < childRows.Count; pcpt++)
                {
                    Nestdet_Row d = childRows[pcpt].NestDetRow;
                    // Child rows that share a Nestdet row are merged, e.g. two rows of quantity 2
                    // and 3 for the same detail become one PartAuto of quantity 5.
                    PartAuto ppu = list.FindPartAuto(d);
                    if (ppu != null)
                    {
                        ppu.Quantity += childRows[pcpt].Quantity;
                    }
                    else
                    {
                        PartAuto p = new PartAuto(childRows[pcpt].NestDetRow);

                        bool added = false;
                        p.Quantity = childRows[pcpt].Quantity;
                        for (int i = 0; i < list.Count; i++)
                        {
                            // A part joins the first group whose first member matches it on both
                            // ends. It also joins when one side is Unknown on each part and the
                            // remaining ends line up: for example, a group head with Back=Unknown
                            // and Front=X takes a new part with Back=X and Front=Unknown. Only
                            // each group's first member is compared.
                            if (list[i][0].BackBreak == p.BackBreak && list[i][0].FrontBreak == p.FrontBreak
                                || list[i][0].BackBreak == LinearNestingBreakTooling.Unknown && p.FrontBreak == LinearNestingBreakTooling.Unknown
                                && p.BackBreak == list[i][0].FrontBreak
                                || list[i][0].FrontBreak == LinearNestingBreakTooling.Unknown && p.BackBreak == LinearNestingBreakTooling.Unknown
                                && p.FrontBreak == list[i][0].BackBreak)
                            {
                                list[i].Add(p);
                                added = true;
                                break;
                            }
                        }
                        if (!added)
                        {
                            PartAutoCollection PartAutobyBATCH = new PartAutoCollection();
                            PartAutobyBATCH.Add(p);
                            list.Add(PartAutobyBATCH);
                        }
                    }
                }
                // After sorting, list[0][0] is the seed part, and the next two loops keep only its
                // child row on the bar.
                list.SortByLength();
                OptimizeCuttingItem firstItem = null;
                // firstItem is the first child row for the seed's Nestdet row. Any other rows for
                // that same detail are removed along with the rest.
                foreach (OptimizeCuttingItem o in childRows)
                {
                    if (o.NestDetRow == list[0][0].NestdetRow)
                    {
                        firstItem = o;
                        break;
                    }
                }
                // The loop runs backwards so that removals do not shift indexes not yet visited.
                // The kept row's quantity goes into the seed's QtyUse, so those pieces are not
                // placed a second time.
                for (int i = childRows.Count - 1; i >= 0; i--)
                {
                    if (childRows[i] == firstItem)
                    {
                        list[0][0].QtyUse += childRows[i].Quantity;
                    }
                    else
                    {
                        ChildRows.Remove(ChildRows[i]);
                    }
                }
                // last is the bar row that the next placement is tuned against, and lastpp is its
                // part. Both advance as pieces are placed.
                OptimizeCuttingItem last = childRows[0];
                PartAuto lastpp = list[0][0];
                for (int i = 0; i < list.Count; i++)
                {
                    PartAutoCollection Sublist = list[i];
                    for (int j = 0; j < Sublist.Count; j++)
                    {
                        PartAuto pp = Sublist[j];

                        // pp_is_T is true only for a T detail on a non-T profile, and only such
                        // parts get the extra ITM_SUP and Flange.Lower trials below.
                        bool pp_is_T = pp.NestdetRow.IsT() && !profileRow.IsT();
                        // Each pass places one piece, until QtyUse reaches Quantity.
                        while ((pp.Quantity - pp.QtyUse) > 0)
                        {
                            // When the bar holds no rows, the piece becomes the first row, becomes
                            // last, and gets the bar's U management written back.
                            if (childRows.Count == 0)
                            {
                                AddPart(pp.NestdetRow, -1, Flange.BarToPut, -1);
                                if(u != null) BAR_U_MGT = (int)u.Value;
                                last = ChildRows[0];
                                lastpp = pp;
                            }
                            else
                            {
                                // When both parts are cut, the piece is added and the return
                                // states of last and next are searched for the pair giving the
                                // largest ScrapLength.
                                if (!lastpp.NoCut && !pp.NoCut)
                                {
                                    // bestScrap stays -1 unless some layout yields a positive
                                    // ScrapLength. A value still below 0 after the search means
                                    // last is restored and not advanced.
                                    double bestScrap = -1d;
                                    PartRetState lastRetInit = last.RetState;
                                    PartRetState nextRet = default(PartRetState);
                                    OptimizeCuttingItem next = null;
                                    if (smallPartIndex == SmallPartIndex.NOTOP)
                                    {
                                        next = AddPart(pp.NestdetRow, 0, Flange.BarToPut, -1);
                                    }
                                    else
                                    {
                                        next = AddPart(pp.NestdetRow, -1, Flange.BarToPut, -1);
                                    }
                                    // ScrapLength is read after each change to the rows, so this
                                    // value scores the layout with next in its default states and
                                    // is the baseline the search must beat.
                                    if (LinearNestingManager.ScrapLength > 0d)
                                    {
                                        nextRet = next.RetState;
                                        bestScrap = LinearNestingManager.ScrapLength;
                                    }
                                    PartRetState lastRet = last.RetState;
                                    // For a T part, ITM_SUP 0 is kept only if it raises
                                    // ScrapLength above the current best. Otherwise ITM_SUP is set
                                    // to 1.
                                    if (pp_is_T)
                                    {
                                        next.NestItemRow.ITM_SUP = 0;
                                        if (LinearNestingManager.ScrapLength > bestScrap)
                                        {
                                            bestScrap = LinearNestingManager.ScrapLength;
                                        }
                                        else
                                        {
                                            next.NestItemRow.ITM_SUP = 1;
                                        }
                                    }
                                    // All 4 by 4 combinations of return states are tried, skipping
                                    // those that IsAuthorized rejects for the part, the bar's R90
                                    // setting and u. A combination replaces the best only when it
                                    // improves ScrapLength by more than 0.001, so near-ties keep
                                    // the earlier states. For example, with a best of 120.0, a
                                    // combination giving 120.0005 is ignored and one giving 121.0
                                    // is kept.
                                    for (int lastState = 0; lastState < 4; lastState++)
                                    {
                                        if (lastpp.NestdetRow.IsAuthorized((PartRetState)lastState, BAR_R90.ToBoolean(false), u))
                                        {
                                            last.NestItemRow.ITM_RET = lastState;
                                            for (int nextState = 0; nextState < 4; nextState++)
                                            {
                                                if (pp.NestdetRow.IsAuthorized((PartRetState)nextState, BAR_R90.ToBoolean(false), u))
                                                {
                                                    next.NestItemRow.ITM_RET = nextState;
                                                    if (LinearNestingManager.ScrapLength > 0d && LinearNestingManager.ScrapLength - bestScrap > 0.001d)
                                                    {
                                                        lastRet = last.RetState;
                                                        nextRet = next.RetState;
                                                        bestScrap = LinearNestingManager.ScrapLength;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Here no positive scrap was seen, so last's return state is
                                    // put back. next keeps whatever state it was last given, and
                                    // last stays on the old row.
                                    if (bestScrap < 0d)
                                    {
                                        last.NestItemRow.ITM_RET = (int)lastRetInit;
                                    }
                                    else
                                    {
                                        // The best pair found is applied, and last moves on to the
                                        // new row.
                                        last.NestItemRow.ITM_RET = (int)lastRet;
                                        next.NestItemRow.ITM_RET = (int)nextRet;
                                        last = next;
                                    }
                                }
                                else if (lastpp == pp && !pp_is_T)
                                {
                                    // This branch is reached when either part is NoCut and the
                                    // piece repeats the previous part. Unless the bar is in a
                                    // tolerance cut state or common cut is on, the repeat is
                                    // counted on last's BAR_QTY instead of adding a row.
                                    if (BAR_STATE != BarState.CutWithTolerancePpRes && BAR_STATE != BarState.CutWithToleranceRes && (linearNestingParameters == null || linearNestingParameters.CommonCut == false))
                                    {
                                        // 0 is the default when BAR_QTY yields no integer, so the
                                        // first repeat sets it to 1.
                                        last.BAR_QTY = last.BAR_QTY.ToInt32(0) + 1;
                                    }
                                    else
                                    {
                                        AddPart(pp.NestdetRow, -1, Flange.BarToPut, -1);
                                    }
                                }
                                else
                                {
                                    // For a different part with NoCut on either side, the piece is
                                    // added without any return-state search.
                                    OptimizeCuttingItem hh = null;
                                    if (smallPartIndex == SmallPartIndex.NOTOP)
                                    {
                                        hh = AddPart(pp.NestdetRow, 0, Flange.BarToPut, -1);
                                    }
                                    else
                                    {
                                        hh = AddPart(pp.NestdetRow, -1, Flange.BarToPut, -1);
                                    }
                                    // This is the baseline scrap with the piece added as BarToPut.
                                    double scrapLength = LinearNestingManager.ScrapLength;
                                    // A T part is re-added with Flange.Lower and kept that way
                                    // only when ScrapLength gains more than 0.001. Otherwise it is
                                    // re-added as BarToPut, so a baseline of 80.0 followed by a
                                    // Lower result of 80.0 reverts.
                                    if (pp_is_T)
                                    {
                                        ChildRows.Remove(hh);
                                        if (smallPartIndex == SmallPartIndex.NOTOP)
                                        {
                                            hh = AddPart(pp.NestdetRow, 0, Flange.Lower, -1);
                                        }
                                        else
                                        {
                                            hh = AddPart(pp.NestdetRow, -1, Flange.Lower, -1);
                                        }
                                        if (LinearNestingManager.ScrapLength - scrapLength <= 0.001d)
                                        {
                                            ChildRows.Remove(hh);
                                            if (smallPartIndex == SmallPartIndex.NOTOP)
                                            {
                                                hh = AddPart(pp.NestdetRow, 0, Flange.BarToPut, -1);
                                            }
                                            else
                                            {
                                                hh = AddPart(pp.NestdetRow, -1, Flange.BarToPut, -1);
                                            }
                                        }
                                    }
                                    last = hh;
                                }
                            }

                            // A piece is counted here whichever branch placed it, including a
                            // BAR_QTY increment.
                            pp.QtyUse += 1;
                            // The part just placed becomes the previous part for the next
                            // comparison.
                            lastpp = pp;
                        }
                    }
                }

                // Notch reordering runs only when flag17 is set, the bar's notch mode is Notch and
                // HaveNotchNdif09 reports true.
                if (flag17 && NestBarRow.BAR_NOTCH.ToInt32(0) == (int)LinearNestCutMode.Notch)
                {
                    if (HaveNotchNdif09())
                    {
                        BAR_TEC = 1;
                        BAR_SP = 180d;

                        // to reset table primary key & table index;
                        DataTable pc = optimizeCuttingViewTable.NestItemTable.GetTable();
                        DataColumn[] pk = pc.PrimaryKey;
                        pc.PrimaryKey = null;

                        // ITM_ORD is renumbered from 1, with rows lacking HaveNotchNdif09 first in
                        // their current order and notched rows after them. For example, A notched,
                        // B plain and C notched become B=1, A=2, C=3.
                        int pos = 1;
                        List<OptimizeCuttingItem> hl2 = new List<OptimizeCuttingItem>();
                        for (int i = 0; i < childRows.Count; i++)
                        {
                            OptimizeCuttingItem hh = childRows[i];
                            if (hh.NestDetRow.HaveNotchNdif09)
                            {
                                hl2.Add(hh);
                            }
                            else
                            {
                                hh.ITM_ORD = pos;
                                pos++;
                            }
                        }

                        // update ITM_ORD
                        foreach (OptimizeCuttingItem hh in hl2)
                        {
                            hh.ITM_ORD = pos;
                            pos++;
                        }

                        //reset primary key
                        pc.PrimaryKey = pk;

                        // SuspendComputing is held only around UpdateOrderItem. Notches are then
                        // updated and the bar rechecked against the new order.
                        SuspendComputing = true;
                        UpdateOrderItem();
                        SuspendComputing = false;
                        UpdateNotchAuto();
                        RecheckBar();
                    }
                }
            }
        }

        public void UpdateKerfList()
        {
            // flag34 keeps the method from running again while it is already running, for example
            // when setting KerfList triggers another call. The finally block clears it even if an
            // exception is thrown.
            if (!flag34)
            {
                flag34 = true;
                try
                {
                    // Nothing is built for a row that is disposing, disposed or not deleting its
                    // base row on dispose, and in that case KerfList keeps its old value.
                    if (!isDisposing && !isDisposed && DeleteBaseRowOnDispose)
                    {
                        KerfList ListKerf = null;
                        if (wsRow != null && childRows != null)
                        {
                            double max_sig;
                            bool ok;
                            // Only laser workspaces look up a technology-specific list. Every
                            // other workspace type falls through to the single default kerf below.
                            if (wsRow.WS_TYP.ToInt32(0) == (int)WorkspaceType.Laser)
                            {
                                // A maximum cut thickness of 0 skips the lookup and leads to the
                                // default kerf.
                                max_sig = childRows.GetMaxCutThickness();
                                if (max_sig != 0)
                                {
                                    ok = false;
                                    WksCuttingTechno wct = (WksCuttingTechno)nestBarRow.BAR_PRC.ToInt32(0);
                                    // ok is set only for LaserPlasma bars in which at least one
                                    // child row has plasma macros.
                                    if (wct == WksCuttingTechno.LaserPlasma)
                                    {
                                        for (int i = 0; i < childRows.Count; i++)
                                        {
                                            if (childRows[i].NbMacroPlasma > 0)
                                            {
                                                ok = true;
                                                break;
                                            }
                                        }
                                    }

                                    // The lookup is keyed on the technology from BAR_PRC, the
                                    // workstation id, the material id and the maximum thickness. A
                                    // failed lookup leaves ListKerf null.
                                    if (optimizeCuttingViewTable.WsCutParamsetTable.TryGetKerf(wct, wsRow.WS_ID.ToInt32(-1), NestDorrevikRow.MAT_ID.ToInt32(-1), max_sig, out ListKerf) == false)
                                    {
                                        ListKerf = null;
                                    }
                                    // For mixed laser and plasma parts, the list is rebuilt with
                                    // one entry per plasma kerf amperage, each paired with the
                                    // same Sl. That Sl is the first laser kerf's Sl, or the
                                    // MinossProtection parameter when the laser lookup gave
                                    // nothing. If the plasma lookup fails, the laser result stays.
                                    if (ok)
                                    {
                                        double iiup = 0;
                                        if (ListKerf != null && ListKerf.Count > 0)
                                        {
                                            iiup = ListKerf[0].Sl;
                                        }
                                        else
                                        {
                                            if (wsRow != null)
                                            {
                                                iiup = optimizeCuttingViewTable.WsParamTable.GetParameterValue(wsRow.WS_ID.ToInt32(-1), LinearNestParameterConsts.MinossProtection, WsParamType.Numeric).ToDouble(0);
                                            }
                                        }
                                        KerfList plasmaKerfs = null;
                                        if (optimizeCuttingViewTable.WsCutParamsetTable.TryGetKerf(WksCuttingTechno.Plasma, wsRow.WS_ID.ToInt32(-1), NestDorrevikRow.MAT_ID.ToInt32(-1), max_sig, out plasmaKerfs))
                                        {
                                            ListKerf = new KerfList();

                                            foreach (var hh in plasmaKerfs)
                                            {
                                                ListKerf.Add(new Kerf(iiup, hh.Amperage));
                                            }
                                        }
                                    }
                                }
                            }
                            // KerfList is never left empty. Failing everything else, it holds one
                            // kerf whose Sl is the MinossProtection parameter, with 0 as the
                            // default.
                            if (ListKerf == null)
                            {
                                ListKerf = new KerfList();
                            }
                            if (ListKerf.Count == 0)
                            {
                                double iiup = 0;
                                if (wsRow != null)
                                {
                                    iiup = optimizeCuttingViewTable.WsParamTable.GetParameterValue(wsRow.WS_ID.ToInt32(-1), LinearNestParameterConsts.MinossProtection, WsParamType.Numeric).ToDouble(0);
                                }
                                ListKerf.Add(new Kerf(iiup));
                            }
                            KerfList = ListKerf;
                        }
                    }
                }
                finally
                {
                    flag34 = false;
                }
            }
        }

        /// <summary>
        /// Works only on the current KerfList and never rebuilds it.
        /// </summary>
        void SelectKerf()
        {
            Kerf kerf = FindKerf();
            SetKerf(kerf);
        }

        /// <summary>
        /// Returns null when KerfList is null. Otherwise it returns the entry matching BAR_AMP (-1
        /// when unset) for laser workspaces using Laser or Plasma technology, and falls back to the
        /// entry with the largest Sl.
        /// </summary>
        Kerf FindKerf()
        {
            if (KerfList != null)
            {
                if (wsRow != null)
                {
                    if (wsRow.WS_TYP.ToInt32(0) == (int)WorkspaceType.Laser)
                    {
                        // LaserPlasma and any other technology skip the amperage match and go
                        // straight to the largest Sl.
                        if (nestBarRow.BAR_PRC.ToEnumType<WksCuttingTechno>(default(WksCuttingTechno)) == WksCuttingTechno.Laser || nestBarRow.BAR_PRC.ToEnumType<WksCuttingTechno>(default(WksCuttingTechno)) == WksCuttingTechno.Plasma)
                        {
                            var s = KerfList.GetByAmperage(NestBarRow.BAR_AMP.ToInt32(-1));
                            if (s != null)
                            {
                                return s;
                            }
                        }
                    }
                }

                if (KerfList != null)
                {
                    return KerfList.GetByMaxSl();
                }
            }
            return null;
        }

        /// <summary>
        /// The old kerf gets ResetMinosseSl and loses its handler, so it no longer writes into this
        /// bar. The new kerf's Sl is copied to BAR_SL at once and followed afterwards through
        /// Kerf_SlChanged. Passing null unbinds the kerf and leaves BAR_SL as it was.
        /// </summary>
        void SetKerf(Kerf kerf)
        {
            if (this.kerf != null)
            {
                this.kerf.ResetMinosseSl();
                this.kerf.SlChanged -= Kerf_SlChanged;
            }
            this.kerf = kerf;
            if (this.kerf != null)
            {
                nestBarRow.BAR_SL = this.kerf.Sl;
                this.kerf.SlChanged += Kerf_SlChanged;
            }
        }

        /// <summary>
        /// Only laser workspaces map cuttingTechno to BAR_PRC, and other types leave BAR_PRC as it
        /// is. UpdateKerfList and FindKerf both read BAR_PRC, so this value steers the kerf choice.
        /// </summary>
        void UpdateCuttingTechno()
        {
            if (wsRow != null && wsRow.WS_TYPint == (int)WorkspaceType.Laser)
            {
                nestBarRow.BAR_PRC = (int)linearNestingManager.GetTechnoBar(cuttingTechno);
            }
        }

        /// <summary>
        /// Subscribed only by SetKerf, this handler keeps BAR_SL in step with the bound kerf's Sl.
        /// </summary>
        void Kerf_SlChanged(object sender, EventArgs e)
        {
            nestBarRow.BAR_SL = kerf.Sl;
        }

        void RefreshKerf()
        {
            if (!isDisposing && !isDisposed && DeleteBaseRowOnDispose)
            {
                // Kerf selection runs only for laser workspaces that have rows in dataView01, and only
                // while this row is live.
                if (wsRow != null && wsRow.WS_TYP.ToInt32(0) == (int)WorkspaceType.Laser)
                {
                    if (dataView01 != null && dataView01.Count > 0)
                    {
                        // Reselection reuses KerfList as it stands. When dataView01 is empty, the
                        // kerf already bound stays in place.
                        SelectKerf();
                    }
                }
            }
        }
    }
}
