/*
 * Turns a CAM path sequence into per-run chamfer segments, and moves a part so that a chosen
 * reference point becomes its origin. GetChamfers splits the paths into runs that end at an End
 * flag or at the last path. For each pair of consecutive, non-coincident points in a run, it maps
 * the first path's chamfer code to a PartChamfer between the two converted points. SetPartOrigin
 * clears earlier transformations, then picks the origin point. For plates this is the first
 * contour's start point; for other profiles it comes from GetPartOrigin via the CAM shape's
 * reference. For plates it then adds that offset and shifts the toolings back by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using System.Xml.Linq;
using System.Drawing;
using Newtonsoft.Json;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Returns a map from run index (0, 1, 2…) to the chamfered segments of that run. Each
        /// tuple holds the chamfer, the start point, the end point and the radius of the segment's
        /// end path. The result is null when pPaths is empty. For example, paths A, B(End), C, D
        /// give key 0 with pair (A,B) and key 1 with pair (C,D).
        /// </summary>
        private static Dictionary<int, List<Tuple<PartChamfer, Point3D, Point3D, double>>> GetChamfers(List<CamPath> pPaths, Profile pProfile)
        {
            PartChamfer wChamfer = null;
            PathChamfer wPathChamfer = PathChamfer.None;
            Point3D wPoint1;
            Point3D wPoint2;

            if (pPaths == null)
                throw new ArgumentNullException("pPaths");

            Dictionary<int, List<Tuple<PartChamfer, Point3D, Point3D, double>>> wChamfers = null;

            // Collects the paths of the current run until an End flag or the last path closes it.
            List<CamPath> wSops = new List<CamPath>();

            CamPath wCurrentPath = null;
            // Incremented before use, so the first run gets key 0.
            int wIndex = -1;

            for (int wPathIndex = 0; wPathIndex < pPaths.Count; wPathIndex++)
            {
                wCurrentPath = pPaths[wPathIndex];

                wSops.Add(wCurrentPath);

                // The last path also closes a run, so trailing paths without an End flag still get
                // a key.
                if (wCurrentPath.End || wPathIndex == pPaths.Count - 1)
                {
                    // Always true here, because the current path was just added.
                    if (wSops.Count > 0)
                    {
                        wIndex++;
                        if (wChamfers == null)
                            wChamfers = new Dictionary<int, List<Tuple<PartChamfer, Point3D, Point3D, double>>>();
                        if (!wChamfers.ContainsKey(wIndex))
                            wChamfers.Add(wIndex, new List<Tuple<PartChamfer, Point3D, Point3D, double>>());

                        CamPath wPath = null;
                        CamPath wNextPath = null;

                        // A run of n paths yields at most n-1 segments. A run of a single path
                        // gets a key with an empty list.
                        for (int wSopIndex = 0; wSopIndex < wSops.Count - 1; wSopIndex++)
                        {
                            wPath = wSops[wSopIndex];

                            wNextPath = wSops[wSopIndex + 1];

                            // Exact coordinate equality marks a zero-length step, which gets no
                            // chamfer.
                            if (wPath.X == wNextPath.X && wPath.Y == wNextPath.Y && wPath.Z == wNextPath.Z)
                                continue;

                            wChamfer = null;

                            wPathChamfer = wPath.Chamfer;

                            // The Min and Max flags do not change the chamfer that is built. Any
                            // other value, including None, leaves wChamfer null and adds no entry.
                            switch (wPathChamfer)
                            {
                                // V chamfer on the top side; its angle comes from V0.
                                case PathChamfer.Type1:
                                case PathChamfer.Type1 | PathChamfer.Min:
                                case PathChamfer.Type1 | PathChamfer.Max:
                                case PathChamfer.Type1 | PathChamfer.Min | PathChamfer.Max:
                                    wChamfer = new PartChamfer(PartChamferType.V, PartChamferSide.Top);
                                    wChamfer.Angle = wPath.V0;
                                    break;
                                // V chamfer on the bottom side uses V1 as its angle, so V0 and V1
                                // act as top and bottom angles.
                                case PathChamfer.Type2:
                                case PathChamfer.Type2 | PathChamfer.Min:
                                case PathChamfer.Type2 | PathChamfer.Max:
                                case PathChamfer.Type2 | PathChamfer.Min | PathChamfer.Max:
                                    wChamfer = new PartChamfer(PartChamferType.V, PartChamferSide.Bottom);
                                    wChamfer.Angle = wPath.V1;
                                    break;
                                // Y chamfer on top: angle from V0 plus heel height from V2.
                                case PathChamfer.Type3:
                                case PathChamfer.Type3 | PathChamfer.Min:
                                case PathChamfer.Type3 | PathChamfer.Max:
                                case PathChamfer.Type3 | PathChamfer.Min | PathChamfer.Max:
                                    wChamfer = new PartChamfer(PartChamferType.Y, PartChamferSide.Top);
                                    wChamfer.Angle = wPath.V0;
                                    wChamfer.HeelHeight = wPath.V2;
                                    break;
                                // Y chamfer on the bottom: angle from V1, with the same V2 heel
                                // height.
                                case PathChamfer.Type4:
                                case PathChamfer.Type4 | PathChamfer.Min:
                                case PathChamfer.Type4 | PathChamfer.Max:
                                case PathChamfer.Type4 | PathChamfer.Min | PathChamfer.Max:
                                    wChamfer = new PartChamfer(PartChamferType.Y, PartChamferSide.Bottom);
                                    wChamfer.Angle = wPath.V1;
                                    wChamfer.HeelHeight = wPath.V2;
                                    break;
                                // X chamfer: V0 and V1 give both angles, and V3 gives the heel
                                // position.
                                case PathChamfer.Type5:
                                case PathChamfer.Type5 | PathChamfer.Min:
                                case PathChamfer.Type5 | PathChamfer.Max:
                                case PathChamfer.Type5 | PathChamfer.Min | PathChamfer.Max:
                                    wChamfer = new PartChamfer(PartChamferType.X, PartChamferSide.Top);
                                    wChamfer.Angle = wPath.V0;
                                    wChamfer.HeelPosition = wPath.V3;
                                    wChamfer.Angle2 = wPath.V1;
                                    break;
                                // K chamfer reads all four values: V0 and V1 as angles, V2 as heel
                                // height and V3 as heel position.
                                case PathChamfer.Type6:
                                case PathChamfer.Type6 | PathChamfer.Min:
                                case PathChamfer.Type6 | PathChamfer.Max:
                                case PathChamfer.Type6 | PathChamfer.Min | PathChamfer.Max:
                                    wChamfer = new PartChamfer(PartChamferType.K, PartChamferSide.Top);
                                    wChamfer.Angle = wPath.V0;
                                    wChamfer.Angle2 = wPath.V1;
                                    wChamfer.HeelHeight = wPath.V2;
                                    wChamfer.HeelPosition = wPath.V3;
                                    break;
                            }

                            if (wChamfer != null)
                            {
                                wChamfer.Edge = wPath.Edge;

                                // Coordinates are rounded to five decimals before conversion, so
                                // tiny numeric noise does not reach the CAM 3D point. Both points
                                // use the plane from wPath.niv, so the end point is placed in the
                                // start path's plane, not its own.
                                wPoint1 = Cam3DHelper.GetCam3DPoint(new Point3D(ValvoNia.Base.Tools.Math.Round(wPath.X, 5, false), ValvoNia.Base.Tools.Math.Round(wPath.Y, 5, false), ValvoNia.Base.Tools.Math.Round(wPath.Z, 5, false)), pProfile, false, CamHelper.GetPlane(wPath.niv));
                                wPoint2 = Cam3DHelper.GetCam3DPoint(new Point3D(ValvoNia.Base.Tools.Math.Round(wNextPath.X, 5, false), ValvoNia.Base.Tools.Math.Round(wNextPath.Y, 5, false), ValvoNia.Base.Tools.Math.Round(wNextPath.Z, 5, false)), pProfile, false, CamHelper.GetPlane(wPath.niv));

                                // The radius is read from the next path, which ends the segment,
                                // not from the path that carries the chamfer.
                                wChamfers[wIndex].Add(new Tuple<PartChamfer, Point3D, Point3D, double>(wChamfer, wPoint1, wPoint2, wNextPath.Radius));
                            }
                        }

                        // A fresh list starts the next run. The closed run's paths stay only in
                        // the pairs already recorded.
                        wSops = new List<CamPath>();
                    }
                }
            }

            return wChamfers;
        }

        /// <summary>
        /// Moves the part so that its chosen reference point becomes the origin. Plates take the
        /// first point of their first contour. Other profiles take the reference origin of the CAM
        /// shape. Any exception is passed on to the caller, and the part stays in whatever state it reached.
        /// </summary>
        private static void SetPartOrigin(Part pPart, CCam pCam)
        {
            try
            {
                // Reset first, so the offset added below applies to a part without earlier
                // transformations.
                pPart.ClearAllTransformations();

                Point3D wToOrigin = Point3D.Origin;

                // For plates the origin is the start of the first contour. With no contours it
                // stays at Point3D.Origin.
                if (pPart.GetProfileItem() != null && pPart.GetProfileItem().ProfileType == ProfileType.Plate)
                {
                    List<PartContour> wContours = pPart.GetToolings().Contours;

                    if (wContours != null && wContours.Count > 0)
                    {
                        // Clone keeps the in-place rounding on the next line from changing the
                        // contour's own start point.
                        wToOrigin = (Point3D)wContours[0].Contour.StartPoint.Clone();
                        wToOrigin.Round(6);
                    }
                }
                else if (!pCam.Shape.isEmpty())
                {
                    // Maps the CAM shape's Origine value to the matching ReferenceOrigin. Any
                    // unlisted value becomes Unknown, which GetPartOrigin leaves at
                    // Point3D.Origin.
                    ReferenceOrigin wReferenceOrigin = ReferenceOrigin.Unknown;

                    switch (pCam.Shape.Reference)
                    {
                        case Origine.Org_1:
                            wReferenceOrigin = ReferenceOrigin._1;
                            break;
                        case Origine.Org_2:
                            wReferenceOrigin = ReferenceOrigin._2;
                            break;
                        case Origine.Org_3:
                            wReferenceOrigin = ReferenceOrigin._3;
                            break;
                        case Origine.Org_4:
                            wReferenceOrigin = ReferenceOrigin._4;
                            break;
                        case Origine.Org_5:
                            wReferenceOrigin = ReferenceOrigin._5;
                            break;
                        case Origine.Org_6:
                            wReferenceOrigin = ReferenceOrigin._6;
                            break;
                        case Origine.Org_7:
                            wReferenceOrigin = ReferenceOrigin._7;
                            break;
                        case Origine.Org_8:
                            wReferenceOrigin = ReferenceOrigin._8;
                            break;
                        case Origine.Org_9:
                            wReferenceOrigin = ReferenceOrigin._9;
                            break;
                        default:
                            wReferenceOrigin = ReferenceOrigin.Unknown;
                            break;
                    }

                    wToOrigin = GetPartOrigin(pPart, wReferenceOrigin);
                    wToOrigin.Round(6);
                }

                // The offset is added and the toolings shifted only for plates.
                if (pPart.GetProfileItem() != null && pPart.GetProfileItem().ProfileType == ProfileType.Plate)
                {
                    // The part receives an offset toward the chosen origin. Each tooling is then
                    // translated by the negated offset, so its coordinates become relative to the
                    // new origin. For example, a first contour starting at (120, 40, 0) gives
                    // offset (120, 40, 0), and the tooling geometry is moved by (-120, -40, 0), so
                    // that start point ends up at (0, 0, 0).
                    Cam3DItemOffset wOffSetToZero = pPart.AddOffset(new Vector3D(wToOrigin));

                    // Skips the shift when AddOffset returns null or the offset equals
                    // Point3D.Origin.
                    if (wOffSetToZero != null && wOffSetToZero.Offset != Point3D.Origin)
                    {
                        List<PartTooling> wPartToolings = pPart.GetToolings().Toolings;

                        if (wPartToolings != null && wPartToolings.Count > 0)
                        {
                            foreach (PartTooling wPartTooling in wPartToolings)
                            {
                                // Inside this switch, both continue and break move on to the next
                                // tooling. They differ only in leaving the switch.
                                switch (wPartTooling.ToolingType)
                                {
                                    case ToolingType.Contour:
                                        PartContour wPartContour = (PartContour)wPartTooling;

                                        // The contour is moved before the closed, valid and
                                        // degenerated checks, so those checks do not stop the
                                        // translation.
                                        wPartContour.Contour.Translate(new Translation3D((wOffSetToZero.Offset * -1).ToArray()));

                                        if (!wPartContour.Contour.IsClosed(1e-6))
                                            continue;

                                        if (!wPartContour.Contour.IsValid(1E-06))
                                            continue;

                                        if (!wPartContour.Contour.IsDegenerated(1E-06))
                                            continue;

                                        break;
                                    case ToolingType.Fold:
                                        PartFold wPartFold = (PartFold)wPartTooling;

                                        // A fold without a fold line has nothing to move.
                                        if (wPartFold.FoldLine == null)
                                            continue;

                                        wPartFold.FoldLine.Translate(new Translation3D((wOffSetToZero.Offset * -1).ToArray()));
                                        break;
                                    case ToolingType.Milling:
                                        ((PartMilling)wPartTooling).Path.Translate(new Translation3D((wOffSetToZero.Offset * -1).ToArray()));

                                        break;
                                    case ToolingType.Scribing:
                                        ((PartScribing)wPartTooling).Path.Translate(new Translation3D((wOffSetToZero.Offset * -1).ToArray()));

                                        break;
                                    case ToolingType.Marking:
                                        ((PartMarking)wPartTooling).Point += (Point3D)(wOffSetToZero.Offset * -1);
                                        break;
                                    case ToolingType.Leadcut:
                                        ((PartLeadcut)wPartTooling).Path.Translate(new Translation3D((wOffSetToZero.Offset * -1).ToArray()));
                                        break;
                                    // Only the first reference point of the hole is moved. The
                                    // shifted X and Y are stored back as text in PointListX and
                                    // PointListY, and Z is not written back.
                                    case ToolingType.Hole:
                                        PartHole wPartHole = (PartHole)wPartTooling;

                                        Point3D wPoint = wPartHole.RefPoints.PointList[0, 0];

                                        wPoint += (Point3D)(wOffSetToZero.Offset * -1);

                                        wPartHole.RefPoints.PointListX = wPoint.X.ToString();
                                        wPartHole.RefPoints.PointListY = wPoint.Y.ToString();
                                        break;
                                    // Macro and chamfer toolings are left at their current
                                    // coordinates.
                                    case ToolingType.Macro:
                                        continue;
                                    case ToolingType.Chamfer:
                                        continue;
                                }
                            }
                        }
                    }
                }
            }
            catch { throw; }

        }

        /// <summary>
        /// Returns the point, relative to the profile centre, for the given reference origin, using
        /// half the profile height on Y and half the width on Z. Y is +H/2 for _1, _4 and _7, and
        /// -H/2 for _3, _6 and _9. Z is +W/2 for _4, _5 and _6, and -W/2 for _7, _8 and _9. For
        /// example, a profile of height 200 and width 100 with _6 gives Y = -100 and Z = 50. X is
        /// never set. A null part or profile, _2 and Unknown all return Point3D.Origin unchanged.
        /// </summary>
        private static Point3D GetPartOrigin(Part pPart, ReferenceOrigin pReferenceOrigin)
        {
            Point3D wResult = Point3D.Origin;
            double wHeight;

            if (pPart != null)
            {
                Profile wProfile = pPart.GetProfile();

                if (wProfile != null)
                {
                    // Width goes to the Z offsets and height to the Y offsets.
                    double wWidth = wProfile.GetWidth();
                    wHeight = wProfile.GetHeight();

                    switch (pReferenceOrigin)
                    {
                        // _1 lies at half the height on Y, with Z at 0.
                        case ReferenceOrigin._1:
                            wResult.Y = wHeight / 2;
                            wResult.Z = 0;
                            break;
                        case ReferenceOrigin._3:
                            wResult.Y = -1 * wHeight / 2;
                            wResult.Z = 0;
                            break;
                        case ReferenceOrigin._4:
                            wResult.Y = wHeight / 2;
                            wResult.Z = wWidth / 2;
                            break;
                        // _5 and _8 lie on Y = 0, at plus or minus half the width on Z.
                        case ReferenceOrigin._5:
                            wResult.Y = 0;
                            wResult.Z = wWidth / 2;
                            break;
                        case ReferenceOrigin._6:
                            wResult.Y = -1 * wHeight / 2;
                            wResult.Z = wWidth / 2;
                            break;
                        case ReferenceOrigin._7:
                            wResult.Y = wHeight / 2;
                            wResult.Z = -1 * wWidth / 2;
                            break;
                        case ReferenceOrigin._8:
                            wResult.Y = 0;
                            wResult.Z = -1 * wWidth / 2;
                            break;
                        case ReferenceOrigin._9:
                            wResult.Y = -1 * wHeight / 2;
                            wResult.Z = -1 * wWidth / 2;
                            break;
                    }
                }
            }

            return wResult;
        }
    }
}
