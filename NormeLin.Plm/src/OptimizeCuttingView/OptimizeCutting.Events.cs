/*
 * Reacts to changes in the list of child cutting items that belong to one bar and keeps the bar's
 * own data in step with them. ChildRows_ListChanged takes three paths: item edits that affect
 * length, drilling, delta tooling or row status; item additions that set up workstation, R90, U
 * management and bar state from the parts; and item deletions that unlink and dispose the removed
 * part and reset or recompute bar values. Most add and delete work runs inside a suspendManager
 * scope. Child order, length, tolerance codes, drilling and trim-cut state are refreshed after
 * that scope closes.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NormeLin.Plm.OptimizeCuttingView
{
    partial class OptimizeCutting
    {
        #region events parent
        /// <summary>
        /// Gets the event when current child values have changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ListChangedEventArgs</param>
        private void ChildRows_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Notifications that arrive after this instance is disposed are ignored, so nothing
            // touches rows that may already be released.
            if (IsDisposed)
            {
                return;
            }

            // Computed before any branch runs, so later steps can test it. The add path recomputes
            // it once WS_ID and the related properties have changed.
            bool isTechnoAuto = wsRow != null && wsRow.WS_TYPint == 5 && cuttingTechno == Core.Base.Enums.WksCuttingTechno.Auto;

            // Every item edit except a change to FrontCut raises OTHER_DATA, even when no other
            // branch below handles that property.
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name != "FrontCut")
            {
                OnPropertyChanged("OTHER_DATA");
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && (e.PropertyDescriptor.Name == "FrontVisible"
                || e.PropertyDescriptor.Name == "BackVisible"
                || e.PropertyDescriptor.Name == "CN"
                || e.PropertyDescriptor.Name == "PNch"
                || e.PropertyDescriptor.Name == "SDI"
                || e.PropertyDescriptor.Name == "SDS"))
            {
                // An SDI change renumbers drawings before the length is recomputed, and may also
                // refresh drilling and tooling further down.
                if (e.PropertyDescriptor.Name == "SDI")
                {
                    UpdateNumDraw();
                }
                // Bar length and check state are refreshed for every property in this group,
                // before the property-specific steps that follow.
                this.ComputeLength(false, false);
                TestAndClearCheckState();
                // When suspendManager is set, a child update is in progress and drill and tooling updates are
                // left for that step.
                if (e.PropertyDescriptor.Name == "SDI")
                {
                    // if in parent check for update - not done if child is in update step
                    if (!(bool)suspendManager)
                    {
                        // Drilling is refreshed first, then tooling; both are skipped while a
                        // suspend scope is open.
                        UpdateNestBarDrill();
                        UpdateNestbarTool();

                    }
                }
                if (e.PropertyDescriptor.Name == "SDS")
                {
                    OnPropertyChanged("ParentNestRow");
                }
                if (e.PropertyDescriptor.Name == "PNch")
                {
                    // The category is compared through its string form. Only D and L profiles go
                    // on to the dimension test.
                    if (NestDorrevikRow.PRF_CAT.ToString() == Core.Base.Enums.Profile_Category.D.ToString()
                        || NestDorrevikRow.PRF_CAT.ToString() == Core.Base.Enums.Profile_Category.L.ToString())
                    {
                        // Height and width count as equal when they differ by less than 0.01. For
                        // example, H 50 and B 50.005 differ by 0.005 and trigger the status
                        // update; H 60 and B 40 do not.
                        if (Math.Abs(NestDorrevikRow.ProfileRow.PRF_H.ToDouble(0) - NestDorrevikRow.ProfileRow.PRF_B.ToDouble(0)) < 0.01)
                        {
                            UpdateChildRowStatus();
                        }
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged && (e.PropertyDescriptor.Name == "Draft"
                || e.PropertyDescriptor.Name == "FlangeThickness"))
            {
                if (e.PropertyDescriptor.Name == "Draft")
                {
                    // Only Draft refreshes the child row status. FlangeThickness goes straight to
                    // the delta and length steps.
                    UpdateChildRowStatus();
                }

                // The condition holds when BAR_NOTCH is 2 or 3, when BAR_SAWING_MACRO is above 0,
                // or when nesting parameters exist with an alveol beam definition or common cut.
                // With BAR_NOTCH 0, macro 0 and no parameters it is false, and no delta is
                // computed.
                if (!(nestBarRow.BAR_NOTCH.ToInt32(0) != 3 && nestBarRow.BAR_NOTCH.ToInt32(0) != 2 && nestBarRow.BAR_SAWING_MACRO.ToInt32(0) <= 0)
                    || (this.LinearNestingParameters != null && (LinearNestingParameters.AlveolBeamDefinition != null || LinearNestingParameters.CommonCut)))
                {
                    ILinearNestingItem prev = null;
                    ILinearNestingItem next = null;
                    // The edited item and its neighbours are taken by position. At the first row
                    // prev stays null, and at the last row next stays null. With three rows and
                    // index 0, prev is null and next is row 1.
                    OptimizeCuttingItem currentChild = childRows[e.NewIndex];
                    OptimizeCuttingItem item2 = null;
                    if (e.NewIndex < childRows.Count - 1)
                        item2 = childRows[e.NewIndex + 1];
                    next = item2;
                    if (e.NewIndex > 0)
                    {
                        prev = childRows[e.NewIndex - 1];
                    }
                    // SetDelta receives next before the current item and prev after it, together
                    // with the bar's sawing macro and notch values.
                    LinearNestingBreakTooling.SetDelta(this, next, currentChild, prev, linearNestingParameters, nestBarRow.BAR_SAWING_MACRO.ToInt32(0), nestBarRow.BAR_NOTCH.ToInt32(0), true);
                    if (e.PropertyDescriptor.Name == "FlangeThickness")
                    {
                        // Length is recomputed only after the delta is applied, so a flange
                        // thickness change is reflected in the new length.
                        ComputeLength(false, false);
                    }
                }
            }

            else if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Raised and check state cleared for both additions and deletions, before the
                // suspend scope opens.
                OnPropertyChanged("OTHER_DATA");
                TestAndClearCheckState();
                // if resume reguired must be set before  resume and before instance param creation.
                using (var suspended = suspendManager.StartSuspend())
                {
                    if (e.ListChangedType == ListChangedType.ItemAdded)
                    {
                        if (nestBarRow.BAR_STATE.ToEnumType<Core.Base.Enums.BarState>() == Core.Base.Enums.BarState.ToBeLaunched)
                        {
                            if (NestDorrevikRow.IsI() && childRows.AddedItem.NestDetRow.IsT())
                            nestBarRow.BAR_STATE = (int)Core.Base.Enums.BarState.CuttingInProduction;
                        }
                        // Adding a part on the upper flange changes the parent nest row, so that
                        // property is raised.
                        if (childRows.AddedItem.Flange == Core.Base.Enums.Flange.Sup)
                        {
                            OnPropertyChanged("ParentNestRow");
                        }
                        if (flag01)
                        {
                            // get the index
                            int idx = optimizeCuttingViewTable.IndexOf(this) + 1 + e.NewIndex;
                            optimizeCuttingViewTable.Insert(idx, childRows.AddedItem);
                        }

                        // Count 1 means the first part on the bar, so bar-level values are taken
                        // from that part.
                        if (childRows.Count == 1)
                        {
                            WS_ID = childRows[0].NestDetRow.WS_ID;

                            // R90 is set only when AllowR90 is true and the first part has a
                            // flange break at its front or back end.
                            if(AllowR90)
                            if (childRows.AddedItem.FrontBreak.Type == PartBreakType.FlangeBreak || childRows.AddedItem.BackBreak.Type == PartBreakType.FlangeBreak)
                            {
                                this.BAR_R90 = 1;

                            }

                            if (childRows.AddedItem.NestDetRow.HaveNotchNdif09)
                            {
                                // A part with an Ndif09 notch sets BAR_TEC to 1 and BAR_SP to 180.
                                BAR_TEC = 1;
                                BAR_SP = 180d;
                            }

                            // U management only if profil is U
                            if (IsUProfile)
                            {
                                // For a U profile with a first part, U management maps as follows.
                                // Both, or any value not listed, takes the workstation parameter
                                // NSR_U_MGT. FlangeUp gives 1, WebUp gives 0, and no authorisation
                                // clears the value to DBNull. Profiles that are not U are always
                                // cleared.
                                var tes = childRows[0].NestDetRow.UManagementAutorisation(BAR_R90.ToBoolean(false));
                                if (tes.HasValue)
                                {
                                    if (tes.Value == UManagementAutorisation.Both)
                                    {
                                        nestBarRow.BAR_U_MGT = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(WS_ID.ToInt32(0), "NSR_U_MGT", WsParamType.Numeric);
                                    }
                                    else if (tes.Value == UManagementAutorisation.FlangeUp)
                                    {
                                        nestBarRow.BAR_U_MGT = 1;
                                    }
                                    else if (tes.Value == UManagementAutorisation.WebUp)
                                    {
                                        nestBarRow.BAR_U_MGT = 0;
                                    }
                                    else
                                    {
                                        nestBarRow.BAR_U_MGT = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(WS_ID.ToInt32(0), "NSR_U_MGT", WsParamType.Numeric);
                                    }
                                }
                                else
                                {
                                    nestBarRow.BAR_U_MGT = DBNull.Value;
                                }
                            }
                            else
                                nestBarRow.BAR_U_MGT = DBNull.Value;
                            OnPropertyChanged("WS_ID");

                            // Painting and treatment properties are raised only when the matching
                            // global parameters are enabled.
                            if (ValvoNia.Base.Param.MebRegroupPainting)
                            {
                                OnPropertyChanged("BAR_RAL");
                            }
                            if (Param.MebRegroupTreatment || Param.MebTreatmentBeforeCut)
                            {
                                OnPropertyChanged("BAR_TRT_CODE");
                            }
                            isTechnoAuto = wsRow != null && wsRow.WS_TYPint == 5 && cuttingTechno == Core.Base.Enums.WksCuttingTechno.Auto;
                            if (this.linearNestingParameters != null)
                            {
                                // Copying the first part's alveol beam definition can make the
                                // delta condition below true for this and later changes.
                                this.linearNestingParameters.AlveolBeamDefinition = childRows[0].NestDetRow.AlveolBeamDefinition;
                            }
                        }
                        else // not first part now choose
                        {
                            if (IsUProfile)
                            {
                                // For later parts only FlangeUp and WebUp override the bar's U
                                // management. Both or no authorisation leaves the value set by
                                // earlier parts.
                                var tes = childRows[e.NewIndex].NestDetRow.UManagementAutorisation(BAR_R90.ToBoolean(false));
                                if (tes.HasValue)
                                {
                                    if (tes.Value == UManagementAutorisation.FlangeUp)
                                    {
                                        nestBarRow.BAR_U_MGT = 1;
                                    }
                                    else if (tes.Value == UManagementAutorisation.WebUp)
                                    {
                                        nestBarRow.BAR_U_MGT = 0;
                                    }
                                }
                            }
                        }
                        if (BAR_R90.ToInt32(0) == 1)
                        {
                            // An R90 value of 1 is reset to 0 when CanUpdateR90 refuses it,
                            // whether R90 was set just above or earlier.
                            if (!CanUpdateR90())
                            {
                                BAR_R90 = 0;
                            }
                        }
                        // if bar not simplified
                        if (optimizeCuttingViewTable.CheckBar && WS_ID != DBNull.Value)
                        {
                            // Free-part counts and drilling are updated only when the table checks
                            // bars and a workstation is assigned.
                            UpdateNbBarWithFreeParts(childRows.AddedItem);
                            this.UpdateNestBarDrill();
                        }
                        if (!(nestBarRow.BAR_NOTCH.ToInt32(0) != 3 && nestBarRow.BAR_NOTCH.ToInt32(0) != 2 && nestBarRow.BAR_SAWING_MACRO.ToInt32(0) <= 0)
                            || (this.LinearNestingParameters != null && (LinearNestingParameters.AlveolBeamDefinition != null || LinearNestingParameters.CommonCut)))
                        {
                            ILinearNestingItem prev = null;
                            ILinearNestingItem next = null;
                            ILinearNestingItem currentInChildren = null;
                            OptimizeCuttingItem item1 = null;
                            OptimizeCuttingItem item2 = null;
                            // The same neighbour pattern as for edits, with the added item as the
                            // current one. A part added at the end has no next item.
                            if (e.NewIndex > 0)
                                item1 = childRows[e.NewIndex - 1];
                            if (e.NewIndex < childRows.Count-1)
                                item2 = childRows[e.NewIndex + 1];
                            next = item2;
                            prev = item1;
                            currentInChildren = childRows.AddedItem;
                            LinearNestingBreakTooling.SetDelta(this, next, currentInChildren, prev, linearNestingParameters, nestBarRow.BAR_SAWING_MACRO.ToInt32(0), nestBarRow.BAR_NOTCH.ToInt32(0), true);
                        }
                    }
                    else if (e.ListChangedType == ListChangedType.ItemDeleted)
                    {
                        // Only when ParentOptimizeCutting is null does this instance update its
                        // flange lists and bar state and dispose the removed part.
                        if (ParentOptimizeCutting == null)
                        {

                            // A removed Web part is taken out of childRowsAileSup. Any other
                            // flange is taken out of childRowsAileInf and raises ParentNestRow.
                            if (ChildRows.RemovedItem.Flange == Core.Base.Enums.Flange.Web)
                            {
                                childRowsAileSup.Remove(ChildRows.RemovedItem);
                            }
                            else
                            {
                                childRowsAileInf.Remove(ChildRows.RemovedItem);
                                OnPropertyChanged("ParentNestRow");
                            }

                            // Only a bar in CuttingInProduction can have its state changed here,
                            // and only when the removed part is T and DeleteBaseRowOnDispose is
                            // set.
                            if (BAR_STATE != Core.Base.Enums.BarState.ToBeLaunched && BAR_STATE != Core.Base.Enums.BarState.CuttingComplete)
                            {
                                if (BAR_STATE == Core.Base.Enums.BarState.CuttingInProduction)
                                {
                                    if (ChildRows.RemovedItem.NestDetRow.IsT())
                                    {
                                        if (DeleteBaseRowOnDispose)
                                        {
                                            bool anyPartActive = false;
                                            // The loop stops at the first remaining T part. If
                                            // none remains the bar returns to ToBeLaunched;
                                            // otherwise it stays in production.
                                            for (int i = 0; i < childRows.Count && !anyPartActive; i++)
                                            {
                                                anyPartActive = childRows[i].NestDetRow.IsT();
                                            }
                                            // if not active item in prod or cova
                                            if (!anyPartActive)
                                            {
                                                nestBarRow.BAR_STATE = (int)Core.Base.Enums.BarState.ToBeLaunched;
                                            }
                                            else
                                            {
                                                nestBarRow.BAR_STATE = (int)Core.Base.Enums.BarState.CuttingInProduction;
                                            }
                                        }
                                    }
                                }
                            }
                            // The removed part is disposed only after all its data has been read
                            // above.
                            ChildRows.RemovedItem.Dispose();

                        }

                        // if empty bar clear ws
                        if (!isDisposing && !isDisposed && childRows.Count == 0)
                        {
                            this.WS_ID = DBNull.Value;
                            OnPropertyChanged("WS_ID");
                        }
                        else
                        {
                            if (!(nestBarRow.BAR_NOTCH.ToInt32(0) != 3 && nestBarRow.BAR_NOTCH.ToInt32(0) != 2 && nestBarRow.BAR_SAWING_MACRO.ToInt32(0) <= 0)
                                || (this.LinearNestingParameters != null && (LinearNestingParameters.AlveolBeamDefinition != null || LinearNestingParameters.CommonCut)))
                            {
                                if (childRows.Count > 0)
                                {
                                    // Automatic notching runs only under the same notch, macro and
                                    // nesting-parameter condition used for SetDelta, and only when
                                    // parts remain.
                                    UpdateNotchAuto();
                                }
                            }
                            if (AllowR90 && childRows.Count > 0)
                            {
                                // Only the first remaining part decides whether R90 is set to 1.
                                // This step never clears an R90 value of 1.
                                if (this.childRows[0].NestDetRow.FrontBreak.Type == PartBreakType.FlangeBreak || this.childRows[0].NestDetRow.BackBreak.Type == PartBreakType.FlangeBreak)
                                {
                                    this.BAR_R90 = 1;
                                }

                            }
                            if (optimizeCuttingViewTable.CheckBar)
                            {
                                // The status update runs with the suspension temporarily reset
                                // inside the outer scope. Any exception it throws is caught and
                                // ignored, so the remaining steps still run.
                                using (var re = suspendManager.TempResetSuspend())
                                {
                                    try
                                    {
                                        UpdateChildRowStatus();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        // Only when flag22 is set, the quantity is capped at the packet size. For
                        // example, a BAR_QTY of 5 with NbBarPacket 3 becomes 3.
                        if(flag22)
                        if (childRows.Count > 0 && NbBarPacket > 0)
                        {
                            if(BAR_QTY.ToInt32(0) > NbBarPacket)
                                BAR_QTY = NbBarPacket;
                        }
                    }
                    if (isTechnoAuto)
                    {
                        // With automatic cutting technology on a type 5 workstation, BAR_PRC is
                        // taken from the nesting manager for the current technology.
                        this.nestBarRow.BAR_PRC = (int)this.linearNestingManager.GetTechnoBar(cuttingTechno);
                    }
                    // Drawing numbers, bar data and kerf list are refreshed for both additions and
                    // deletions while the suspension is still active.
                    UpdateNumDraw();
                    UpdateBarData();
                    UpdateKerfList();
                }
                // These run after the suspend scope is disposed, so order, length and tolerance
                // codes reflect the final list of parts.
                UpdateChildRowOrder(true);
                ComputeLength(false, false);
                UpdateTolCodList();
            }

            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted
                || (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name == "PNch"))
            {
                // Drilling is refreshed again here for additions, deletions and PNch edits,
                // outside the suspend scope, even when it already ran inside it.
                UpdateNestBarDrill();
            }

            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Trim-cut state is checked last, after the child list has been reordered and the
                // length recomputed.
                CheckTrimCutState();
            }

        }
        #endregion
    }
}
