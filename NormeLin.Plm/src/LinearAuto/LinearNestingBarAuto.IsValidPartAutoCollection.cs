/*
 * Decides whether more parts may go onto a linear nesting bar, through two boolean checks that
 * return false at the first rule a candidate breaks and true when none does.
 * IsValidPartAutoCollection judges a group of parts by its first part alone: against the parts
 * already on the bar it checks workstation, painting and treatment grouping, alveol definition,
 * priority order, cut technology and bevel breaks; on an empty bar it checks the bar's length,
 * weight and tube height and the stock treatment instead. IsValidPartAuto tests one part against
 * packing, stock saving, secondary workstation, cut, laser, notching, setup-workstation and
 * U-flange rules, and checks nothing while the bar is empty. Both read the bar's item list,
 * workstation, stock bar and profile, and IsValidPartAuto may set the part's SymXYAngleForced flag
 * to true as it runs.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using ZalneBex.Enums;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using WorkstationType = ValvoNia.Base.WorkstationType;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Object to allocated a set of PartAuto to a given Bar
    /// </summary>
    public partial class LinearNestingBarAuto : ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, IDisposable, ICacheObject
    {
        #region public function

        /// <summary>
        /// Test if the part can be allocated on this bar
        /// </summary>
        /// <param name="partAutoCollection"></param>
        /// <returns></returns>
        public bool IsValidPartAutoCollection(PartAutoCollection partAutoCollection, ProfilePartAutoCollection profilePartAutoCollection, PriorityNesting priorityNesting, NestDorrevikAutoCollection stock = null)
        {
            #region test the stock
            // Every rule in this branch compares the group with what the bar already holds, using
            // _items[0] as the reference part and partAutoCollection[0] as the only part of the
            // group inspected, so the group must not be empty.
            if (_items.Count > 0)
            {
                // A bar keeps to one workstation; a group planned for another workstation is
                // refused before any other rule runs.
                if (partAutoCollection.WsAuto != _wsAuto)
                {
                    return false;
                }
                // With painting regrouping the paint id of the candidate must match that of the
                // first placed part, with ZeroSiNull applied to both sides before they are
                // compared.
                if (Param.MebRegroupPainting)
                {
                    if (partAutoCollection[0].NestdetRow.PNT_ID.ZeroSiNull() != _items[0].PartAuto.NestdetRow.PNT_ID.ZeroSiNull())
                    {
                        return false;
                    }
                }
                // Either parameter is enough to demand that treatment ids match, compared the same
                // way as paint ids.
                if (Param.MebRegroupTreatment || Param.MebTreatmentBeforeCut)
                {
                    if (partAutoCollection[0].NestdetRow.TRT_ID.ZeroSiNull() != _items[0].PartAuto.NestdetRow.TRT_ID.ZeroSiNull())
                    {
                        return false;
                    }
                }
                // Only a bar whose first part has an alveol beam definition imposes this rule; a
                // bar without one accepts a candidate whether or not it has a definition.
                if (_items[0].PartAuto.NestdetRow.AlveolBeamDefinition != null)
                {
                    if (partAutoCollection[0].NestdetRow.AlveolBeamDefinition == null || partAutoCollection[0].NestdetRow.AlveolBeamDefinition.Equals(_items[0].PartAuto.NestdetRow.AlveolBeamDefinition) == false)
                    {
                        return false;
                    }
                }

                // In After mode the priority must equal that of the first placed part, so a bar
                // holds parts of a single priority.
                if (priorityNesting == PriorityNesting.After)
                {
                    if (partAutoCollection[0].Priority.ZeroSiNull() != _items[0].PartAuto.Priority.ZeroSiNull())
                    {
                        return false;
                    }
                }
                else if (priorityNesting == PriorityNesting.Before)
                {
                    // In Before mode the reference is the highest priority on the bar; for placed
                    // priorities 2, 5 and 3 it is 5.
                    int priority = _items[0].PartAuto.Priority;
                    foreach (LinearNestingItemAuto oLinearNestingItem in _items)
                    {
                        if (oLinearNestingItem.PartAuto.Priority > priority)
                        {
                            priority = oLinearNestingItem.PartAuto.Priority;
                        }
                    }
                    // A candidate below that maximum is refused and one equal to it passes this
                    // rule; only a higher candidate needs the scan below.
                    if (partAutoCollection[0].Priority < priority)
                    {
                        return false;
                    }
                    else if (partAutoCollection[0].Priority > priority)
                    {
                        // -1 marks that no part with remaining quantity has been found yet; the
                        // scan finds the first such part in the first group whose first part has a
                        // priority at or above the maximum.
                        int nextPriority = -1;
                        foreach (var item in profilePartAutoCollection)
                        {
                            if (item[0].Priority >= priority)
                            {
                                foreach (var part in item)
                                {
                                    if (part.RemainingQty > 0)
                                    {
                                        // If that pending part has a lower priority than the
                                        // candidate, the candidate is refused: with maximum 5,
                                        // candidate 7 and pending part 6 it fails, while a pending
                                        // part of 7 or more lets it pass.
                                        nextPriority = part.Priority;
                                        if (nextPriority < partAutoCollection[0].Priority)
                                        {
                                            return false;
                                        }
                                        // Only the first part with remaining quantity in a group
                                        // is looked at.
                                        break;
                                    }
                                }
                            }
                            // The outer scan stops at the first group that yielded a pending part;
                            // groups with nothing left keep it going.
                            if (nextPriority >= 0)
                            {
                                break;
                            }
                        }
                    }
                }

                // On a laser that does not mix technologies, the first placed item that uses
                // oxy-cutting or plasma macros decides the technology, and a candidate using the
                // other one is refused.
                if (_wsAuto.WsType == WorkstationType.WsType.Laser)
                {
                    if (_wsAuto.MixTechno == false)
                    {
                        for (int i = 0; i < _items.Count; i++)
                        {
                            if (_items[i].PartAuto.NbMacroOxycoupage > 0 || _items[i].PartAuto.NbMacroPlasma > 0)
                            {
                                if (_items[i].PartAuto.NbMacroOxycoupage > 0 && partAutoCollection[0].NbMacroPlasma > 0)
                                {
                                    return false;
                                }
                                else if (_items[i].PartAuto.NbMacroPlasma > 0 && partAutoCollection[0].NbMacroOxycoupage > 0)
                                {
                                    return false;
                                }
                                // The loop ends at the first item that uses either macro, so later
                                // items are never examined.
                                break;
                            }
                        }
                    }
                }

                // The bevel test runs when the main or the secondary workstation is a boring
                // station with CNC_R90 set, and only when the stock bar's angles are not equal.
                if ((_wsAuto.WsType == WorkstationType.WsType.Boring && _wsAuto.CNC_R90 == true) || (WsAutoSec != null && WsAutoSec.WsType == WorkstationType.WsType.Boring && WsAutoSec.CNC_R90 == true))
                {
                    if (_nestDorrevikAuto.IsEqualAngle() == false)
                    {
                        //Test angle bevel/cut
                        for (int i = 0; i < _items.Count; i++)
                        {
                            LinearNestingBreakTooling backBreak, frontBreak;
                            bool currentBackBreakIsRubber, currentBackBreakIsWeb, currentFrontBreakIsRubber, currentFrontBreakIsWeb;

                            // For each placed item, currentBackBreakIsRubber and
                            // currentBackBreakIsWeb tell whether either end of that item has a
                            // flange break or web cuts; the two currentFront flags hold the same
                            // answers for the candidate's first part.
                            backBreak = _items[i].PartAuto.BackBreak;
                            if (backBreak.Type == PartBreakType.FlangeBreak)
                            {
                                currentBackBreakIsRubber = true;
                            }
                            else
                            {
                                frontBreak = _items[i].PartAuto.FrontBreak;
                                currentBackBreakIsRubber = frontBreak.Type == PartBreakType.FlangeBreak;
                            }

                            backBreak = _items[i].PartAuto.BackBreak;
                            if (backBreak.IsWebCuts())
                            {
                                currentBackBreakIsWeb = true;
                            }
                            else
                            {
                                frontBreak = _items[i].PartAuto.FrontBreak;
                                currentBackBreakIsWeb = frontBreak.IsWebCuts();
                            }

                            backBreak = partAutoCollection[0].BackBreak;
                            if (backBreak.Type == PartBreakType.FlangeBreak)
                            {
                                currentFrontBreakIsRubber = true;
                            }
                            else
                            {
                                frontBreak = partAutoCollection[0].FrontBreak;
                                currentFrontBreakIsRubber = frontBreak.Type == PartBreakType.FlangeBreak;
                            }

                            backBreak = partAutoCollection[0].BackBreak;
                            if (backBreak.IsWebCuts())
                            {
                                currentFrontBreakIsWeb = true;
                            }
                            else
                            {
                                frontBreak = partAutoCollection[0].FrontBreak;
                                currentFrontBreakIsWeb = frontBreak.IsWebCuts();
                            }

                            // A pair is refused when one side has only a flange break and the
                            // other only web cuts, in either direction; a side with both, or with
                            // neither, never triggers this rule.
                            if (currentBackBreakIsRubber == true && currentBackBreakIsWeb == false && currentFrontBreakIsWeb == true && currentFrontBreakIsRubber == false)
                            {
                                return false;
                            }
                            else if (currentBackBreakIsWeb == true && currentBackBreakIsRubber == false && currentFrontBreakIsRubber == true && currentFrontBreakIsWeb == false)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {//test laser profile
                // An empty bar is checked against the group's workstation limits, and the size
                // limits only when the bar length is known, that is above zero.
                if (BarLength > 0)
                {
                    // With bench entry the bar may exceed CNC_LEN_MAX by at most 1: with a maximum
                    // of 12000, a bar of 12001 passes and one of 12001.5 is refused.
                    if (partAutoCollection.WsAuto.CNC_BENCH_ENTRY == true && BarLength - partAutoCollection.WsAuto.CNC_LEN_MAX > 1)
                    {
                        return false;
                    }
                    // A maximum of 99998 or more skips the weight test; otherwise the weight comes
                    // from the bar length and the material density (0 when it cannot be
                    // converted), needs a material row, and allows the same margin of 1.
                    if (partAutoCollection.WsAuto.CNC_WEIGHT_MAX < 99998)
                    {
                        if (_profileAuto.MaterialRow != null && _profileAuto.ProfileRow.GetWeight(BarLength, 0, _profileAuto.MaterialRow.MAT_DENS.ToDouble(0)) - partAutoCollection.WsAuto.CNC_WEIGHT_MAX > 1)
                        {
                            return false;
                        }
                    }

                    // For rectangular or round tubes, a laser workstation refuses a profile taller
                    // than its CNC_TUBE_HEIGHT_MAX.
                    if (_profileAuto.ProfileRow.PRF_CAT.ToProfileCategory() == Profile_Category.TubeRect || _profileAuto.ProfileRow.PRF_CAT.ToProfileCategory() == Profile_Category.TubeRond)
                    {
                        if (partAutoCollection.WsAuto.WsType == WorkstationType.WsType.Laser && _profileAuto.ProfileRow.PRF_H.ToDouble(0) > partAutoCollection.WsAuto.CNC_TUBE_HEIGHT_MAX)
                        {
                            return false;
                        }
                    }
                }

                // With treatment before cutting, the candidate's treatment must agree with the
                // stock bar's: a treated candidate is refused on a bar treated differently, and an
                // untreated candidate on any treated bar.
                if (Param.MebTreatmentBeforeCut)
                {
                    if (partAutoCollection[0].NestdetRow.TRT_ID != DBNull.Value)
                    {
                        if (NestDorrevikAuto.NeststkRow != null)
                        {
                            if (NestDorrevikAuto.NeststkRow.TRT_ID != DBNull.Value)
                            {
                                if (NestDorrevikAuto.NeststkRow.TRT_ID.ToInt32(0) != partAutoCollection[0].NestdetRow.TRT_ID.ToInt32(0))
                                {
                                    return false;
                                }
                            }
                        }

                        // When a stock list is passed and this bar has no treatment, a treated
                        // candidate is refused while some other stock bar with the same treatment
                        // still has remaining quantity, which steers it to that stock.
                        if (stock != null)
                        {
                            if (NestDorrevikAuto.NeststkRow == null || NestDorrevikAuto.NeststkRow.TRT_ID == DBNull.Value)
                            {
                                //test if there is an empty in the stock with the same treatment
                                for (int i = 0; i < stock.Count; i++)
                                {
                                    if (stock[i].NeststkRow != null && stock[i].NeststkRow.TRT_ID.ToInt32(0) == partAutoCollection[0].NestdetRow.TRT_ID.ToInt32(0))
                                    {
                                        if (stock[i].RemainingQty > 0)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (NestDorrevikAuto.NeststkRow != null)
                        {
                            if (NestDorrevikAuto.NeststkRow.TRT_ID != DBNull.Value)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            #endregion
            // Reached only when no rule above refused the group.
            return true;
        }

        /// <summary>
        /// Test if the part can be allocated on this bar
        /// </summary>
        /// <param name="partAuto"></param>
        /// <returns></returns>
        public bool IsValidPartAuto(PartAuto partAuto, LinearAuto linearAuto)
        {
            #region test the stock
            // An empty bar accepts any part, as every rule below compares the part with placed
            // items or with bar state.
            if (_items.Count > 0)
            {
                //packing
                if (linearAuto.LinearParameter.MaximisePacket && _flag2 && this.WsAuto.CncPacket)
                {
                    // In packet mode a part with a cut angle, or with fewer than 2 pieces
                    // remaining, cannot join a packet.
                    if (partAuto.HaveCutAngle || partAuto.RemainingQty < 2)
                    {
                        return false;
                    }
                    // When a table of packet-allowed parts exists, the part needs a row matching
                    // its PCE_ID and this bar's workstation id; the filter is built by joining the
                    // values into a DataTable.Select expression.
                    if (linearAuto.DtPartOKForPacket != null && linearAuto.DtPartOKForPacket.Select("PCE_ID = " + partAuto.NestdetRow.PCE_ID + " AND WS_ID = " + WsAuto.WsID).Length == 0)
                    {
                        return false;
                    }
                }

                // A DicStock entry whose key differs from its value marks a saving; if the part's
                // profile is on either side of such an entry, the part must share the profile of
                // the first placed part.
                if (linearAuto.HasPlmStock && partAuto.NestdetRow != null)
                {
                    //test savingValue
                    foreach (var item in linearAuto.ProfileTable.DicStock)
                    {
                        //if there is a barre on saving
                        if (item.Key != item.Value)
                        {
                            //test if the barre is on saving for this part
                            if (item.Key == partAuto.NestdetRow.PRF_ID.ToInt32(0) || item.Value == partAuto.NestdetRow.PRF_ID.ToInt32(0))
                            {
                                //test if it is the same profile for the part than the barre
                                if (partAuto.NestdetRow.PRF_ID.ToInt32(0) != _items[0].PartAuto.NestdetRow.PRF_ID.ToInt32(0))
                                {
                                    return false;
                                }
                            }
                        }

                    }
                }

                // With a secondary workstation, its id must equal the part's WS_ID_SEC, read as 0
                // when it cannot be converted.
                if (WsAutoSec != null)
                {
                    //select the possible multiple workstation
                    if (partAuto.NestdetRow != null && WsAutoSec.WsID != partAuto.NestdetRow.WS_ID_SEC.ToInt32(0))
                    {
                        return false;
                    }
                }

                #region test R90 / R0 type of cut

                // This first pass calls the validator with false. If the cut fails and checkNotch is
                // false, the method returns true at once and skips every later test.
                if (WsAutoInternalList.CNC_TRU)
                {
                    bool valid = true;
                    // The first attempt keeps the part's current orientation; the retry with the
                    // angle forced is allowed only when it is not already forced, R90 is
                    // authorized for the part and the stock angles are equal. This pass leaves
                    // SymXYAngleForced unchanged.
                    if (IsValidPartAutoR90or0(partAuto, partAuto.SymXYAngleForced, false) == false)
                    {
                        //try with the angle forced to see if it solve the cut
                        if (partAuto.SymXYAngleForced == false && partAuto.NestdetRow.IsAuthorized(ValvoNia.Base.Enums.PartRetState.R90, this.R90, this.UManagement) && _nestDorrevikAuto.IsEqualAngle() == true)
                        {
                            valid = IsValidPartAutoR90or0(partAuto, true, false);
                        }
                        else
                        {
                            valid = false;
                        }
                    }

                    if (valid == false)
                    {
                        // With checkNotch false, a failed cut ends the check as accepted, so no later
                        // rule is tested.
                        if (checkNotch == false)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion

                #region Laser

                if (WsAutoInternalList.CNC_DIA)
                {
                    // The laser check repeats the same two-step attempt, with checkNotch again
                    // deciding the result of a failure.
                    bool valid = true;
                    if (IsValidPartAutoLaser(partAuto, partAuto.SymXYAngleForced, false) == false)
                    {
                        //try with the angle forced to see if it solve the cut
                        if (partAuto.SymXYAngleForced == false && partAuto.NestdetRow.IsAuthorized(ValvoNia.Base.Enums.PartRetState.R90, this.R90, this.UManagement) && _nestDorrevikAuto.IsEqualAngle() == true)
                        {
                            valid = IsValidPartAutoLaser(partAuto, true, false);
                        }
                        else
                        {
                            valid = false;
                        }
                    }

                    if (valid == false)
                    {
                        if (checkNotch == false)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion


                #region notcher
                // Notching mode 2 on a line workstation has two checks. A part whose own tools are
                // not valid follows the checkNotch rule, while a part whose tools are incompatible with
                // the bar's tools is always refused.
                if (WsAutoInternalList.CNC_NOTCH.ToInt32(0) == 2 && WsAutoInternalList.WsType == WorkstationType.WsType.Line)
                {
                    //tool with no empty hole
                    if (partAuto.BradavanNotchTool(_wsAuto.WsID).IsValid() == false)
                    {
                        if (checkNotch == false)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    //test if there is an extra hole on the tools
                    if (NotchToolList.Union(partAuto.BradavanNotchTool(_wsAuto.WsID), BradavanNotchTool).IsValid() == false)
                    {
                        return false;
                    }
                }
                #endregion

                #region tru
                // This second pass calls the validator with true. Here a failure is always
                // refused, whatever the value of checkNotch.
                if (WsAutoInternalList.CNC_TRU)
                {//just cut--
                    // In this pass a retry that succeeds with the angle forced sets
                    // SymXYAngleForced to true on the part, and the flag stays set even if a later
                    // rule refuses the part.
                    bool valid = IsValidPartAutoR90or0(partAuto, partAuto.SymXYAngleForced, true);
                    if (valid == false)
                    {
                        if (partAuto.SymXYAngleForced == false)
                        {
                            if (partAuto.NestdetRow.IsAuthorized(ValvoNia.Base.Enums.PartRetState.R90, this.R90, this.UManagement) && _nestDorrevikAuto.IsEqualAngle() == true)
                            {
                                valid = IsValidPartAutoR90or0(partAuto, true, true);
                                if (valid == false)
                                {
                                    return false;
                                }
                                else
                                {
                                    partAuto.SymXYAngleForced = true;//to rotate the intp once added
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                if (WsAutoInternalList.CNC_DIA)
                {//just laser
                    // When both CNC_TRU and CNC_DIA are set and the cut pass forced the angle,
                    // this check already runs in the forced orientation and has no retry left.
                    bool valid = IsValidPartAutoLaser(partAuto, partAuto.SymXYAngleForced, true);
                    if (valid == false)
                    {
                        if (partAuto.SymXYAngleForced == false)
                        {
                            if (partAuto.NestdetRow.IsAuthorized(ValvoNia.Base.Enums.PartRetState.R90, this.R90, this.UManagement) && _nestDorrevikAuto.IsEqualAngle() == true)
                            {
                                valid = IsValidPartAutoLaser(partAuto, true, true);
                                if (valid == false)
                                {
                                    return false;
                                }
                                else
                                {
                                    partAuto.SymXYAngleForced = true;//to rotate the part once added
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion

                //select the right setup workstation for the notching sequence
                if (WsAutoInternalList.CNC_NOTCH.ToInt32(0) == 3 && WsAutoInternalList.SetupPossibleWs.Count > 0 && partAuto.NestdetRow.GetSetupWs(WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING).Count > 0)
                {
                    bool valid = false;
                    // With a non-empty setupPossible, at least one of the part's setup
                    // workstations must appear in it.
                    if (setupPossible.Count > 0)
                    {
                        valid = false;
                        foreach (SetupWorkstation oSetupWs in partAuto.NestdetRow.GetSetupWs(WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING))
                        {
                            if (setupPossible.IndexOf(oSetupWs) >= 0)
                            {
                                valid = true;
                                break;
                            }
                        }
                        if (valid == false)
                        {
                            return false;
                        }
                    }
                    else if (_flag1 == true)
                    {
                        // Otherwise, when _flag1 is set, the part is refused if any of its setup
                        // workstations appears in the workstation's SetupPossibleWs; with neither
                        // condition the part passes this rule.
                        foreach (SetupWorkstation oSetupWs in partAuto.NestdetRow.GetSetupWs(WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING))
                        {
                            if (_wsAuto.SetupPossibleWs.IndexOf(oSetupWs) >= 0)
                            {
                                return false;
                            }
                        }
                    }
                }

                // In packet mode a part joins only when its cut-angle state matches that of the
                // first placed part, so a bar never mixes angled and straight parts.
                if (linearAuto.LinearParameter.MaximisePacket == true && _wsAuto.CncPacket == true && (_items[0].PartAuto.HaveCutAngle != partAuto.HaveCutAngle))
                {
                    return false;
                }

                if (_profileAuto.ProfileRow.IsU() == true)
                {
                    var bar = UManagementAutorisationForBar;
                    // The part's U authorization is read for linear nesting, with R90 converted to
                    // a boolean that defaults to false.
                    var part = partAuto.NestdetRow.GetItemAutorisation(R90.ToBoolean(false), NestingType.Linear).UManagementAutorisation;
                    if (bar != null && part != null)
                    {
                        // Only opposite flange orientations between bar and part are refused; a
                        // null on either side, or any other pair, passes.
                        if ((bar == UManagementAutorisation.FlangeDown && part == UManagementAutorisation.FlangeUp) || (bar == UManagementAutorisation.FlangeUp && part == UManagementAutorisation.FlangeDown))
                        {
                            return false;
                        }
                    }

                }
            }
            #endregion
            // Reached when the bar is empty or the part passed every rule.
            return true;
        }
        #endregion
    }
}
