/*
 * Converts CAM hole records into PartHole toolings placed on a part's profile. ConvertHoleBlock
 * maps the hole's level to a part plane and its reference to a hole reference, and works out a
 * placement radius. It then gets the 3D point from Cam3DHelper.GetCam3DPoint, fills geometry,
 * process, dimensions and options according to the hole type, and finally copies hole type, status
 * and tool code. It returns null when the part has no profile item or profile, or when no point
 * can be found. AddHoles runs each record of a list through ConvertHoleBlock and adds every
 * non-null result to the part through AddTooling.
 */
using ValvoNia.Base.Tools;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam;

using System;
using System.Collections.Generic;

using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.Cam3DItemData;

using ValvoNia.Cad.Cam3D.BaseData;

using ValvoNia.Cad.Cam3D;

using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Builds one PartHole from a CamHole, or returns null. The usePartOffset flag matters only
        /// for plate profiles, where it makes the hole coordinates relative to the part offset.
        /// Both arguments must be non-null; the CamHole fields are read as they stand, and no value
        /// is range-checked.
        /// </summary>
        public static PartHole ConvertHoleBlock(Part part, CamHole hole, bool usePartOffset = false)
        {
            if (part is null)
                throw new ArgumentNullException(nameof(part));
            if (hole is null)
                throw new ArgumentNullException(nameof(hole));

            // res stays null unless both a profile item and its profile exist, so a part without a
            // profile gives null, not an exception.
            PartHole res = null;
            ProfileItem profil = part.GetProfileItem();
            if (profil is object)
            {
                Profile profile = profil.GetProfile();
                if (profile is object)
                {
                    // The offset is read once and used only in the plate translation further down.
                    Cam3DItemOffset offset = part.GetOffset();

                    res = new PartHole();
                    // FrontWeb is the fallback: any level not listed in the switch below keeps the
                    // front web plane.
                    PartPlane plane = PartPlane.FrontWeb;
                    switch (hole.niv)
                    {

                        case Niveau.AME:
                        case Niveau.AME_ARRIERE:
                            plane = PartPlane.FrontWeb;
                            // AME and AME_ARRIERE share one case, and only the back variant
                            // overrides the front web set just above.
                            if (hole.niv == Niveau.AME_ARRIERE)
                                plane = PartPlane.BackWeb;
                            break;
                        case Niveau.AILE_SUP:
                        case Niveau.AILE_INF:

                            plane = PartPlane.TopFlange;
                            // Top and bottom flange share a case in the same way, with AILE_INF
                            // switching to the bottom flange.
                            if (hole.niv == Niveau.AILE_INF)
                                plane = PartPlane.BottomFlange;
                            break;
                    }

                    // A reference value not listed in the switch keeps Undefined.
                    PartHoleReference hplane = PartHoleReference.Undefined;
                    switch (hole.Ref)
                    {
                        case PercageRef.Null:
                            hplane = PartHoleReference.Undefined;
                            break;
                        case PercageRef.Bas:
                            hplane = PartHoleReference.Bottom;
                            break;
                        case PercageRef.Haut:
                            hplane = PartHoleReference.Top;
                            break;
                        case PercageRef.Milieu:
                            hplane = PartHoleReference.Middle;
                            break;
                    }
                    // Plates always get an Undefined reference, whatever reference the CAM hole
                    // carried, so the switch result is discarded for them.
                    if (profile.Type == SectionType.Plate)
                    {
                        hplane = PartHoleReference.Undefined;
                    }

                    // The radius is only used to place the point through GetCam3DPoint. For
                    // circular holes it is half the rounded Dia, so a Dia of 22 gives 11.
                    // Rectangular and slotted holes use half of V0 instead, so V0 = 80 gives 40.
                    double radius = Math.Round(hole.Dia, 4) / 2;
                    if (hole.Type == CamHoleType.P_RECT || hole.Type == CamHoleType.P_OBLONG)
                        radius = Math.Round(hole.V0, 2) / 2;


                    // Coordinates go through Math.Round with two digits before any transform, so
                    // the point handed to GetCam3DPoint is built from the rounded values.
                    Point3D rp = new Point3D(Math.Round(hole.X, 2), Math.Round(hole.Y, 2), Math.Round(hole.Z, 2));
                    // All four conditions must hold: a plate profile, a non-null offset, an offset
                    // different from the origin, and the caller's flag. The point is then
                    // translated by the negated offset. For example, an offset of (10, 0, 5) moves
                    // (100, 50, 5) to (90, 50, 0).
                    if (profile.Type == SectionType.Plate && offset != null && offset.Offset != null &&
                        (Point3D)offset.Offset != Point3D.Origin &&
                        usePartOffset)
                    {
                        rp.TransformBy(new Translation3D(new Vector3D(-1 * offset.Offset)).Matrix);
                    }

                    // A null point means the hole cannot be placed on this profile, and no hole
                    // is returned.
                    Point3D pt = Cam3DHelper.GetCam3DPoint(rp, profile, true, plane, radius);
                    if (pt is null)
                        res = null;
                    // res is non-null here because it was created before the point lookup, so its
                    // members can be filled directly.
                    if (pt is object)
                    {
                        // The reference points tie the hole to the chosen plane, the reference and
                        // the found point. DeltaZ is copied without rounding, unlike the other
                        // values.
                        res.RefPoints = new PartHoleRefPoints(res, plane, hplane, pt);
                        res.RefPoints.DeltaZ = hole.DeltaZ;
                        // Each case sets Geometry and Process and only the dimensions that type
                        // uses. A hole type with no case here leaves the PartHole with whatever
                        // defaults its constructor gives.
                        switch (hole.Type)
                        {
                            case CamHoleType.P_NORMAL:
                                res.Geometry = PartHoleGeometry.Circle;
                                // Process values not listed for this type leave Process at its
                                // default.
                                switch (hole.Process)
                                {
                                    case HoleProcess.Undefined:
                                        res.Process = PartHoleProcess.Undefined;
                                        break;
                                    case HoleProcess.Milling:
                                        res.Process = PartHoleProcess.Milling;
                                        break;
                                    case HoleProcess.Cutting:
                                        res.Process = PartHoleProcess.Cutting;
                                        break;
                                }

                                res.Diameter = Math.Round(hole.Dia, 4);
                                // A TrueHole of 1 means high definition, which then overrides the
                                // mapped process with Cutting just below.
                                res.Quality = hole.TrueHole == 1 ? PartHoleQuality.HighDefinition : PartHoleQuality.Normal;
                                res.SlopedAngle = Math.Round(hole.SlopedAngle, 2);
                                res.SlopedAngleStart = Math.Round(hole.SlopedAngleStart, 2);
                                if (res.Quality ==  PartHoleQuality.HighDefinition)
                                    res.Process = PartHoleProcess.Cutting;
                                break;
                            case CamHoleType.P_PERCAGE:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Drilling;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                // Depth is assigned only when the rounded V0 is positive;
                                // otherwise the default depth stays.
                                if (Math.Round(hole.V0, 2) > 0.0)
                                    res.Depth = Math.Round(hole.V0, 2);
                                res.SlopedAngle = Math.Round(hole.SlopedAngle, 2);
                                res.SlopedAngleStart = Math.Round(hole.SlopedAngleStart, 2);
                                break;
                            case CamHoleType.P_POINCON:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Punching;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                break;
                            case CamHoleType.P_RECT:
                                res.Geometry = PartHoleGeometry.Rectangle;
                                switch (hole.Process)
                                {
                                    case HoleProcess.Undefined:
                                        res.Process = PartHoleProcess.Undefined;
                                        break;
                                    case HoleProcess.Milling:
                                        res.Process = PartHoleProcess.Milling;
                                        break;
                                    case HoleProcess.Notch:
                                        res.Process = PartHoleProcess.Notch;
                                        break;
                                    case HoleProcess.EdgeDrill:
                                        res.Process = PartHoleProcess.EndDrilling;
                                        break;
                                    case HoleProcess.Cutting:
                                        res.Process = PartHoleProcess.Cutting;
                                        break;
                                }

                                // Diameter is twice V3, and both Length and Width have that
                                // diameter taken off the overall V0 and V1. For example, V0 = 100,
                                // V1 = 40 and V3 = 5 give Diameter 10, Length 90 and Width 30.
                                res.Diameter = Math.Round(hole.V3, 2) * 2;
                                res.Length = Math.Round(hole.V0, 2) - res.Diameter;
                                res.Width = Math.Round(hole.V1, 2) - res.Diameter;
                                res.Angle = Math.Round(hole.V2, 2);
                                res.Depth = Math.Round(hole.V4, 2);
                                res.Quality = hole.TrueHole == 1 ? PartHoleQuality.HighDefinition : PartHoleQuality.Normal;
                                // The order matters: high definition first forces Cutting, then a
                                // positive depth replaces it with Milling. So a high-definition
                                // rectangle with a depth ends up milled.
                                if (res.Quality == PartHoleQuality.HighDefinition)
                                    res.Process = PartHoleProcess.Cutting;

                                if (res.Depth > 0.0)
                                    res.Process = PartHoleProcess.Milling;
                                break;
                            case CamHoleType.P_OBLONG:
                                res.Geometry = PartHoleGeometry.Slotted;
                                switch (hole.Process)
                                {
                                    case HoleProcess.Undefined:
                                        res.Process = PartHoleProcess.Undefined;
                                        break;
                                    case HoleProcess.Milling:
                                        res.Process = PartHoleProcess.Milling;
                                        break;
                                    case HoleProcess.Notch:
                                        res.Process = PartHoleProcess.Notch;
                                        break;
                                    case HoleProcess.EdgeDrill:
                                        res.Process = PartHoleProcess.EndDrilling;
                                        break;
                                    case HoleProcess.Cutting:
                                        res.Process = PartHoleProcess.Cutting;
                                        break;
                                }

                                // For slots only the length loses the diameter. For example, Dia
                                // 20 and V0 80 give Length 60. Width is not set, and the angle
                                // comes from V1 rather than V2.
                                res.Diameter = Math.Round(hole.Dia, 4);
                                res.Length = Math.Round(hole.V0, 2) - res.Diameter;
                                res.Angle = Math.Round(hole.V1, 2);
                                res.Depth = Math.Round(hole.V4, 2);
                                res.Quality = hole.TrueHole == 1 ? PartHoleQuality.HighDefinition : PartHoleQuality.Normal;
                                // Same override order as for rectangles: Cutting for high
                                // definition, then Milling whenever Depth is positive.
                                if (res.Quality == PartHoleQuality.HighDefinition)
                                    res.Process = PartHoleProcess.Cutting;
                                if (res.Depth > 0.0)
                                    res.Process = PartHoleProcess.Milling;

                                break;
                            // Unlike rectangles, trapezoid values are copied as they are, with no
                            // diameter subtracted from length or width.
                            case CamHoleType.P_TRAPEZE:
                                res.Geometry = PartHoleGeometry.Trapezoid;
                                res.Process = PartHoleProcess.Undefined;
                                res.Length = Math.Round(hole.V0, 2);
                                res.Width = Math.Round(hole.V1, 2);
                                res.Angle = Math.Round(hole.V2, 2);
                                res.Diameter = Math.Round(hole.V3, 2);
                                break;
                            // Rectangular and slotted banana holes read the same fields (Dia, V0,
                            // V1, V2) and differ only in Geometry.
                            case CamHoleType.P_BANANE_R:
                                res.Geometry = PartHoleGeometry.RectangularBanana;
                                res.Process = PartHoleProcess.Undefined;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                res.Length = Math.Round(hole.V0, 2);
                                res.Angle = Math.Round(hole.V1, 2);
                                res.Width = Math.Round(hole.V2, 2);
                                break;
                            case CamHoleType.P_BANANE_O:
                                res.Geometry = PartHoleGeometry.SlottedBanana;
                                res.Process = PartHoleProcess.Undefined;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                res.Length = Math.Round(hole.V0, 2);
                                res.Angle = Math.Round(hole.V1, 2);
                                res.Width = Math.Round(hole.V2, 2);
                                break;
                            case CamHoleType.P_FILETAGE:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Drilling;
                                // The hole depth is set only for a positive V1, while the tapping
                                // option below takes V1 even when it is zero.
                                if (Math.Round(hole.V1, 2) > 0.0)
                                    res.Depth = Math.Round(hole.V1, 2);
                                if (Math.Round(hole.Dia, 4) > 2)
                                {
                                    res.Diameter = Math.Round(hole.Dia, 4);
                                }
                                else
                                {
                                    res.Diameter = Math.Round(hole.Dia, 4);
                                }

                                // The tapping option carries its own diameter and depth. Step is
                                // set only when the rounded V0 is positive.
                                PartHoleOption t = new PartHoleOption(PartHoleOptionType.Tapping);
                                if (Math.Round(hole.V0, 2) > 0.0)
                                    t.Step = Math.Round(hole.V0, 2);
                                t.Depth = Math.Round(hole.V1, 2);
                                t.Diameter = Math.Round(hole.Dia, 4);
                                res.Options.Add(t);
                                break;
                            case CamHoleType.P_EVASE:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Drilling;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                // V0 and V2 are the front and back countersink diameters, and a
                                // zero value means no countersink on that side.
                                var hasFront = Math.Round(hole.V0, 2) > 0.0;
                                var hasBack = Math.Round(hole.V2, 2) > 0.0;
                                // A front countersink is added when V0 is positive or when neither
                                // side is, so there is always at least one option. V0 = V2 = 0
                                // gives one front option of diameter 0, V0 = 0 with V2 = 30 gives
                                // only a back option, and both positive gives two.
                                if (hasFront || !hasBack && !hasFront)
                                {
                                    PartHoleOption frontOption = new PartHoleOption(PartHoleOptionType.Countersink);
                                    frontOption.Depth = Math.Round(hole.V1, 2);
                                    frontOption.Diameter = Math.Round(hole.V0, 2);
                                    frontOption.Side = PartHoleOptionSide.Front;
                                    res.Options.Add(frontOption);
                                }

                                if (hasBack)
                                {
                                    // Both sides share the same depth V1; only the diameter
                                    // differs.
                                    PartHoleOption backOption = new PartHoleOption(PartHoleOptionType.Countersink);
                                    backOption.Depth = Math.Round(hole.V1, 2);
                                    backOption.Diameter = Math.Round(hole.V2, 2);
                                    backOption.Side = PartHoleOptionSide.Back;
                                    res.Options.Add(backOption);
                                }
                                break;
                            case CamHoleType.P_LAMAGE:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Drilling;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                // One front counterbore option is always added, with diameter V0,
                                // depth V1 and cone depth V2, whatever their values.
                                PartHoleOption option = new PartHoleOption(PartHoleOptionType.Counterbore);
                                option.Diameter = Math.Round(hole.V0, 2);
                                option.Depth = Math.Round(hole.V1, 2);
                                option.ConeDepth = Math.Round(hole.V2, 2);
                                option.Side = PartHoleOptionSide.Front;
                                res.Options.Add(option);
                                break;
                            case CamHoleType.P_MORTAISE:
                                res.Geometry = PartHoleGeometry.Mortise;
                                res.Process = PartHoleProcess.Undefined;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                res.Length = Math.Round(hole.V0, 2);
                                res.Width = Math.Round(hole.V1, 2);
                                res.Angle = Math.Round(hole.V2, 2);
                                res.Depth = Math.Round(hole.V3, 2);
                                break;
                            case CamHoleType.P_FRAISAGE:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Milling;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                if (Math.Round(hole.V0, 2) > 0.0)
                                    res.Depth = Math.Round(hole.V0, 2);
                                break;
                            case CamHoleType.P_EBAVURE:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Undefined;
                                // The hole itself gets diameter 0; the CAM diameter goes to a
                                // back-side deburring option with a fixed depth of 1.0.
                                res.Diameter = 0.0;
                                PartHoleOption db = new PartHoleOption(PartHoleOptionType.Deburring);
                                db.Depth = 1.0;
                                db.Side = PartHoleOptionSide.Back;
                                db.Diameter = Math.Round(hole.Dia, 4);
                                res.Options.Add(db);
                                break;
                            case CamHoleType.P_POINTAGE:
                                // Pointing marks only a point, so no dimensions are set.
                                res.Geometry = PartHoleGeometry.Point;
                                res.Process = PartHoleProcess.Pointing;
                                break;
                            case CamHoleType.P_SPECIAL:
                                res.Geometry = PartHoleGeometry.Circle;
                                res.Process = PartHoleProcess.Special;
                                res.Diameter = Math.Round(hole.Dia, 4);
                                // The four parameter slots are written by index, so Parameters
                                // must already hold at least four entries or this throws.
                                res.Parameters[0] = Math.Round(hole.V0, 2);
                                res.Parameters[1] = Math.Round(hole.V1, 2);
                                res.Parameters[2] = Math.Round(hole.V2, 2);
                                res.Parameters[3] = Math.Round(hole.V3, 2);
                                break;
                            case CamHoleType.P_NOTCH:
                                res.Geometry = PartHoleGeometry.Point;
                                res.Process = PartHoleProcess.Notch;
                                // The cast drops the fraction toward zero, so a V0 of 7.9 gives
                                // tool number 7.
                                res.ToolNumber = (int)hole.V0;
                                break;
                            case CamHoleType.P_TRIANGLE:
                                res.Geometry = PartHoleGeometry.Triangle;
                                res.Process = PartHoleProcess.Undefined;
                                // Triangles fill only the first three parameter slots and set no
                                // diameter.
                                res.Parameters[0] = Math.Round(hole.V0, 2);
                                res.Parameters[1] = Math.Round(hole.V1, 2);
                                res.Parameters[2] = Math.Round(hole.V2, 2);
                                break;
                        }

                        // Hole types not listed leave Type at its default.
                        switch (hole.HoleType)
                        {
                            case HoleType.Undefined:
                                res.Type = PartHoleType.Undefined;
                                break;
                            case HoleType.Manual:
                                res.Type = PartHoleType.Manual;
                                break;
                            case HoleType.Macro:
                                res.Type = PartHoleType.Macro;
                                break;
                            case HoleType.ScribingToPointing:
                                res.Type = PartHoleType.ScribingToPointing;
                                break;
                            case HoleType.Probing:
                                res.Type = PartHoleType.Probing;
                                break;
                            case HoleType.LeadIn:
                                res.Type = PartHoleType.LeadIn;
                                break;
                        }

                        // Only status values 0 and 1 are mapped; any other value leaves Status at
                        // its default.
                        int k = System.Convert.ToInt32(hole.Status);
                        if (k == 0)
                        {
                            res.Status = ToolingStatus.Normal;
                        }
                        else if (k == 1)
                        {
                            res.Status = ToolingStatus.DoNotMachine;
                        }

                        // A null Cod makes this line throw, after all other fields have been
                        // filled.
                        res.ToolCode = (string)hole.Cod.Clone();
                    }
                }
            }
            // res is null when the profile item, the profile or the placed point was missing.
            return res;
        }

        /// <summary>
        /// Converts each CAM hole with the default usePartOffset of false, so plate holes are never
        /// shifted by the part offset here. Holes that cannot be placed are skipped without notice,
        /// and the rest are added in list order.
        /// </summary>
        static void AddHoles(Part part, List<CamHole> camholes)
        {
            if (part is null)
                throw new ArgumentNullException(nameof(part));
            if (camholes is null)
                throw new ArgumentNullException(nameof(camholes));

            // A null entry in the list makes ConvertHoleBlock throw, which stops the loop with the
            // earlier holes already added to the part.
            foreach (CamHole cam in camholes)
            {
                var hole = ConvertHoleBlock(part, cam);
                if (hole is object)
                    part.AddTooling(hole);
            }
        }
    }
}
