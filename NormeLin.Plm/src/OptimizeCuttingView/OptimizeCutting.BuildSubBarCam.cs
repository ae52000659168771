/*
 * Splits a nested bar into sub-bars and builds CAM for each of them. GetOrCreateHaunchSubBar,
 * SplitLeadCutSubBars and BuildGroupMacroSubBars fill sousBarreObjects with SousBar objects. Each
 * of these builders binds its sub-bars to NestBar rows through AssignNestBarRow, which reuses the
 * rows listed in sousBarreItems in order and creates new rows once that list runs out. A local ord
 * counter gives sub-bars whose order is unknown made-up negative orders, and those sub-bars are
 * passed to AddSousBarItem. BuildSubBarCam then takes one finished sub-bar and sends it to the
 * part CAM builder that matches its state and type. GetTrimCutSubBar and the methods after it look
 * up the row stored first in sousBarreItems.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Dispatches on BarState first and on TypSousBar second. Only LeadCut and GroupMacro
        /// sub-bars produce CAM; any other state returns without touching nestBar.
        /// </summary>
        private void BuildSubBarCam(SousBar subBar, Part_Row part, NestBar_Row nestBar, CamFromManager camFromManager)
        {
            if (subBar.BarState == BarState.LeadCut)
            {
                switch (subBar.TypSousBar)
                {
                    case SousBarreTyp.Macro:
                    {
                        // BAR_STATE is written as a plain code: 0 for a macro sub-bar, 1 for a
                        // lead cut and 2 for a haunch.
                        nestBar.BAR_STATE = 0;
                        part.BuildCamForTToI_Macro(subBar.GetPartManagerMacro(), profileRow,
                            optimizeCuttingViewTable.PartToolTable, 0, camFromManager, ggz, gha, ghb, ghc);
                        return;
                    }
                    case SousBarreTyp.LeadCut:
                    {
                        nestBar.BAR_STATE = 1;
                        // The lead-cut builder gets two separate manager sets together with the
                        // nesting parameter Sl.
                        subBar.GetPartManagerLeadCut(out var firstManagers, out var secondManagers);
                        part.BuildCamForTToI_LeadCut(firstManagers, secondManagers, linearNestingParameters.Sl, profileRow,
                            optimizeCuttingViewTable.PartToolTable, 0, ggz, gha, ghb, ghc, ghd, camFromManager);
                        return;
                    }
                    case SousBarreTyp.Haunch:
                    {
                        nestBar.BAR_STATE = 2;
                        var managers = subBar.GetPartManagerMacro();
                        var item = subBar.Items[0];
                        var camBreak = new CamBreak();
                        camBreak.SetLevel(Niveau.Upper);
                        // Both angles are rounded before they are compared, so the zero tests and
                        // the comparison below work on the rounded values.
                        var backAngle = ValvoNia.Base.Tools.Math.Round(item.NestDetRow.BackWebAngle, 2, false);
                        var frontAngle = ValvoNia.Base.Tools.Math.Round(item.NestDetRow.FrontWebAngle, 2, false);
                        // When both angles are non-zero, both take the larger one. For example,
                        // back 30 and front 45 become 45 and 45. If either angle is zero, both
                        // keep their own values.
                        if (backAngle != 0d && frontAngle != 0d)
                        {
                            if (backAngle > frontAngle)
                            {
                                frontAngle = backAngle;
                            }
                            else
                            {
                                backAngle = frontAngle;
                            }
                        }
                        // In a two-item haunch whose first item has an unmachined front break, the
                        // back angle is used for cut[0,0] instead of the front angle. The same
                        // rule is applied, mirrored, to cut[0,1] below.
                        if (item.NestDetRow.FrontBreak.Type == PartBreakType.NotMachined && subBar.Items.Count == 2)
                            camBreak.cut[0, 0] = backAngle;
                        else
                            camBreak.cut[0, 0] = frontAngle;
                        if (item.NestDetRow.BackBreak.Type == PartBreakType.NotMachined && subBar.Items.Count == 2)
                            camBreak.cut[0, 1] = frontAngle;
                        else
                            camBreak.cut[0, 1] = backAngle;
                        part.BuildCamForTToI_Haunch(managers, profileRow,
                            optimizeCuttingViewTable.PartToolTable, 0, camBreak, camFromManager, flag13);
                        return;
                    }
                    // Any other sub-bar type in the LeadCut state builds no CAM.
                    default:
                        return;
                }
            }
            // In the GroupMacro state, only Macro-type sub-bars are built, and always with
            // BAR_STATE 0.
            if (subBar.BarState == BarState.GroupMacro)
            {
                if (subBar.TypSousBar == SousBarreTyp.Macro)
                {
                    nestBar.BAR_STATE = 0;
                    part.BuildCamForGroupMacroMacro(subBar.GroupMacro,
                        profileRow, optimizeCuttingViewTable.PartToolTable, 0, camFromManager);
                }
            }
        }

        /// <summary>
        /// Returns the single haunch sub-bar, creating and registering it the first time. It is
        /// created only when sousBarreObjects is empty, childRows has items and childRowsAileInf is null or empty. Otherwise it
        /// returns null, or the sub-bar already stored at sousBarreObjects[0].
        /// </summary>
        private SousBar GetOrCreateHaunchSubBar(out bool created)
        {
            created = false;
            SousBar subBar = null;

            if (sousBarreObjects.Count == 0)
            {
                if (((Collection<OptimizeCuttingItem>)childRows).Count > 0)
                {
                    if (childRowsAileInf == null || ((Collection<OptimizeCuttingItem>)childRowsAileInf).Count == 0)
                    {
                        // barIndex starts at 0, so the haunch sub-bar takes the row at
                        // sousBarreItems[0] when that entry exists.
                        subBar = new SousBar(BarState.Haunch, profileRow, linearNestingParameters);
                        var barIndex = 0;
                        subBar.Ord = AssignNestBarRow(subBar, ref barIndex, out created);

                        if (created)
                        {
                            // A newly created nest bar row needs the value in nullableIntValue for WS_ID, so
                            // the method throws when nullableIntValue has no value.
                            if (!nullableIntValue.HasValue)
                                throw new InvalidOperationException();
                            subBar.NestBarRow.WS_ID = nullableIntValue.Value;
                            // A newly created row always comes back with order 0, so the made-up
                            // order here is always -1.
                            var ord = 0;
                            if (subBar.Ord == 0)
                            {
                                ord--;
                                subBar.Ord = ord;
                            }
                        }

                        // Once the sub-bar is stored, every later call takes the else branch and
                        // returns sousBarreObjects[0].
                        sousBarreObjects.Add(subBar);
                    }
                }
            }
            else
            {
                subBar = sousBarreObjects[0];
            }

            if (subBar != null)
            {
                // Items are rebuilt from childRows on every call, so a sub-bar that is reused always
                // matches the current childRows content.
                subBar.Items.Clear();
                foreach (OptimizeCuttingItem item in childRows)
                {
                    subBar.Items.Add(item);
                }

                // Only a sub-bar that got a new NestBar row is passed to AddSousBarItem; a sub-bar
                // reused from sousBarreObjects is not passed again.
                if (created)
                    AddSousBarItem(subBar);

                return subBar;
            }

            // null is returned when childRows is empty or when childRowsAileInf has items.
            return null;
        }

        /// <summary>
        /// Splits the items into lead-cut sub-bars. Each T item in childRowsAileSup is paired with its matching
        /// trim end cut in childRowsAileInf, walking linearNestingManager from firstTrim onward. trimOffset only moves forward,
        /// so each trim item is taken once and in order.
        /// </summary>
        private void SplitLeadCutSubBars()
        {
            // barIndex restarts at 0, so the sub-bars built here take the rows of sousBarreItems
            // in the order they are created.
            var barIndex = 0; //verif ord de reconstitution
            var firstTrim = -1; //index du premier trim end cut dans optimizeItemCollection
            if (((Collection<OptimizeCuttingItem>)childRowsAileInf).Count > 0)
            {
                // firstTrim stays -1 when there are no trim items, and the pairing tests then
                // skip pairing.
                firstTrim = linearNestingManager.GetFirstItem(((Collection<OptimizeCuttingItem>)childRowsAileInf)[0], Flange.Sup);
            }

            var trimOffset = 0; //offset sur la liste des groups trim end cut
            ClearSousBars();

            SousBar subBar = null;
            // ord follows the order numbers. A reused row with ITM_ORD n sets ord to -n, and a
            // sub-bar with no order takes ord minus one. For example, reused orders 1 and 2 leave
            // ord at -2, so the next new sub-bar gets -3.
            var ord = 0;
            foreach (OptimizeCuttingItem item in childRowsAileSup)
            {
                if (item.NestDetRow.IsT())
                {
                    // itemIndex is the position of this item in linearNestingManager, and its
                    // LinearLocation is compared with the location of the next unpaired trim.
                    var itemIndex = linearNestingManager.GetFirstItem(item);
                    if (item.NestDetRow.MacroHaunch == null)
                    {
                        // Plain T items, those without a MacroHaunch, are grouped according to
                        // splitT. Both cases below set subBar and then continue to the next item.
                        switch (splitT)
                        {
                            case SplitT.Regular:
                            {
                                subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                                subBar.Ord = AssignNestBarRow(subBar, ref barIndex);
                                if (subBar.Ord == 0)
                                {
                                    ord--;
                                    subBar.Ord = ord;
                                }
                                else
                                {
                                    ord = -subBar.Ord;
                                }

                                sousBarreObjects.Add(subBar);
                                subBar.Items.Add(item);
                                // Regular mode pairs at most one trim with each T item, and only
                                // when the trim's LinearLocation is exactly equal to the item's.
                                if (firstTrim >= 0 && firstTrim + trimOffset < linearNestingManager.Count)
                                {
                                    if (linearNestingManager[firstTrim + trimOffset].LinearLocation
                                        == linearNestingManager[itemIndex].LinearLocation)
                                    {
                                        //prend le pendant aussi
                                        subBar.Items.Add(((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset]);
                                        trimOffset++;
                                    }
                                }

                                // A negative order means AssignNestBarRow returned 0 and a value
                                // was made up, so the sub-bar is passed to AddSousBarItem.
                                if (subBar.Ord < 0)
                                    AddSousBarItem(subBar);

                                break;
                            }
                            case SplitT.Half:
                            {
                                var isNew = false;
                                var rowCreated = false;
                                // In Half mode, a new sub-bar is started when there is no current
                                // sub-bar or no trims at all. It is also started when every trim
                                // is used and the item begins at or after the end of the last trim
                                // plus BAR_SL: for example, a last trim at 1000 with length 500
                                // and BAR_SL 10 sends an item at 1510 or later to a new sub-bar. A
                                // trim within 0.01 of the item also starts one. Otherwise the item
                                // joins the current sub-bar.
                                if (subBar == null || firstTrim < 0 ||
                                    (firstTrim + trimOffset == linearNestingManager.Count
                                     && linearNestingManager[itemIndex].LinearLocation >=
                                     linearNestingManager[firstTrim + trimOffset - 1].LinearLocation
                                     + ((Collection<OptimizeCuttingItem>)childRows)[firstTrim + trimOffset - 1].Length
                                     + nestBarRow.BAR_SL.ToDouble(0)
                                     || firstTrim + trimOffset < linearNestingManager.Count && firstTrim >= 0
                                     && Math.Abs(
                                         linearNestingManager[firstTrim + trimOffset].LinearLocation - linearNestingManager[itemIndex].LinearLocation) < 0.01))
                                {
                                    subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                                    subBar.Ord = AssignNestBarRow(subBar, ref barIndex, out rowCreated);
                                    if (subBar.Ord == 0)
                                    {
                                        ord--;
                                        subBar.Ord = ord;
                                    }
                                    else
                                    {
                                        ord = -subBar.Ord;
                                    }

                                    sousBarreObjects.Add(subBar);
                                    isNew = true;
                                }

                                subBar.Items.Add(item);
                                // Takes every remaining trim that starts before the end of this
                                // item. For example, a T at 0 with length 2000 takes trims at 0
                                // and 1500, but not a trim at 2000.
                                while (firstTrim >= 0 && firstTrim + trimOffset < linearNestingManager.Count
                                       && linearNestingManager[firstTrim + trimOffset].LinearLocation < linearNestingManager[itemIndex].LinearLocation + item.Length)
                                {
                                    //prend le pendant de la quille de coupe
                                    subBar.Items.Add(((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset]);
                                    trimOffset++;
                                }

                                // Only a new sub-bar with a new row and a made-up negative order
                                // is registered through AddSousBarItem. Existing rows keep their numbering.
                                if (isNew && subBar.Ord < 0 && rowCreated)
                                    AddSousBarItem(subBar);

                                break;
                            }
                        }

                        // Skips the MacroHaunch handling below, which applies only to T items that
                        // have a MacroHaunch.
                        continue;
                    }

                    // A T item with a MacroHaunch always gets its own sub-bar and copies its own
                    // breaks onto it.
                    var created = false;
                    subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                    subBar.Ord = AssignNestBarRow(subBar, ref barIndex, out created);
                    if (subBar.Ord == 0)
                    {
                        ord--;
                        subBar.Ord = ord;
                    }
                    else
                    {
                        ord = -subBar.Ord;
                    }

                    sousBarreObjects.Add(subBar);
                    subBar.Items.Add(item);
                    subBar.BackBreak = item.BackBreak;
                    subBar.FrontBreak = item.FrontBreak;
                    //prend le pendant de la quille de coupe
                    if (firstTrim >= 0 && firstTrim + trimOffset < linearNestingManager.Count)
                    {
                        // Locations are compared after DeltaLocationX is subtracted from each
                        // side, with a 0.01 tolerance.
                        if (Math.Abs(linearNestingManager[firstTrim + trimOffset].LinearLocation
                                     - linearNestingManager[firstTrim + trimOffset].DeltaLocationX
                                     - (linearNestingManager[itemIndex].LinearLocation
                                        - linearNestingManager[itemIndex].DeltaLocationX)) < 0.01)
                        {
                            subBar.Items.Add(((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset]);
                            // An unmachined break on the T is replaced with the opposite break of
                            // the paired trim, so the sub-bar's back takes the trim's front and
                            // its front takes the trim's back.
                            if (subBar.BackBreak.Type == PartBreakType.NotMachined)
                                subBar.BackBreak = ((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset].FrontBreak;
                            if (subBar.FrontBreak.Type == PartBreakType.NotMachined)
                                subBar.FrontBreak = ((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset].BackBreak;

                            trimOffset++;
                        }
                    }

                    // Here the created flag decides registration, not the sign of the order.
                    if (created)
                        AddSousBarItem(subBar);
                }
                else
                {
                    // An item that is not a T gets its own sub-bar, and never takes a row from
                    // sousBarreItems. subBar is reset afterwards so that a following Half split cannot add
                    // items to it.
                    subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                    // ord is decremented without calling AssignNestBarRow, so barIndex does not
                    // advance and the following sub-bars still get the next entries of
                    // sousBarreItems.
                    ord--;
                    subBar.Ord = ord;
                    sousBarreObjects.Add(subBar);
                    subBar.Items.Add(item);
                    subBar.ApplyRetState();
                    subBar = null;
                }
            }

            //reste trim end cut s'il y en a non positionnée dans item.
            while (firstTrim >= 0 && firstTrim + trimOffset < linearNestingManager.Count)
            {
                if (((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset].NestDetRow.MacroHaunch == null)
                {
                    switch (splitT)
                    {
                        case SplitT.Regular:
                        {
                            subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                            // The returned order is discarded, and each leftover trim takes a
                            // made-up negative order even when a row was reused.
                            AssignNestBarRow(subBar, ref barIndex);
                            ord--;
                            subBar.Ord = ord;
                            sousBarreObjects.Add(subBar);
                            subBar.Items.Add(((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset]);
                            trimOffset++;
                            AddSousBarItem(subBar);
                            break;
                        }
                        case SplitT.Half:
                        {
                            var isNew = false;
                            var rowCreated = false;
                            // In Half mode, a trim starts a new sub-bar when there is no current
                            // subBar, or past the end of the last childRowsAileSup item plus Sl. Otherwise it
                            // joins the current subBar.
                            if (subBar == null || firstTrim > 0 && linearNestingManager[firstTrim + trimOffset].LinearLocation >=
                                linearNestingManager[firstTrim - 1].LinearLocation
                                + ((Collection<OptimizeCuttingItem>)childRowsAileSup)[((Collection<OptimizeCuttingItem>)childRowsAileSup).Count - 1].Length
                                + linearNestingParameters.Sl)
                            {
                                subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                                AssignNestBarRow(subBar, ref barIndex, out rowCreated);
                                ord--;
                                subBar.Ord = ord;
                                sousBarreObjects.Add(subBar);
                                isNew = true;
                            }

                            subBar.Items.Add(((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset]);
                            trimOffset++;
                            if (isNew && subBar.Ord < 0 && rowCreated)
                                AddSousBarItem(subBar);
                            break;
                        }
                        default:
                            // Any split type other than Regular or Half throws in this loop.
                            throw new InvalidOperationException(Traduction.TradWord("Invalid Split Type ") + splitT);
                    }
                }
                else
                {
                    // A leftover trim with a MacroHaunch always gets its own sub-bar. Its breaks
                    // are swapped, front to back, and it is always passed to AddSousBarItem.
                    subBar = new SousBar(BarState.LeadCut, profileRow, linearNestingParameters);
                    AssignNestBarRow(subBar, ref barIndex);
                    ord--;
                    subBar.Ord = ord;
                    subBar.BackBreak = ((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset].FrontBreak;
                    subBar.FrontBreak = ((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset].BackBreak;
                    sousBarreObjects.Add(subBar);
                    subBar.Items.Add(((Collection<OptimizeCuttingItem>)childRowsAileInf)[trimOffset]);
                    AddSousBarItem(subBar);
                    trimOffset++;
                }
            }

            // Break data is recalculated once, after all sub-bars exist, because it depends on the
            // complete list in sousBarreObjects.
            var items = new List<ILinearNestingItem>();
            // The sub-bars are copied into a List<ILinearNestingItem> so that they can be handed
            // to CalcNestdetBreakCollection.
            foreach (ILinearNestingItem bar in sousBarreObjects)
                items.Add(bar);
            childRows.CalcNestdetBreakCollection(items);
        }

        /// <summary>
        /// Builds one GroupMacro sub-bar per group in groupMacroLists. Groups of two or more may reuse existing
        /// rows. A single-item group always gets a new negative order and goes through
        /// ApplyRetState. Empty groups are skipped.
        /// </summary>
        private void BuildGroupMacroSubBars()
        {
            ClearSousBars();
            SousBar subBar = null;
            var ord = 0;
            var barIndex = 0; //verif ord de reconstitution
            // When groupMacroLists is null, no sub-bars are built, but CalcNestdetBreakCollection
            // is still called, with an empty list.
            if (groupMacroLists != null)
            {
                foreach (var group in groupMacroLists)
                {
                    if (group.Count > 1)
                    {
                        // barIndex carries across groups, so each group with more than one item
                        // tries to reuse the next entry of sousBarreItems.
                        subBar = new SousBar(BarState.GroupMacro, profileRow, linearNestingParameters, group);
                        subBar.Ord = AssignNestBarRow(subBar, ref barIndex);
                        if (subBar.Ord == 0)
                        {
                            ord--;
                            subBar.Ord = ord;
                        }
                        else
                        {
                            ord = -subBar.Ord;
                        }

                        sousBarreObjects.Add(subBar);
                        foreach (OptimizeCuttingItem item in group)
                        {
                            subBar.Items.Add(item);
                        }

                        if (subBar.Ord < 0)
                            AddSousBarItem(subBar);
                    }
                    else if (group.Count == 1)
                    {
                        // A single-item group calls no AssignNestBarRow, so barIndex stays where
                        // it is and the next multi-item group takes the next unused entry.
                        var item = (OptimizeCuttingItem)group[0];
                        subBar = new SousBar(BarState.GroupMacro, profileRow, linearNestingParameters, group);
                        ord--;
                        subBar.Ord = ord;
                        sousBarreObjects.Add(subBar);
                        subBar.Items.Add(item);
                        subBar.ApplyRetState();
                        AddSousBarItem(subBar);
                        subBar = null;
                    }
                }
            }

            var items = new List<ILinearNestingItem>();
            foreach (ILinearNestingItem bar in sousBarreObjects)
                items.Add(bar);
            childRows.CalcNestdetBreakCollection(items);
        }

        public NestBar_Row GetTrimCutSubBar()
        {
            // Returns a row only when nullableIntValue has a value and sousBarreItems has at least one entry. Otherwise it
            // returns null.
            if (nullableIntValue.HasValue && sousBarreItems.Count > 0)
            {
                // Looks up the BAR_IDS of the first stored entry in NestBarTable; the result is
                // null when FindPrimaryKey finds no match.
                return optimizeCuttingViewTable.NestBarTable.FindPrimaryKey(sousBarreItems[0].BAR_IDS.ToInt32(0));
            }

            return null;
        }

        /// <summary>
        /// Overload for callers that do not need to know whether a new row was created.
        /// </summary>
        private int AssignNestBarRow(SousBar subBar, ref int index)
        {
            var created = false;
            return AssignNestBarRow(subBar, ref index, out created);
        }

        /// <summary>
        /// Takes the existing row at sousBarreItems[index] when there is one and returns its ITM_ORD.
        /// Otherwise it creates and adds a new NestBar row and returns 0. In both cases index goes
        /// up by one, so calls made in sequence use sousBarreItems in order.
        /// </summary>
        private int AssignNestBarRow(SousBar subBar, ref int index, out bool created)
        {
            var ord = 0;

            if (index < sousBarreItems.Count)
            {
                created = false;
                // The row is fetched by BAR_IDS and its ITM_ORD becomes the returned order.
                var existing = optimizeCuttingViewTable.NestBarTable.FindPrimaryKey(sousBarreItems[index].BAR_IDS.ToInt32(0));
                subBar.NestBarRow = existing;
                ord = sousBarreItems[index].ITM_ORD.ToInt32(0);
            }
            else
            {
                // A new row is made only once index has passed the end of sousBarreItems.
                var newBar = new NestBarRowPart(optimizeCuttingViewTable.NestBarTable.GetTable()
                );
                // BAR_STATE here is the state of this OptimizeCutting, not of the sub-bar, and
                // only LeadCut or GroupMacro set BAR_CTL to 1.
                if (BAR_STATE == BarState.LeadCut
                    || BAR_STATE == BarState.GroupMacro)
                {
                    newBar.BAR_CTL = 1;
                }

                newBar.NES_ID = nestBarRow.NES_ID;
                // The revision comes from NestingRow when it is set. Otherwise it is looked up by
                // NES_ID, and BAR_REV is left unset when neither is found.
                if (optimizeCuttingViewTable.NestingRow != null)
                {
                    newBar.BAR_REV = this.OptimizeCuttingViewTable.NestingRow.NES_NB_REV;
                }
                else
                {
                    var nesting = optimizeCuttingViewTable.NestingTable.FindPrimaryKey(nestBarRow.NES_ID);
                    if (nesting != null)
                    {
                        newBar.BAR_REV = nesting.NES_NB_REV;
                    }
                }

                // The count is read before NewRow adds the row, so a table with 4 rows gives
                // BAR_IDT 5.
                newBar.BAR_IDT = ((Collection<NestBar_Row>)optimizeCuttingViewTable.NestBarTable).Count + 1;
                subBar.NestBarRow = newBar;
                optimizeCuttingViewTable.NestBarTable.NewRow(newBar);
                created = true;
            }

            // index advances in both branches. For example, with two entries in sousBarreItems,
            // calls made with index 0, 1 and 2 reuse two rows and then create a new one.
            index = index + 1;
            return ord;
        }

        public OptimizeCutting GetOptimizeCuttingTrimCutSubBar()
        {
            // GetTrimCutSubBar is called here and again inside GetTrimCutOptimizeCutting, and a
            // null result from this first call returns null right away.
            if (GetTrimCutSubBar() != null)
            {
                return GetTrimCutOptimizeCutting(false);
            }

            return null;
        }

        private OptimizeCutting GetTrimCutOptimizeCutting(bool a)
        {
            // The row found by GetTrimCutSubBar and the flag are passed unchanged to
            // GetOrCreateOptimizeCuttingSec.
            return GetOrCreateOptimizeCuttingSec(GetTrimCutSubBar(), a);
        }
    }
}
