/*
 * Produces a copy of a part rotated for a given PartRetState by turning its macros, its left and
 * right break toolings and its leadcuts. GetRotatedPart runs three private rotations in sequence
 * on a clone. The break rotation passes the current break angles, plus the profile's category and
 * dimensions through a private adapter, to OptimizeCuttingItem.ApplyRetState. It then replaces the
 * part's breaks with the returned angles. A side whose returned angles are both zero ends up with
 * no break tooling.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn.Extensions;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.OptimizeCuttingView;
using System.ComponentModel;
using PartBreakType = ValvoNia.Cad.Cam3D.PartBreakType;

namespace Jalvavel.Processes.Plm.Minosse
{
    public static class RotateHelper
    {
        public static Part GetRotatedPart(this Part part, PartRetState retState)
        {
            // With None the argument itself is returned; every other state works on the clone from
            // ClonePart, so the rotations are never applied to the passed part.
            if ((retState != PartRetState.None ? 1 : 0) == 0)
            {
                return part;
            }
            Part part2 = part.ClonePart(false);
            part2.RotateMacros(retState);
            // Breaks are replaced before the leadcut rotation runs, so RotateLeadcutManager is
            // built from a part that already carries the new break toolings.
            part2.RotateBreak(retState);
            part2.RotateLeadcuts(retState);
            return part2;
        }

        /// <summary>
        /// Builds one RotateLeadcutManager from the part and applies it to each leadcut in turn;
        /// nothing happens when toolings or the leadcut list is null or the list is empty.
        /// </summary>
        private static void RotateLeadcuts(this Part part, PartRetState retState)
        {
            RotateLeadcutManager rotateLeadcutManager;
            if (part.GetToolings() != null && part.GetToolings().Leadcuts != null)
            {
                if (part.GetToolings().Leadcuts.Count > 0)
                {
                    rotateLeadcutManager = new RotateLeadcutManager(part);
                    foreach (PartLeadcut leadcut in part.GetToolings().Leadcuts)
                    {
                        rotateLeadcutManager.Rotate(leadcut, retState);
                    }
                }
            }
        }

        private static void RotateMacros(this Part part, PartRetState retState)
        {
            PartProfileItem partProfileItem = part.GetPartProfileItem();
            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Macros != null)
                {
                    foreach (ValvoNia.Cad.Cam3D.Toolings.PartMacro macro in part.GetToolings().Macros)
                    {
                        // The right flag is true for RightMacros or AllMacros and the left flag
                        // for LeftMacros or AllMacros, so AllMacros turns both sides, while any
                        // other state passes false for both; the cam shape is rebuilt from the
                        // same profile item for every macro.
                        macro.RotateMacro(CamConverter.GetCamShape(partProfileItem), retState == PartRetState.RightMacros || retState == PartRetState.AllMacros, retState == PartRetState.LeftMacros || retState == PartRetState.AllMacros);
                    }
                }
            }
        }

        /// <summary>
        /// If several breaks share a side, the last one in the list wins; a side with no break
        /// passes default(LinearNestingBreakTooling) to ApplyRetState.
        /// </summary>
        private static void RotateBreak(this Part part, PartRetState retState)
        {
            PartBreak partBreak = null;
            LinearNestingBreakTooling item = default(LinearNestingBreakTooling);
            PartBreak partBreak2 = null;
            LinearNestingBreakTooling item2 = default(LinearNestingBreakTooling);
            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Breaks != null)
                {
                    foreach (PartBreak @break in part.GetToolings().Breaks)
                    {
                        if (@break.Side == PartBreakSide.Left)
                        {
                            partBreak = @break;
                            item = new LinearNestingBreakTooling(@break.FlangeAngle, @break.WebAngle, false, false, "");
                        }
                        else if (@break.Side == PartBreakSide.Right)
                        {
                            partBreak2 = @break;
                            item2 = new LinearNestingBreakTooling(@break.FlangeAngle, @break.WebAngle, false, false, "");
                        }
                    }
                }
            }
            LinearNestingBreakTooling item3;
            LinearNestingBreakTooling item4;
            // Angles for each side after the ret state come back as item3 (left) and item4
            // (right).
            part.GetProfile().ApplyRetState(retState, item, item2, out item3, out item4);
            // Old breaks are removed only after their angles have been copied into item and item2
            // and transformed.
            if (partBreak != null)
            {
                part.RemoveTooling(partBreak);
            }
            if (partBreak2 != null)
            {
                part.RemoveTooling(partBreak2);
            }
            // Null here means both returned angles are zero, so that side gets no break tooling.
            PartBreak partBreak3 = item3.LeadBreakSxToTooling(PartBreakSide.Left);
            if (partBreak3 != null)
            {
                part.AddTooling(partBreak3, -1);
            }
            PartBreak partBreak4 = item4.LeadBreakSxToTooling(PartBreakSide.Right);
            if (partBreak4 != null)
            {
                part.AddTooling(partBreak4, -1);
            }
        }

        /// <summary>
        /// Picks the break type from which angles are nonzero. For example flange 30 and web 0
        /// gives Flange, both nonzero gives Both, and both zero returns null instead of a break.
        /// </summary>
        private static PartBreak LeadBreakSxToTooling(this LinearNestingBreakTooling breakLead, PartBreakSide partBreakSide)
        {
            PartBreak partBreak = new PartBreak();
            partBreak.FlangeAngle = breakLead.FlangeAngle;
            partBreak.WebAngle = breakLead.WebAngle;
            partBreak.Side = partBreakSide;
            if (breakLead.FlangeAngle != 0 && breakLead.WebAngle != 0)
            {
                partBreak.Type = PartBreakType.Both;
            }
            else if (breakLead.FlangeAngle != 0)
            {
                partBreak.Type = PartBreakType.Flange;
            }
            else if (breakLead.WebAngle != 0)
            {
                partBreak.Type = PartBreakType.Web;
            }
            else
            {
                return null;
            }
            return partBreak;
        }

        /// <summary>
        /// Wraps the profile so OptimizeCuttingItem's ILinearNestingProfile-based ret state logic
        /// can be used on a Cam3D profile.
        /// </summary>
        private static void ApplyRetState(this Profile profile, PartRetState retState, LinearNestingBreakTooling leftBreakAngles, LinearNestingBreakTooling rightBreakAngles, out LinearNestingBreakTooling leftBreakAnglesRetState, out LinearNestingBreakTooling rightBreakAnglesRetState)
        {
            OptimizeCuttingItem.ApplyRetState(new LinearNestingProfileAdapter(profile), retState, leftBreakAngles, rightBreakAngles, out leftBreakAnglesRetState, out rightBreakAnglesRetState);
        }

        private class LinearNestingProfileAdapter : ILinearNestingProfile, INotifyPropertyChanged
        {
            private Profile profile;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Each getter reads the wrapped profile on every access, so values follow the profile
            /// rather than a snapshot taken at construction.
            /// </summary>
            public Profile_Category ProfileCategorie
            {
                get { return profile.GetProfileCategory(); }
            }

            public double ProfileHeight
            {
                get { return profile.GetHeight(); }
            }

            public double ProfileWidth
            {
                get { return profile.GetWidth(); }
            }

            public double ProfileThickness
            {
                get { return profile.GetThickness(); }
            }

            public LinearNestingProfileAdapter(Profile profile)
            {
                this.profile = profile;
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
