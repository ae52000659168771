/*
 * Extension methods that turn a part's holes and markings into FNC blocks. Each one projects a 3D
 * reference point onto its plane, maps the plane to an FNC face through GetFncFace, converts the
 * 2D point into face coordinates through GetFncPoint, and fills in the tool code and sizes from
 * the FncParameter settings. The hole converter can return several HoleBlocks per hole, and for
 * flared or tapped holes it places a pre-drill block ahead of the main block. The marking
 * converter returns at most one MarkBlock. Both methods emit a block only when a key field is
 * non-empty (the tool code for holes, the text for markings), so an unmatched process or tooling
 * type yields no output. The parameters argument defaults to null but is read on nearly every path
 * that builds a block, so callers must supply it.
 */
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Utils;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Fnc.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
using PartMarking = ValvoNia.Cad.Cam3D.Toolings.PartMarking;

namespace Jalvavel.Fnc
{
    public static partial class FncConverter
    {
        /// <summary>
        /// Builds the blocks for one hole: for each reference point, one block, two for a flared or
        /// tapped hole, or none. It returns an empty list when the hole has no reference points, is
        /// marked Deleted, its part has no profile, or flagHole is Delete. Cutting and
        /// PartitionPlane geometries never produce blocks here.
        /// </summary>
        public static List<HoleBlock> ToFnc(this PartHole hole, FncUnit unit = FncUnit.Millimeter, bool rensaren = false, FncParameter parameters = null, FncTube flagHole = FncTube.Undefined)
        {
            if (hole == null) throw new ArgumentNullException(Properties.Resources.IDS_HOLE_ARGUMENT_NULL);

            List<HoleBlock> holeBlockList = new List<HoleBlock>();
            if (hole.RefPoints != null && hole.RefPoints.NbPoints > 0)
            {
                if (hole.Status != ToolingStatus.Deleted)
                {
                    PartHoleGeometry geometryFlag = hole.Geometry;
                    Part part = hole.GetPart();
                    Profile profile = part.GetProfile();
                    var profileOrigin = part.GetOrigin();
                    if (profile != null)
                    {
                        // Each reference point is converted on its own, so a hole with several
                        // points yields blocks for each of them; null points are skipped.
                        foreach (Point3D point3D in hole.RefPoints.PointList)
                        {
                            if (point3D != null)
                            {
                                if (hole.Geometry != PartHoleGeometry.Cutting && hole.Geometry != PartHoleGeometry.PartitionPlane)
                                {
                                    Point2D point2D = Cam3DHelper.GetPoint2D(point3D, hole.RefPoints.Plane);
                                    var profileKindof = profile.GetProfileCategory();
                                    GetFncProfile(profileKindof);
                                    // The FNC profile supplies CP, which is used below to choose
                                    // the face and the face thickness; it is rebuilt from the part
                                    // for every point.
                                    PrfEntity fncProfile = part.GetProfile().ToFnc();

                                    HoleBlock holeBlock = new HoleBlock();
                                    holeBlock.Face = GetFncFace(profileKindof, hole.RefPoints.Plane, rensaren);
                                    // Face DD is kept only for CP_01 profiles; every other profile
                                    // turns it into DC.
                                    if (holeBlock.Face == FncFace.DD)
                                    {
                                        if (fncProfile.CP != FncConstants.CP_01)
                                            holeBlock.Face = FncFace.DC;
                                    }
                                    // GetFncPoint turns the plane coordinates into face X/Y using
                                    // the profile, the face and the part length; the pre-drill
                                    // block and the main block share the result.
                                    Point2D fncPoint = GetFncPoint(point2D, fncProfile, holeBlock.Face, part.GetPartProfileItem().Length, rensaren);
                                    holeBlock.X = fncPoint.X;
                                    holeBlock.Y = fncPoint.Y;

                                    // With flagHole set to Delete, no block is built for this
                                    // point.
                                    if (flagHole != FncTube.Delete)
                                    {
                                        // The pre-drill block sits at the same spot and on the
                                        // same face. Only the flare and tapping branches add it to
                                        // the list, and they always add it before holeBlock, so
                                        // the pre-drill precedes the finishing operation.
                                        HoleBlock probingDrillingHole = new HoleBlock();
                                        probingDrillingHole.X = fncPoint.X;
                                        probingDrillingHole.Y = fncPoint.Y;
                                        probingDrillingHole.Face = holeBlock.Face;
                                        // TS starts empty and acts as the output switch. Any
                                        // branch below that leaves it empty, such as an unmatched
                                        // process, a Router cutout or an unlisted tooling type,
                                        // means this point produces no main hole block.
                                        holeBlock.TS = string.Empty;

                                        switch (geometryFlag)
                                        {
                                            case PartHoleGeometry.Circle:

                                                switch (hole.Process)
                                                {
                                                    case PartHoleProcess.Drilling:

                                                        #region Drilling
                                                        // Only the first option is examined. When it is
                                                        // Drilling or Tapping, the break after the inner
                                                        // switch leaves the process switch, so the plain
                                                        // drilling settings below are not applied.
                                                        if (hole.Options != null && hole.Options.Count > 0)
                                                        {
                                                            switch (hole.Options[0].Type)
                                                            {
                                                                case PartHoleOptionType.Drilling:

                                                                    // Flare: the pre-drill uses the nominal diameter
                                                                    // with depth 0. The main block is the flare, with DO
                                                                    // holding the pre-drilled diameter and with Depth
                                                                    // and Diametre taken from the option.
                                                                    probingDrillingHole.TS = parameters.DrillingCode;
                                                                    probingDrillingHole.Diametre = hole.Diameter;
                                                                    probingDrillingHole.Depth = 0;

                                                                    if (parameters.DrillingProbing)
                                                                        probingDrillingHole.M = GetProbingReference(parameters, hole);

                                                                    holeBlockList.Add(probingDrillingHole);

                                                                    holeBlock.DO = hole.Diameter;
                                                                    holeBlock.Depth = hole.Options[0].Depth;
                                                                    holeBlock.Diametre = hole.Options[0].Diameter;
                                                                    holeBlock.TS = parameters.FlareCode;

                                                                    if (parameters.DrillingProbing)
                                                                        holeBlock.M = GetProbingReference(parameters, hole);
                                                                    break;

                                                                case PartHoleOptionType.Tapping:

                                                                    // Tapping: when a tapping tool table is configured,
                                                                    // the pre-drill diameter and its extra depth are
                                                                    // looked up from it by the nominal diameter.
                                                                    probingDrillingHole.TS = parameters.DrillingCode;
                                                                    double diameterTap = 0.0;
                                                                    double depthTap = 0.0;
                                                                    if (parameters.TappingToolList != null && parameters.TappingToolList.Count > 0)
                                                                    {
                                                                        parameters.FindTappingPreholeDiameter(hole.Diameter, ref diameterTap, ref depthTap);
                                                                    }

                                                                    // If the lookup leaves the diameter at 0, the
                                                                    // pre-hole falls back to the nominal diameter minus
                                                                    // 2, e.g. a 10 mm tap gets an 8 mm pre-drill, and
                                                                    // depthTap stays 0.
                                                                    if (diameterTap == 0)
                                                                        diameterTap = hole.Diameter - 2;

                                                                    probingDrillingHole.Diametre = diameterTap;
                                                                    // The pre-drill goes depthTap beyond the thread
                                                                    // depth, e.g. thread depth 15 and depthTap 3 give
                                                                    // 18. An option depth of zero or less leaves Depth
                                                                    // at the block's default.
                                                                    if (hole.Options[0].Depth > 0)
                                                                        probingDrillingHole.Depth = hole.Options[0].Depth + depthTap;

                                                                    if (parameters.DrillingProbing)
                                                                        probingDrillingHole.M = GetProbingReference(parameters, hole);

                                                                    holeBlockList.Add(probingDrillingHole);

                                                                    // The tapping block carries the nominal diameter in
                                                                    // Diametre and the pre-drill diameter in DO.
                                                                    holeBlock.TS = parameters.TappingCode;
                                                                    holeBlock.DO = diameterTap;
                                                                    holeBlock.Diametre = hole.Diameter;
                                                                    if (hole.Options[0].Depth > 0)
                                                                        holeBlock.Depth = hole.Options[0].Depth;

                                                                    if (parameters.DrillingProbing)
                                                                        holeBlock.M = GetProbingReference(parameters, hole);
                                                                    break;
                                                            }
                                                            // This break also runs when the first option is
                                                            // neither Drilling nor Tapping. In that case TS
                                                            // stays empty and nothing is emitted for the point.
                                                            break;
                                                        }
                                                        #endregion

                                                        // Plain drilling, reached only when the hole has no
                                                        // options.
                                                        holeBlock.TS = parameters.DrillingCode;
                                                        holeBlock.Diametre = hole.Diameter;
                                                        holeBlock.Depth = hole.Depth;
                                                        if (parameters.DrillingProbing)
                                                            holeBlock.M = GetProbingReference(parameters, hole);
                                                        // TrouPassant comes only from the caller's flag and
                                                        // is not derived from the hole depth.
                                                        if (flagHole == FncTube.DrillTrough)
                                                            holeBlock.TrouPassant = true;
                                                        break;

                                                    case PartHoleProcess.Milling:
                                                        holeBlock.TS = parameters.MillingCode;
                                                        holeBlock.Diametre = hole.Diameter;
                                                        holeBlock.Depth = hole.Depth;
                                                        break;

                                                    // Punched holes carry no depth and no probing
                                                    // reference.
                                                    case PartHoleProcess.Punching:
                                                        holeBlock.TS = parameters.PunchingCode;
                                                        holeBlock.Diametre = hole.Diameter;
                                                        break;
                                                    default:
                                                        // The Rensaren drilling type decides between drilling
                                                        // with or without technology, punching, or a choice
                                                        // based on thickness. Diametre is then always the
                                                        // hole diameter.
                                                        if (rensaren)
                                                        {
                                                            // A DrillingTypeTooling value not listed here sets
                                                            // no TS, so that point emits no block.
                                                            switch (parameters.DrillingTypeTooling)
                                                            {
                                                                case TYPE_DRILLING.TYPE_DRILLING_MM:
                                                                    holeBlock.TS = parameters.DrillingCodeWithoutTechno;
                                                                    holeBlock.Diametre = hole.Diameter;
                                                                    if (flagHole == FncTube.DrillTrough)
                                                                        holeBlock.TrouPassant = true;
                                                                    break;

                                                                case TYPE_DRILLING.TYPE_DRILLING_STOP:
                                                                    holeBlock.TS = parameters.DrillingCode;
                                                                    holeBlock.Diametre = hole.Diameter;
                                                                    if (flagHole == FncTube.DrillTrough)
                                                                        holeBlock.TrouPassant = true;
                                                                    break;
                                                                case TYPE_DRILLING.TYPE_DRILLING_PUNCHED:
                                                                    holeBlock.Diametre = hole.Diameter;
                                                                    holeBlock.TS = parameters.PunchingCode;
                                                                    break;
                                                                case TYPE_DRILLING.TYPE_DRILLING_THICK:
                                                                    // Punch only when the diameter lies within
                                                                    // DiaMinPunching to DiaMaxPunching inclusive and the
                                                                    // face thickness is at most ThkMaxPunching. For
                                                                    // example, with limits of 10 to 26 mm and 12 mm, an
                                                                    // 18 mm hole in a 10 mm face is punched, while the
                                                                    // same hole in a 15 mm face is drilled.
                                                                    double holeThick = GetFncFaceThickness(holeBlock.Face, fncProfile);
                                                                    if (hole.Diameter >= parameters.DiaMinPunching && hole.Diameter <= parameters.DiaMaxPunching && holeThick <= parameters.ThkMaxPunching)
                                                                        holeBlock.TS = parameters.PunchingCode;
                                                                    else
                                                                        holeBlock.TS = parameters.DrillingCode;
                                                                    break;
                                                            }
                                                        }
                                                        else
                                                            holeBlock.TS = parameters.DrillingCode;

                                                        holeBlock.Diametre = hole.Diameter;
                                                        if (parameters.DrillingProbing)
                                                            holeBlock.M = GetProbingReference(parameters, hole);
                                                        break;
                                                }
                                                break;
                                            #region CutOut Section
                                            // Cutouts set only the tool code, never Diametre or
                                            // COD. A process other than Plasma, or a PointingType
                                            // other than Author or Plasma, leaves TS empty, so no
                                            // block is emitted.
                                            case PartHoleGeometry.Cutout:
                                                switch (hole.Process)
                                                {
                                                    case PartHoleProcess.Plasma:
                                                        switch (parameters.PointingType)
                                                        {
                                                            case PointingType.Author:
                                                                holeBlock.TS = parameters.PointingCode;
                                                                break;
                                                            case PointingType.Plasma:
                                                                holeBlock.TS = parameters.ScribingCode;
                                                                break;
                                                        }
                                                        break;
                                                    case PartHoleProcess.Router:
                                                        holeBlock.TS = string.Empty;
                                                        break;
                                                }
                                                break;
                                            #endregion
                                            #region Notch Section
                                            case PartHoleGeometry.Slotted:
                                                holeBlock.TS = parameters.SlotCode;
                                                holeBlock.Diametre = hole.Diameter;
                                                // Diametre is never written as 0; a zero diameter
                                                // becomes 1.
                                                if (holeBlock.Diametre == 0)
                                                    holeBlock.Diametre = 1;
                                                // COD is the diameter followed by Length plus the
                                                // diameter, e.g. diameter 18 and length 40 give
                                                // "18*58". At exactly 90 or 270 degrees the suffix "
                                                // I" is appended; other angles, including 180, get
                                                // no suffix.
                                                holeBlock.COD = $"{hole.Diameter}*{hole.Length + hole.Diameter}";
                                                if (hole.Angle == 90 || hole.Angle == 270)
                                                    holeBlock.COD += " I";

                                                break;
                                            #endregion
                                            #region CutOutRectangular Section
                                            case PartHoleGeometry.Rectangle:
                                                holeBlock.TS = parameters.RectangularCode;
                                                holeBlock.Diametre = hole.Diameter;
                                                if (holeBlock.Diametre == 0)
                                                    holeBlock.Diametre = 1;
                                                // COD is Length*Width, e.g. 100 and 50 give
                                                // "100*50".
                                                holeBlock.COD = $"{hole.Length}*{hole.Width}";
                                                break;
                                                #endregion
                                        }
                                        // Skip marks the block instead of dropping it, so a
                                        // skipped hole still appears in the list.
                                        if (flagHole == FncTube.Skipped)
                                            holeBlock.Skip = true;
                                        // Only an empty TS suppresses the block; a null code
                                        // passes this test.
                                        if (holeBlock.TS != string.Empty)
                                            holeBlockList.Add(holeBlock);
                                    }

                                }
                            }
                        }
                    }
                }
            }

            return holeBlockList;
        }

