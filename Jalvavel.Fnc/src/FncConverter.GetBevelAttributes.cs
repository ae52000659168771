/*
 * Turns part chamfer data into bevel parameters and then picks a milling tool, a disk tool, a
 * probe code or a profile string from the converter's settings. GetBevelAttributes scans the
 * chamfers tied to one curve and fills a bevel index with top and bottom angles and depths.
 * GetMillingTool takes those same values and returns the first configured tool whose bevel index,
 * angles and thickness limits fit. GetMillingToolDisk and GetProbingReference read limits and
 * codes from the same FncParameter, and GetFncProfile maps a profile category to a string from
 * l.tk. No method here keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Fnc.Parameters;
using static Jalvavel.Fnc.Parameters.FncParameter;
using Jalvavel.Fnc.Tools;

namespace Jalvavel.Fnc
{
    public static partial class FncConverter
    {
        #region Fnc Attributes Approach (para-programs)
        /// <summary>
        /// Fills the bevel outputs for the chamfer that covers curveId. Every chamfer in the list
        /// is checked, so when several chamfers name the same curve, the last match in list order
        /// decides the result. KReduction is only ever set to true here and never cleared, so the
        /// caller must reset it before each call.
        /// </summary>
        public static void GetBevelAttributes(
            List<PartChamfer> partContourChamfers, int curveId, double thk, 
            ref int bevelIndex, ref double pca, ref double pcb, ref double anga, ref double angb,
            ref bool KReduction, int passe_energy)
        {
            // Clears all outputs except KReduction first, so a null list, an unmatched curve or an
            // unhandled chamfer type yields bevelIndex 0 with zero angles and depths.
            pca = 0;
            pcb = 0;
            anga = 0;
            angb = 0;
            bevelIndex = 0;
            if (partContourChamfers != null)
            {
                foreach (PartChamfer p in partContourChamfers)
                {
                    for (int i = 0; i < p.CurvesId.Count; i++)
                    {
                        if (p.CurvesId[i] == curveId)
                        {
                            // A passe_energy of 0 or -1 selects the normal mapping by chamfer
                            // type; any other value takes the branch below, which only acts on
                            // PunchReduction chamfers and leaves the reset zeros in place for
                            // every other type.
                            if (passe_energy == 0 || passe_energy == -1)
                            {
                                switch (p.Type)
                                {
                                    case PartChamferType.Simple:
                                        // For a side that is neither Outter nor Inner, nothing is
                                        // set and the zeros stay.
                                        if (p.Side == PartChamferSide.Outter)
                                        {
                                            anga = p.Angle;
                                            pca = thk;
                                            bevelIndex = 1;
                                        }
                                        else if (p.Side == PartChamferSide.Inner)
                                        {
                                            angb = p.Angle;
                                            pcb = thk;
                                            bevelIndex = 2;
                                        }
                                        break;
                                    case PartChamferType.Partial:
                                        if (p.Side == PartChamferSide.Outter)
                                        {
                                            anga = p.Angle;
                                            // The depth is the thickness minus the heel, so thk 20
                                            // and HeelHeight 5 give pca 15 and bevelIndex 3 on the
                                            // outer side.
                                            pca = thk - p.HeelHeight;
                                            bevelIndex = 3;
                                        }
                                        else if (p.Side == PartChamferSide.Inner)
                                        {
                                            angb = p.Angle;
                                            pcb = thk - p.HeelHeight;
                                            bevelIndex = 4;
                                        }
                                        break;
                                    // Sets both faces from the heel position, whatever the side:
                                    // thk 20 and HeelPosition 8 give pca 12 on the Angle face and
                                    // pcb 8 on the Angle2 face.
                                    case PartChamferType.HollCut:
                                        anga = p.Angle;
                                        pca = thk - p.HeelPosition;
                                        bevelIndex = 5;
                                        angb = p.Angle2;
                                        pcb = p.HeelPosition;
                                        break;
                                    case PartChamferType.TripleCut:
                                        anga = p.Angle;
                                        // The top depth removes both the heel height and the heel
                                        // position, so thk 20, HeelHeight 4 and HeelPosition 6
                                        // give pca 10 and pcb 6.
                                        pca = thk - p.HeelHeight - p.HeelPosition;
                                        pcb = p.HeelPosition;
                                        bevelIndex = 6;
                                        angb = p.Angle2;
                                        break;
                                    case PartChamferType.PunchReduction:
                                        KReduction = true;
                                        // Uses the TripleCut depths, but reports bevelIndex 6 only
                                        // when Angle2 is positive and 3 otherwise; with both
                                        // angles at zero only KReduction changes and the index
                                        // stays 0.
                                        if (p.Angle != 0 || p.Angle2 != 0)
                                        {
                                            anga = p.Angle;
                                            pcb = p.HeelPosition;
                                            pca = thk - p.HeelHeight - p.HeelPosition;
                                            angb = p.Angle2;
                                            bevelIndex = angb > 0 ? 6 : 3;
                                        }
                                        else
                                            bevelIndex = 0;
                                        break;
                                }
                            }
                            else
                            {
                                // cas spécifique du reduc energy angle
                                if (p.Type == PartChamferType.PunchReduction)
                                {
                                    KReduction = true;
                                    // Nothing is set unless both ReducAngle1 and ReducHeight1 are
                                    // positive, so a zero angle or height leaves the reset values.
                                    if (p.ReducAngle1 > 0 && p.ReducHeight1 > 0)
                                    {
                                        // ea1 is the complement of ReducAngle1 in radians:
                                        // ReducAngle1 30 gives 60 degrees.
                                        double ea1 = (90 - p.ReducAngle1) * Math.PI / 180;
                                        double dex = 0;
                                        double dey = 0;
                                        anga = p.ReducAngle1;
                                        pcb = 0;
                                        // Worked case for the general branch: ReducHeight1 10 with
                                        // ea1 at 60 degrees gives dex about 5.77; thk 20,
                                        // HeelHeight 2 and HeelPosition 3 give dey 5; so pca is
                                        // about 10.77 times tan 60, about 18.66.
                                        dex = p.ReducHeight1 / Math.Tan(ea1);
                                        dey = thk - p.HeelHeight - p.HeelPosition - p.ReducHeight1;
                                        // Angle is compared to these values with exact double
                                        // equality, so a value that is only close to 20 or 0 falls
                                        // into the general formula.
                                        if (p.Angle == 20)
                                            pca = p.ReducHeight1 + ((thk - p.HeelHeight - p.ReducHeight1 - 5) * Math.Tan(p.Angle * Math.PI / 180.0) + 5) * Math.Tan(ea1);
                                        else if (p.Angle == 0)
                                            pca = p.ReducHeight1;
                                        else
                                            pca = (dex + dey) * Math.Tan(ea1);
                                        // The energy case always reports a one-sided bevel, index
                                        // 3, with no bottom angle and a zero pcb.
                                        angb = 0;
                                        bevelIndex = 3;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true and fills the three tool strings from the first entry in MillingToolList
        /// whose ToolBevel equals bevelIndex and whose angles and thickness limits accept the
        /// values from GetBevelAttributes. When nothing matches, the strings keep whatever the
        /// caller passed in and the result is false.
        /// </summary>
        public static bool GetMillingTool(
            FncParameter parameters, int bevelIndex, double pca, double pcb, double anga, double angb,
            ref string toolTS, ref string toolDia, ref string toolCOD)
        {
            bool found = false;
            if (parameters.MillingToolList != null)
            {
                if (parameters.MillingToolList.Count > 0)
                {
                    // The !found test ends the loop once a match is made, so entries after it are
                    // never checked.
                    for (int i = 0; i < parameters.MillingToolList.Count && !found; i++)
                    {
                        // Angles are matched with Equals on doubles, so a tool angle of 45 accepts
                        // only an anga of exactly 45.
                        if (bevelIndex == parameters.MillingToolList[i].ToolBevel)
                        {
                            switch (bevelIndex)
                            {
                                case 0:
                                    found = true;
                                    break;
                                case 1:
                                    if (parameters.MillingToolList[i].TopAngle.Equals(anga))
                                        found = true;
                                    break;
                                case 2:
                                    if (parameters.MillingToolList[i].BottomAngle.Equals(angb))
                                        found = true;
                                    break;
                                // A tool thickness of zero accepts any depth, and a positive one
                                // is an upper bound: TopThickness 12 accepts pca 10 but rejects
                                // pca 15. A negative thickness never matches.
                                case 3:
                                    if (parameters.MillingToolList[i].TopAngle.Equals(anga))
                                    {
                                        if (parameters.MillingToolList[i].TopThickness.Equals(0.0))
                                            found = true;
                                        else if (parameters.MillingToolList[i].TopThickness > 0 && pca <= parameters.MillingToolList[i].TopThickness)
                                            found = true;
                                    }
                                    break;
                                case 4:
                                    if (parameters.MillingToolList[i].BottomAngle.Equals(angb))
                                    {
                                        if (parameters.MillingToolList[i].BottomThickness.Equals(0.0))
                                            found = true;
                                        else if (parameters.MillingToolList[i].BottomThickness > 0 && pcb <= parameters.MillingToolList[i].BottomThickness)
                                            found = true;
                                    }
                                    break;
                                // Both two-sided indices need the top and bottom angles to match,
                                // and then each face's depth must pass its own zero-or-bound
                                // thickness test.
                                case 5:
                                case 6:
                                    if (parameters.MillingToolList[i].TopAngle.Equals(anga) && parameters.MillingToolList[i].BottomAngle.Equals(angb))
                                    {
                                        if (parameters.MillingToolList[i].TopThickness.Equals(0.0))
                                        {
                                            if (parameters.MillingToolList[i].BottomThickness.Equals(0.0))
                                                found = true;
                                            else if (parameters.MillingToolList[i].BottomThickness > 0 && pcb <= parameters.MillingToolList[i].BottomThickness)
                                                found = true;
                                        }
                                        else if (parameters.MillingToolList[i].TopThickness > 0 && pca <= parameters.MillingToolList[i].TopThickness)
                                        {
                                            if (parameters.MillingToolList[i].BottomThickness.Equals(0.0))
                                                found = true;
                                            else if (parameters.MillingToolList[i].BottomThickness > 0 && pcb <= parameters.MillingToolList[i].BottomThickness)
                                                found = true;
                                        }
                                    }
                                    break;
                                // Indices 7 and 8, like 0, match on ToolBevel alone;
                                // GetBevelAttributes never produces 7 or 8.
                                case 7:
                                    found = true;
                                    break;
                                case 8:
                                    found = true;
                                    break;
                            }
                            // The outputs are written only for the matching entry, inside the same
                            // pass that found it.
                            if (found)
                            {
                                toolTS = parameters.MillingToolList[i].ToolTS;
                                toolDia = parameters.MillingToolList[i].ToolDiameter.ToString();
                                toolCOD = parameters.MillingToolList[i].ToolCOD;
                            }
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Picks a disk tool name from the chamfer angle. Angle 20 searches MillingToolDiskList,
        /// angle 12 chooses between two fixed strings, and any other angle, or a null list, gives
        /// an empty string.
        /// </summary>
        public static string GetMillingToolDisk(
            FncParameter parameters, double thickness, double chamferDim, double chamferAngle)
        {
            bool found = false;
            bool b1 = false;
            bool b2 = false;
            bool b3 = false;
            string result = "";
            // stickOut is the material left below the chamfer: thickness 30 and chamferDim 10 give
            // 20.
            double stickOut = thickness - chamferDim;
            if (chamferAngle == 20)
            {
                if (parameters.MillingToolDiskList != null)
                {
                    for (int j = 0; j < parameters.MillingToolDiskList.Count && !found; j++)
                    {
                        // The disk's cutting edge, less the safety margin, must reach at least the
                        // stick-out.
                        b1 = parameters.MillingToolDiskList[j].CuttingEdge - parameters.ToolSafetyCuttingEdge >= stickOut;
                        // The bottom clearance plus the body margin, less the stick-out, must not
                        // go beyond RollerDistance.
                        b2 = parameters.MillingToolDiskList[j].BottomClearance + parameters.ToolSafetyBody - stickOut <= parameters.RollerDistance;
                        // This test reads only the chamfer and the parameters, not the disk, so it
                        // has the same result for every disk in the list.
                        b3 = chamferDim + parameters.ToolSafetyTopChamfer <= parameters.ToolTopLimit;
                        if (b1 && b2 && b3)
                        {
                            found = true;
                            // The first disk passing all three tests wins, and its Suffix is
                            // appended to the l.tk string.
                            result = l.tk(39038) + parameters.MillingToolDiskList[j].Suffix;
                        }
                    }
                }
            }
            else if (chamferAngle == 12)
            {
                // With angle 12, a stick-out of exactly 43 still takes the first string; only
                // larger values take the second.
                if (stickOut <= 43)
                    result = l.tk(39036);
                else
                    result = l.tk(39025);
            }
            return result;
        }

        /// <summary>
        /// Returns the probe code set up in the parameters for the hole's reference point; Unknown,
        /// or any value not listed, gives 0.
        /// </summary>
        public static int GetProbingReference(FncParameter parameter, PartHole hole)
        {
            int result = 0;
            switch (hole.RefPoints.Reference)
            {
                case PartHoleReference.Bottom:
                    result = parameter.ProbeCodeBottom;
                    break;
                case PartHoleReference.Center:
                    result = parameter.ProbeCodeCenter;
                    break;
                case PartHoleReference.Top:
                    result = parameter.ProbeCodeTop;
                    break;
                case PartHoleReference.Unknown:
                    result = 0;
                    break;
            }
            return result;
        }
        #endregion

        #region Lookup Tables
        /// <summary>
        /// Extension that maps a profile category to a string from l.tk, with several categories
        /// sharing one string. isoMode matters only for Unknown3.
        /// </summary>
        public static string GetFncProfile(this Profile_Category camProfile, bool isoMode = false)
        {
            string profile = string.Empty;

            switch (camProfile)
            {
                case Profile_Category.A:
                case Profile_Category.N:
                case Profile_Category.T:
                    profile = l.tk(39030);
                    break;
                case Profile_Category.D:
                case Profile_Category.L:
                    profile = l.tk(39028);
                    break;
                case Profile_Category.Round1:
                    profile = l.tk(39050);
                    break;
                case Profile_Category.U:
                case Profile_Category.Z:
                    profile = l.tk(39048);
                    break;
                case Profile_Category.M:
                    profile = l.tk(39054);
                    break;
                case Profile_Category.I:
                    profile = l.tk(39052);
                    break;
                case Profile_Category.P:
                    profile = l.tk(39042);
                    break;
                case Profile_Category.E:
                    profile = l.tk(39040);
                    break;
                case Profile_Category.Round2:
                case Profile_Category.Round3:
                case Profile_Category.R:
                    profile = l.tk(39046);
                    break;
                case Profile_Category.B:
                case Profile_Category.C:
                    profile = l.tk(39044);
                    break;
                case Profile_Category.F:
                case Profile_Category.G:
                    profile = l.tk(39066);
                    break;
                case Profile_Category.Y:
                    profile = l.tk(39064);
                    break;
                case Profile_Category.Unknown3:
                    if (isoMode)
                        profile = l.tk(39070);
                    else
                        profile = l.tk(39068);
                    break;
                // Categories not listed here return string.Empty.
                default:
                    break;
            }
            return profile;
        }

        /// <summary>
        /// Returns the CP member of the object that ToFnc builds for the profile.
        /// </summary>
        internal static string GetFncProfileCategory(Profile profile)
            => ToFnc(profile).CP;

        #endregion

        /// <summary>
        /// Mutable holder of two Point2D values, Deb and Fin, together with R, Ec and PosBas; it
        /// has no logic of its own.
        /// </summary>
        private class RadiusSegment
        {
            public Point2D Deb { get; set; }
            public Point2D Fin { get; set; }
            public double R { get; set; }
            public double Ec { get; set; }
            public bool PosBas { get; set; }
        }
    }
}
