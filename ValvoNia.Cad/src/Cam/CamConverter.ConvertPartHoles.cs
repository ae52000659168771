/*
 * Converts a part's hole and fold toolings into CAM blocks. ConvertPartHoles walks the part's
 * holes and calls ToCam on each. It appends every resulting CamHole both to the cam.Hole
 * collection and to a list it returns. ConvertPartFolds does the same for folds, using cam.Fold.
 * ToCam turns one hole into one CamHole per non-null point of its two-dimensional reference grid,
 * places each point through the part profile, and fills the block's type and values from the
 * hole's geometry, process and first option type. Unsupported enum values and option combinations
 * throw InvalidOperationException, so a conversion can stop partway after some blocks were already
 * added to cam.
 */
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Returns null, not an empty list, when the part, its toolings or its hole collection is
        /// null, and also when that collection is empty; otherwise it returns the blocks from every
        /// hole, which may be none. cam.Hole is filled hole by hole, so an exception from ToCam for
        /// a later hole leaves the blocks of earlier holes already in cam while the returned list
        /// is lost.
        /// </summary>
        internal static List<Blocs.CamHole> ConvertPartHoles(this Cam3D.ProjectStructure.Part part, ref CCam cam)
        {
            if ((part != null) && (part.GetToolings() != null) && (part.GetToolings().Holes != null))
            {
                // The list is created before the count check, but an empty collection still leaves
                // this branch and reaches the final return null.
                var holeList = new List<Blocs.CamHole>();

                if (part.GetToolings().Holes.Count > 0)
                {
                    foreach (var hole in part.GetToolings().Holes)
                    {
                        // The CAM shape's reference is passed on only so that holes using the
                        // Alternate reference can take the default for it.
                        var camHoles = hole.ToCam(cam.Shape.Reference);

                        // ToCam returns null for a hole with no reference points or no profile,
                        // and an empty list when every point is skipped; in both cases nothing is
                        // added here.
                        if ((camHoles != null) && (camHoles.Count > 0))
                        {
                            foreach (var camHole in camHoles)
                            {
                                cam.Hole.Add(camHole);
                                holeList.Add(camHole);
                            }
                        }
                    }

                    return holeList;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds one CamHole for each non-null entry of the hole's reference-point grid. For
        /// example, a 2 by 3 grid with one null entry yields five blocks that share type, size and
        /// option values and differ only in the placed point. Returns null when the hole, its
        /// reference points or the part profile is missing, or when NbPoints is zero or less.
        /// Spring and Cone geometries are skipped point by point, so they give an empty list rather
        /// than null.
        /// </summary>
        public static List<Blocs.CamHole> ToCam(this Cam3D.Toolings.PartHole hole, Origine camOrigine)
        {
            if ((hole != null) && (hole.RefPoints != null) && (hole.RefPoints.NbPoints > 0))
            {
                // The owning part supplies the profile used both for placing points and for
                // measuring thickness, and the offset handed to placement.
                var part = hole.GetPart();
                var profile = part.GetProfile();
                var position = part.GetOffset();

                if (profile != null)
                {
                    var camHoles = new List<Blocs.CamHole>();

                    // GetUpperBound returns the last valid index, hence the <= comparison; the
                    // grid is walked row by row over both dimensions.
                    for (var i = 0; i <= hole.RefPoints.PointList.GetUpperBound(0); i++)
                    {
                        for (var j = 0; j <= hole.RefPoints.PointList.GetUpperBound(1); j++)
                        {
                            var refPoint = hole.RefPoints.PointList[i, j];

                            if ((refPoint != null) && (hole.Geometry != Cam3D.PartHoleGeometry.Spring) && (hole.Geometry != Cam3D.PartHoleGeometry.Cone))
                            {
                                var camHole = new Blocs.CamHole();

                                // The plane level is set first because point placement and, for
                                // Alternate references, the default reference both take it as
                                // input.
                                camHole.niv = GetPlane(hole.RefPoints.Plane);
                                var point = ApplyPartProtile(refPoint, profile, true, camHole.niv, position);

                                camHole.X = point.X;

                                // Alternate is resolved from the plane level and the CAM origin.
                                // Every other reference goes through GetHoleReference, which
                                // throws for anything but Bottom, Middle or Top.
                                if (hole.RefPoints.Reference == Cam3D.PartHoleReference.Alternate)
                                {
                                    camHole.Ref = CCam.GetDefaultHoleReference(camHole.niv, camOrigine);
                                }
                                else
                                {
                                    camHole.Ref = GetHoleReference(hole.RefPoints.Reference);
                                }

                                camHole.Y = point.Y;
                                camHole.Z = point.Z;

                                // The 0.0001 margin lets a hole whose depth equals the measured
                                // thickness, give or take rounding, still count as through.
                                // Example: thickness 10 becomes 9.9999, so a depth of 9.99995 is
                                // sent as 0.
                                var thickness = profile.GetThickness(point, 0, hole.RefPoints.Plane, false) - 0.0001;

                                camHole.Cod = hole.ToolCode;

                                camHole.DeltaZ = hole.RefPoints.DeltaZ;

                                // Hole type maps one to one onto the CAM enum. A value without a
                                // case throws, which aborts the whole call together with the
                                // blocks built so far for earlier points.
                                switch (hole.Type)
                                {
                                    case Cam3D.PartHoleType.Undefined:
                                        camHole.HoleType = Blocs.HoleType.Undefined;
                                        break;
                                    case Cam3D.PartHoleType.Manual:
                                        camHole.HoleType = Blocs.HoleType.Manual;
                                        break;
                                    case Cam3D.PartHoleType.Macro:
                                        camHole.HoleType = Blocs.HoleType.Macro;
                                        break;
                                    case Cam3D.PartHoleType.ScribingToPointing:
                                        camHole.HoleType = Blocs.HoleType.ScribingToPointing;
                                        break;
                                    case Cam3D.PartHoleType.Probing:
                                        camHole.HoleType = Blocs.HoleType.Probing;
                                        break;
                                    case Cam3D.PartHoleType.LeadIn:
                                        camHole.HoleType = Blocs.HoleType.LeadIn;
                                        break;
                                    default:
                                        throw new InvalidOperationException();
                                }

                                // Only Normal and DoNotMachine are accepted; any other status
                                // throws in the same way.
                                switch (hole.Status)
                                {
                                    case Cam3D.ToolingStatus.Normal:
                                        camHole.Status = Blocs.HoleStatus.Normal;
                                        break;
                                    case Cam3D.ToolingStatus.DoNotMachine:
                                        camHole.Status = Blocs.HoleStatus.DoNotMachine;
                                        break;
                                    default:
                                        throw new InvalidOperationException();
                                }

                                // The first option's type fixes which option family the hole uses,
                                // and options of any other type are ignored. From that family only
                                // the first Front and the first Back option are kept. Example:
                                // options [Tapping Front step 1.5, Deburring Front, Tapping Front
                                // step 2] give holeType Tapping and holeOptionFront with step 1.5.
                                // holeType stays null when there are no options, and the Circle
                                // case reads that as a plain hole.
                                Cam3D.PartHoleOptionType? holeType = null;
                                Cam3D.Toolings.PartHoleOption holeOptionFront = null;
                                Cam3D.Toolings.PartHoleOption holeOptionBack = null;

                                if ((hole.Options != null) && (hole.Options.Count > 0))
                                {
                                    holeType = hole.Options[0].Type;

                                    foreach (var holeOption in hole.Options)
                                    {
                                        if (holeOption.Type == holeType)
                                        {
                                            // Scanning stops once both sides are found, so a later
                                            // option of the same type is never looked at, whatever
                                            // its side.
                                            if ((holeOptionFront != null) && (holeOptionBack != null))
                                            {
                                                break;
                                            }

                                            switch (holeOption.Side)
                                            {
                                                case Cam3D.PartHoleOptionSide.Front:
                                                    if (holeOptionFront == null)
                                                    {
                                                        holeOptionFront = holeOption;
                                                    }
                                                    break;
                                                case Cam3D.PartHoleOptionSide.Back:
                                                    if (holeOptionBack == null)
                                                    {
                                                        holeOptionBack = holeOption;
                                                    }
                                                    break;
                                                // A matching option whose side is neither Front nor
                                                // Back throws, but only if it is reached before both
                                                // sides are filled.
                                                default:
                                                    throw new InvalidOperationException();
                                            }
                                        }
                                    }
                                }

                                // The geometry chooses the CAM hole type and decides which hole
                                // dimensions go into which numbered value fields. There is no
                                // default case, so a geometry not listed leaves Type and the value
                                // fields as new CamHole set them, and the block is still added.
                                switch (hole.Geometry)
                                {
                                    case Cam3D.PartHoleGeometry.Rectangle:
                                        camHole.Type = Blocs.CamHoleType.P_RECT;
                                        // Length and width are each extended by the diameter, and
                                        // half the diameter is stored separately. Example: length
                                        // 50, width 20 and diameter 6 give 56, 26 and 3.
                                        camHole.V0 = hole.Length + hole.Diameter;
                                        camHole.V1 = hole.Width + hole.Diameter;
                                        camHole.V2 = hole.Angle;
                                        camHole.V3 = hole.Diameter / 2;
                                        // A depth that reaches the local thickness (minus 0.0001)
                                        // is written as 0, so a through cut is never given a
                                        // partial depth; the same rule applies to every depth
                                        // field below.
                                        camHole.V4 = hole.Depth >= thickness ? 0 : hole.Depth;

                                        // Unlike the Circle case, a process with no case here
                                        // becomes Undefined instead of throwing.
                                        switch (hole.Process)
                                        {
                                            case Cam3D.PartHoleProcess.Milling:
                                                camHole.Process = Blocs.HoleProcess.Milling;
                                                break;
                                            case Cam3D.PartHoleProcess.Notch:
                                                camHole.Process = Blocs.HoleProcess.Notch;
                                                break;
                                            case Cam3D.PartHoleProcess.EndDrilling:
                                                camHole.Process = Blocs.HoleProcess.EdgeDrill;
                                                break;
                                            case Cam3D.PartHoleProcess.Cutting:
                                                camHole.Process = Blocs.HoleProcess.Cutting;
                                                break;
                                            default:
                                                camHole.Process = Blocs.HoleProcess.Undefined;
                                                break;
                                        }

                                        break;
                                    case Cam3D.PartHoleGeometry.Circle:
                                        // For circles the process picks the CAM type. Only the
                                        // Undefined and Drilling processes look at the option
                                        // family; Punching, Milling, Cutting and Special ignore
                                        // options entirely.
                                        if (hole.Process == Cam3D.PartHoleProcess.Undefined)
                                        {
                                            if (holeType != null)
                                            {
                                                if (holeType == Cam3D.PartHoleOptionType.Deburring)
                                                {
                                                    camHole.Type = Blocs.CamHoleType.P_EBAVURE;
                                                    // The deburring diameter comes from the first
                                                    // option, not from the hole, reduced by 2: an option
                                                    // diameter of 12 gives 10.
                                                    camHole.Dia = hole.Options[0].Diameter - 2;
                                                }
                                                else
                                                {
                                                    // On a circle with Undefined process, any option
                                                    // family other than Deburring is rejected.
                                                    throw new InvalidOperationException();
                                                }
                                            }
                                            else
                                            {
                                                // Without options the circle is a plain hole.
                                                // TrueHole is 1 only for HighDefinition quality,
                                                // otherwise 0.
                                                camHole.Type = Blocs.CamHoleType.P_NORMAL;
                                                camHole.Dia = hole.Diameter;
                                                camHole.TrueHole = hole.Quality == Cam3D.PartHoleQuality.HighDefinition ? 1 : 0;
                                                camHole.SlopedAngle = hole.SlopedAngle;
                                                camHole.SlopedAngleStart = hole.SlopedAngleStart;
                                            }
                                        }
                                        else if (hole.Process == Cam3D.PartHoleProcess.Drilling)
                                        {
                                            if (holeType != null)
                                            {
                                                // With options, drilling supports only Tapping,
                                                // Countersink and Counterbore. The through-depth
                                                // rule applies to the tapping depth only;
                                                // countersink and counterbore depths are copied from
                                                // the options unchanged.
                                                if (holeType == Cam3D.PartHoleOptionType.Tapping)
                                                {
                                                    camHole.Type = Blocs.CamHoleType.P_FILETAGE;
                                                    camHole.Dia = hole.Diameter;
                                                    camHole.V1 = hole.Depth >= thickness ? 0 : hole.Depth;
                                                    if (holeOptionFront != null)
                                                    {
                                                        // Without a Front option, V0 keeps the value new
                                                        // CamHole gave it.
                                                        camHole.V0 = holeOptionFront.Step;
                                                    }
                                                }
                                                else if (holeType == Cam3D.PartHoleOptionType.Countersink)
                                                {
                                                    camHole.Type = Blocs.CamHoleType.P_EVASE;
                                                    camHole.Dia = hole.Diameter;
                                                    // The back option is written first. When both sides
                                                    // exist, the front depth then overwrites V1 while V2
                                                    // keeps the back diameter. Example: back diameter 14
                                                    // and depth 2, front diameter 16 and depth 3, give
                                                    // V0 16, V1 3 and V2 14.
                                                    if (holeOptionBack != null)
                                                    {
                                                        camHole.V2 = holeOptionBack.Diameter;
                                                        camHole.V1 = holeOptionBack.Depth;
                                                    }
                                                    if (holeOptionFront != null)
                                                    {
                                                        camHole.V0 = holeOptionFront.Diameter;
                                                        camHole.V1 = holeOptionFront.Depth;
                                                    }
                                                }
                                                else if (holeType == Cam3D.PartHoleOptionType.Counterbore)
                                                {
                                                    camHole.Type = Blocs.CamHoleType.P_LAMAGE;
                                                    camHole.Dia = hole.Diameter;
                                                    // Only the front option is read for a counterbore,
                                                    // including its cone depth.
                                                    if (holeOptionFront != null)
                                                    {
                                                        camHole.V0 = holeOptionFront.Diameter;
                                                        camHole.V1 = holeOptionFront.Depth;
                                                        camHole.V2 = holeOptionFront.ConeDepth;
                                                    }
                                                }
                                                else
                                                {
                                                    throw new InvalidOperationException();
                                                }
                                            }
                                            else
                                            {
                                                // Drilling without options gives a plain drilled
                                                // hole whose depth follows the through rule and
                                                // which also carries the slope angles.
                                                camHole.Type = Blocs.CamHoleType.P_PERCAGE;
                                                camHole.Dia = hole.Diameter;
                                                camHole.V0 = hole.Depth >= thickness ? 0 : hole.Depth;
                                                camHole.SlopedAngle = hole.SlopedAngle;
                                                camHole.SlopedAngleStart = hole.SlopedAngleStart;
                                            }
                                        }
                                        else if (hole.Process == Cam3D.PartHoleProcess.Punching)
                                        {
                                            camHole.Type = Blocs.CamHoleType.P_POINCON;
                                            // A punched circle carries only its diameter, with no
                                            // depth or slope.
                                            camHole.Dia = hole.Diameter;
                                        }
                                        else if (hole.Process == Cam3D.PartHoleProcess.Milling)
                                        {
                                            camHole.Type = Blocs.CamHoleType.P_FRAISAGE;
                                            camHole.Dia = hole.Diameter;
                                            // A milled circle writes its depth under the same
                                            // through rule as drilling.
                                            camHole.V0 = hole.Depth >= thickness ? 0 : hole.Depth;
                                        }
                                        else if (hole.Process == Cam3D.PartHoleProcess.Cutting)
                                        {
                                            camHole.Type = Blocs.CamHoleType.P_NORMAL;
                                            // Cutting fills the same fields as a plain hole
                                            // without options, but also sets Process to Cutting,
                                            // which the plain case does not set.
                                            camHole.Process = Blocs.HoleProcess.Cutting;
                                            camHole.Dia = hole.Diameter;
                                            camHole.TrueHole = hole.Quality == Cam3D.PartHoleQuality.HighDefinition ? 1 : 0;
                                            camHole.SlopedAngle = hole.SlopedAngle;
                                            camHole.SlopedAngleStart = hole.SlopedAngleStart;
                                        }
                                        else if (hole.Process == Cam3D.PartHoleProcess.Special)
                                        {
                                            camHole.Type = Blocs.CamHoleType.P_SPECIAL;
                                            camHole.Dia = hole.Diameter;
                                            // Special holes index Parameters 0 to 3, so they need
                                            // at least four entries, copied in order.
                                            camHole.V0 = hole.Parameters[0];
                                            camHole.V1 = hole.Parameters[1];
                                            camHole.V2 = hole.Parameters[2];
                                            camHole.V3 = hole.Parameters[3];
                                        }
                                        else
                                        {
                                            // Any process other than Undefined, Drilling,
                                            // Punching, Milling, Cutting or Special on a circle
                                            // throws.
                                            throw new InvalidOperationException();
                                        }
                                        break;
                                    case Cam3D.PartHoleGeometry.Slotted:
                                        camHole.Type = Blocs.CamHoleType.P_OBLONG;
                                        camHole.Dia = hole.Diameter;
                                        // As for rectangles, the slot length is extended by the
                                        // diameter: length 40 and diameter 8 give 48. The width is
                                        // not used.
                                        camHole.V0 = hole.Length + hole.Diameter;
                                        camHole.V1 = hole.Angle;
                                        camHole.V4 = hole.Depth >= thickness ? 0 : hole.Depth;

                                        switch (hole.Process)
                                        {
                                            case Cam3D.PartHoleProcess.Milling:
                                                camHole.Process = Blocs.HoleProcess.Milling;
                                                break;
                                            case Cam3D.PartHoleProcess.Notch:
                                                camHole.Process = Blocs.HoleProcess.Notch;
                                                break;
                                            case Cam3D.PartHoleProcess.EndDrilling:
                                                camHole.Process = Blocs.HoleProcess.EdgeDrill;
                                                break;
                                            case Cam3D.PartHoleProcess.Cutting:
                                                camHole.Process = Blocs.HoleProcess.Cutting;
                                                break;
                                            default:
                                                camHole.Process = Blocs.HoleProcess.Undefined;
                                                break;
                                        }

                                        camHole.TrueHole = hole.Quality == Cam3D.PartHoleQuality.HighDefinition ? 1 : 0;
                                        break;
                                    case Cam3D.PartHoleGeometry.Trapezoid:
                                        // Trapezoid values are copied as given, without the
                                        // diameter extension used for rectangles and slots, and no
                                        // depth is written.
                                        camHole.Type = Blocs.CamHoleType.P_TRAPEZE;
                                        camHole.V0 = hole.Length;
                                        camHole.V1 = hole.Width;
                                        camHole.V2 = hole.Angle;
                                        camHole.V3 = hole.Diameter;
                                        break;
                                    case Cam3D.PartHoleGeometry.RectangularBanana:
                                        // Both banana shapes use the same value layout and differ
                                        // only in type; here Angle comes before Width, the reverse
                                        // of the mortise order.
                                        camHole.Type = Blocs.CamHoleType.P_BANANE_R;
                                        camHole.Dia = hole.Diameter;
                                        camHole.V0 = hole.Length;
                                        camHole.V1 = hole.Angle;
                                        camHole.V2 = hole.Width;
                                        break;
                                    case Cam3D.PartHoleGeometry.SlottedBanana:
                                        camHole.Type = Blocs.CamHoleType.P_BANANE_O;
                                        camHole.Dia = hole.Diameter;
                                        camHole.V0 = hole.Length;
                                        camHole.V1 = hole.Angle;
                                        camHole.V2 = hole.Width;
                                        break;
                                    case Cam3D.PartHoleGeometry.Mortise:
                                        // Among the shapes after Slotted, only the mortise writes
                                        // a depth, under the same through rule.
                                        camHole.Type = Blocs.CamHoleType.P_MORTAISE;
                                        camHole.Dia = hole.Diameter;
                                        camHole.V0 = hole.Length;
                                        camHole.V1 = hole.Width;
                                        camHole.V2 = hole.Angle;
                                        camHole.V3 = hole.Depth >= thickness ? 0 : hole.Depth;
                                        break;
                                    case Cam3D.PartHoleGeometry.Point:
                                        // A point hole must use the Pointing or Notch process;
                                        // Notch also carries the tool number, and any other
                                        // process throws.
                                        if (hole.Process == Cam3D.PartHoleProcess.Pointing)
                                        {
                                            camHole.Type = Blocs.CamHoleType.P_POINTAGE;
                                        }
                                        else if (hole.Process == Cam3D.PartHoleProcess.Notch)
                                        {
                                            camHole.Type = Blocs.CamHoleType.P_NOTCH;
                                            camHole.V0 = hole.ToolNumber;
                                        }
                                        else
                                        {
                                            throw new InvalidOperationException();
                                        }
                                        break;
                                    case Cam3D.PartHoleGeometry.Triangle:
                                        // Triangle indexes Parameters 0 to 2, so it needs at least
                                        // three entries.
                                        camHole.Type = Blocs.CamHoleType.P_TRIANGLE;
                                        camHole.V0 = hole.Parameters[0];
                                        camHole.V1 = hole.Parameters[1];
                                        camHole.V2 = hole.Parameters[2];
                                        break;
                                }

                                // Each accepted point adds its own block. Any exception above
                                // leaves the method, so no partial list is ever returned.
                                camHoles.Add(camHole);
                            }
                        }
                    }

                    // The list is empty when every grid entry is null or the geometry is Spring or
                    // Cone.
                    return camHoles;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the explicit references Bottom, Middle and Top to the CAM enum. Alternate has no
        /// case and would throw, which is why ToCam resolves it before calling this method.
        /// </summary>
        private static Blocs.PercageRef GetHoleReference(Cam3D.PartHoleReference reference)
        {
            switch (reference)
            {
                case Cam3D.PartHoleReference.Bottom:
                    return Blocs.PercageRef.Bas;
                case Cam3D.PartHoleReference.Middle:
                    return Blocs.PercageRef.Milieu;
                case Cam3D.PartHoleReference.Top:
                    return Blocs.PercageRef.Haut;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Follows the same pattern as ConvertPartHoles for folds. It returns null when the part,
        /// its toolings or its fold collection is null or empty, and skips folds whose ToCam
        /// returns null. Each converted fold is added to cam.Fold and to the returned list. Unlike
        /// holes, each fold yields at most one block.
        /// </summary>
        internal static List<Blocs.CamFold> ConvertPartFolds(this Cam3D.ProjectStructure.Part part, ref CCam cam)
        {
            if ((part != null) && (part.GetToolings() != null) && (part.GetToolings().Folds != null))
            {
                var foldList = new List<Blocs.CamFold>();

                // An empty fold collection leaves this branch and reaches return null, so callers
                // get the same null for no folds as for no toolings.
                if (part.GetToolings().Folds.Count > 0)
                {
                    foreach (var fold in part.GetToolings().Folds)
                    {
                        var camFold = fold.ToCam();

                        if (camFold != null)
                        {
                            cam.Fold.Add(camFold);
                            foldList.Add(camFold);
                        }
                    }

                    return foldList;
                }
            }

            return null;
        }
    }
}