        /// <summary>
        /// Builds at most one marking block. The mark type and tool code come from the marking
        /// process, and for Scribing from the tooling type in parameters. The text size comes from
        /// the mark height, and the position is the projected point shifted by a rotated half text
        /// box. The list is empty when the resulting text is empty.
        /// </summary>
        public static List<MarkBlock> ToFnc(this PartMarking mark, FncUnit unit = FncUnit.Millimeter, bool rensaren = false, FncParameter parameters = null)
        {
            if (mark == null) throw new ArgumentNullException(Properties.Resources.IDS_MARK_ARGUMENT_NULL);

            List<MarkBlock> markBlockList = new List<MarkBlock>();

            Point2D point2D = Cam3DHelper.GetPoint2D(mark.Point, mark.Plane);
            Part part = mark.GetPart();
            // The CP of the FNC profile decides whether disk marking applies and whether the
            // offset is mirrored.
            var fncProfile = part.GetProfile().ToFnc();
            FncMark typeMarquage;
            string codeOutilMarquage = String.Empty;

            switch (mark.Process)
            {
                #region Distinction type outil
                case PartMarkingProcess.Scribing:
                    // For the Scribing process, the configured tooling type decides the actual
                    // mark type and tool code.
                    switch (parameters.MarkingTypeTooling)
                    {
                        case WSTypeMarquage.TYPE_STANDARD:
                            if (parameters.IsMarkingDisk)
                            {
                                if (fncProfile.CP != FncConstants.CP_00)
                                {
                                    // A disk marker is used only on the Y plane of a CP_DC
                                    // profile, or on the Z plane of other profiles, and never
                                    // on CP_00. In those cases the mark stays Standard with no
                                    // tool code, and this break leaves the switch before the
                                    // scribing check.
                                    if ((mark.Plane == PartPlane.Y && fncProfile.CP == FncConstants.CP_DC) || (mark.Plane == PartPlane.Z && fncProfile.CP != FncConstants.CP_DC))
                                    {
                                        typeMarquage = FncMark.Standard;
                                        break;
                                    }
                                }
                            }

                            // Reached for TYPE_STANDARD unless the disk-marking case above has
                            // already left the switch.
                            if (parameters.IsScribing)
                            {
                                typeMarquage = FncMark.Scribing;
                                codeOutilMarquage = parameters.ScribingCode;
                            }
                            else
                            {
                                typeMarquage = FncMark.Standard;
                            }

                            break;
                        case WSTypeMarquage.TYPE_SCRIBING_PLASMA:
                            // TYPE_SCRIBING_PLASMA yields a Standard mark with no tool code.
                            typeMarquage = FncMark.Standard;
                            break;
                        case WSTypeMarquage.TYPE_SCRIBING:
                            typeMarquage = FncMark.Scribing;
                            codeOutilMarquage = parameters.ScribingCode;
                            break;
                        case WSTypeMarquage.TYPE_PLASMA:
                            typeMarquage = FncMark.Plasma;
                            codeOutilMarquage = parameters.PlasmaScrCode;
                            break;
                        case WSTypeMarquage.TYPE_INKJET:
                            typeMarquage = FncMark.Inkjet;
                            codeOutilMarquage = parameters.InkjetCode;
                            break;
                        case WSTypeMarquage.TYPE_PNEUMATIC:
                            typeMarquage = FncMark.Pneumatic;
                            codeOutilMarquage = parameters.PneumaticCode;
                            break;
                        default:
                            typeMarquage = FncMark.Standard;
                            break;
                    }
                    break;
                case PartMarkingProcess.Normal:
                    typeMarquage = FncMark.Standard;
                    break;
                case PartMarkingProcess.LeadCut:
                    typeMarquage = FncMark.Plasma;
                    codeOutilMarquage = parameters.PlasmaScrCode;
                    break;
                case PartMarkingProcess.Author:
                    typeMarquage = FncMark.Scribing;
                    codeOutilMarquage = parameters.ScribingCode;
                    break;
                case PartMarkingProcess.Inkjet:
                    typeMarquage = FncMark.Inkjet;
                    codeOutilMarquage = parameters.InkjetCode;
                    break;
                case PartMarkingProcess.DotMarking:
                    typeMarquage = FncMark.Pneumatic;
                    codeOutilMarquage = parameters.PneumaticCode;
                    break;
                default:
                    typeMarquage = FncMark.Standard;
                    break;
                    #endregion
            }

            #region Calcul de la hauteur et la longueur
            // By default the text box is square, with both sizes equal to the mark height.
            // InSideOut and OutSideIn marks take their width and height from the parameters
            // instead.
            double markingHeight = mark.Height;
            double fnt = mark.Height;
            if (mark.Type == PartMarkingType.InSideOut || mark.Type == PartMarkingType.OutSideIn)
            {
                markingHeight = parameters.MarkingWidth;
                fnt = parameters.MarkingHeight;
            }
            double letterCode = 0;
            // Plasma and scribing map height/10 to a font code by thresholds. Below 0.9 gives 5;
            // 0.9 up to 1.9 gives 1, up to 2.9 gives 2, up to 3.9 gives 3, and 3.9 or more gives
            // 4. For example, height 25 gives 2.5 and code 2.
            if (typeMarquage == FncMark.Plasma || typeMarquage == FncMark.Scribing)
            {
                letterCode = mark.Height / 10;
                if (letterCode < 0.9)
                    letterCode = 5;
                else
                {
                    if (letterCode >= 3.9)
                        letterCode = 4;
                    else
                    {
                        if (letterCode >= 2.9)
                            letterCode = 3;
                        else
                        {
                            if (letterCode >= 1.9)
                                letterCode = 2;
                            else
                            {
                                if (letterCode >= 0.9)
                                    letterCode = 1;
                            }
                        }
                    }
                }

                // The code then fixes the box size, replacing any InSideOut or OutSideIn sizes.
                // Codes 1 to 3 give 10 to 30, code 4 gives 50 and code 5 gives 5. For example,
                // height 45 gives code 4 and size 50, and height 8 gives code 5 and size 5.
                if (letterCode >= 1 && letterCode <= 3)
                    markingHeight = letterCode * 10;
                else
                {
                    if (letterCode == 4)
                        markingHeight = 50;
                    else if (letterCode == 5)
                        markingHeight = 5;
                    else if (letterCode == 6)
                        markingHeight = 16;
                }

                fnt = markingHeight;
            }
            else if (typeMarquage == FncMark.Inkjet)
            {
                // Inkjet takes height/10 minus 1, clamped to 1 through 5 without rounding, and
                // sets the size to (code+1)*10. Height 35 gives 2.5 and size 35, height 5 gives 1
                // and size 20, and height 80 gives 5 and size 60.
                letterCode = mark.Height / 10;
                letterCode -= 1;
                if (letterCode < 1)
                    letterCode = 1;
                else
                {
                    if (letterCode > 5)
                        letterCode = 5;
                }

                markingHeight = (letterCode + 1) * 10;
                fnt = markingHeight;
            }
            #endregion

            #region Calcul de l'offset par rapport au centre du point
            // The angle is truncated to whole degrees only for the offset; Ang below keeps the
            // exact mark angle.
            int angleMarkingGeometry = (int)mark.Angle;
            int coefAngleX = 1;
            // && binds tighter than ||, so this reads as (X plane and not CP_DC) or (Y plane and
            // CP_DC). On those faces the offset is mirrored by negating both the angle and the fnt
            // term.
            if (mark.Plane == PartPlane.X && fncProfile.CP != FncConstants.CP_DC || mark.Plane == PartPlane.Y && fncProfile.CP == FncConstants.CP_DC)
            {
                angleMarkingGeometry = -angleMarkingGeometry;
                coefAngleX = -coefAngleX;
            }
            // The offset is the half-box vector (markingHeight/2, coefAngleX*fnt/2) rotated by the
            // angle. For a 20 by 20 box at angle 0 it is (10, 10), or (10, -10) when mirrored; at
            // 90 degrees unmirrored it is (-10, 10).
            double offetX = (markingHeight / 2 * Math.Cos(angleMarkingGeometry * Math.PI / 180)) - (coefAngleX * (fnt / 2) * Math.Sin(angleMarkingGeometry * Math.PI / 180));
            double offetY = (markingHeight / 2 * Math.Sin(angleMarkingGeometry * Math.PI / 180)) + (coefAngleX * (fnt / 2) * Math.Cos(angleMarkingGeometry * Math.PI / 180));
            #endregion

            MarkBlock markBlock = new MarkBlock();
            // The face comes straight from GetFncFace here, without the DD-to-DC substitution
            // applied to holes.
            markBlock.Face = GetFncFace(part.GetProfile().GetProfileCategory(), mark.Plane, rensaren);
            Point2D fncPoint = GetFncPoint(point2D, fncProfile, markBlock.Face, part.GetPartProfileItem().Length, rensaren);
            markBlock.X = fncPoint.X + offetX;
            markBlock.Y = fncPoint.Y + offetY;
            markBlock.TS = codeOutilMarquage;
            // Fnt truncates letterCode, so an inkjet code of 2.5 is written as 2. Standard and
            // Pneumatic marks never set letterCode, so they write 0.
            markBlock.Fnt = (int)letterCode;

            markBlock.Mod = typeMarquage;
            markBlock.N = mark.Text;

            // When MarkingDiskString is set, Standard marks keep only the characters it lists;
            // with only digits allowed, "A12-B" becomes "12". Null text becomes empty.
            if (markBlock.Mod == FncMark.Standard)
            {
                string text = mark.Text ?? string.Empty;
                if (!string.IsNullOrEmpty(parameters.MarkingDiskString))
                {
                    var allowedChars = new HashSet<char>(parameters.MarkingDiskString);

                    text = new string(text.Where(c => allowedChars.Contains(c)).ToArray());
                }

                markBlock.N = text;
            }

            markBlock.Ang = mark.Angle;
            markBlock.Dn = 1;
            // Dn is always 1, and the depth always comes from parameters, so parameters is read on
            // every path through this method.
            markBlock.Ec = parameters.MarkingDepth;

            // A mark whose text is null or empty, including text emptied by the filter above,
            // yields an empty list.
            if (!string.IsNullOrEmpty(markBlock.N))
                markBlockList.Add(markBlock);

            return markBlockList;
        }
    }
}
