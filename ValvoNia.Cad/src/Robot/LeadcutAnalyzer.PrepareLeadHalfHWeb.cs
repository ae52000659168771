/*
 * Trims the start of a lead cut so that it begins outside the web-radius band along an edge of the
 * plane it lies on, and turns a pair of lead cuts into groups of torch curves. The three
 * PrepareLeadHalf methods handle L, U/C and M profiles. Each one reads the lead cut's 2D plane
 * geometry and checks whether its start lies within webRadius of a plane edge. If so, it drops the
 * leading curves inside that band, moves the start of the first remaining segment onto the band
 * boundary, and writes the geometry back. ConvertLeadcutAndSplit asks the cam object for cut
 * points and builds one torch curve per consecutive pair of points, starting a new group wherever
 * execution stops.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Robot;

public partial class LeadcutAnalyzer
{
    /// <summary>
    /// For an L profile of subtype L2 with a positive web radius, rewrites the lead cut's plane
    /// geometry when it starts inside the radius band. Other subtypes, a zero radius, empty
    /// geometry or other planes leave the geometry untouched. The only exception is the
    /// compensation swap for the front web.
    /// </summary>
    private void PrepareLeadHalfHWeb(PartLeadcut leadCut)
    {
        if (leadCut == null) { throw new ArgumentNullException(jm.fwd(15125)); }
        Profile profile = part.GetProfile();
        if (profile == null || profile.Type != SectionType.L) { throw new InvalidOperationException(jm.fwd(15149)); }
        // On the front web, a Left or Right compensation is swapped to the other side before any
        // geometry check, so this happens even when the geometry is left unchanged; None stays
        // None.
        if (leadCut.Plane == PartPlane.FrontWeb && leadCut.Compensation != PartLeadcutCompensationType.None)
        {
            leadCut.Compensation = (leadCut.Compensation == PartLeadcutCompensationType.Left ? PartLeadcutCompensationType.Right : PartLeadcutCompensationType.Left);
        }
        double webRadius = profile.GetWebRadius();
        double height = 0;
        double length = part.GetPartProfileItem().Length;
        double level = 0;
        if (webRadius > 0 && profile.SubType == SectionSubType.L2)
        {
            // The start point and curve list of this 2D path drive every check below; a null or
            // empty path means nothing is done.
            Path2D geometry2D = leadCut.GetGeometryPlane2D(false, false, null);
            if (geometry2D != null && geometry2D.Curves != null && geometry2D.Curves.Count > 0)
            {
                bool isChanged = false;
                switch (leadCut.Plane)
                {
                    case PartPlane.FrontWeb:
                        height = profile.GetHeight();
                        // On the front web the band is measured from the top edge: with height 100
                        // and webRadius 10, a start at Y 95 is above 90, so level becomes 100 and
                        // the band is Y from 90 to 100.
                        if (height > 0 && geometry2D.StartPoint.Y > height - webRadius) { isChanged = true; level = height; }
                        break;
                    case PartPlane.TopFlange:
                        height = profile.GetWidth();
                        // On the top flange the band is measured from Y 0, so level stays 0 and a
                        // start below webRadius triggers the change.
                        if (height > 0 && geometry2D.StartPoint.Y < webRadius) { isChanged = true; }
                        break;
                }
                if (isChanged)
                {
                    // Arcs are broken into chords so that every curve has a straight end point for
                    // the band search and can be cast to Segment2D for the intersection.
                    if (geometry2D.ContainArcs()) { geometry2D.Polygonize(Param.UnpolygonizeArcChordal); }
                    int i;
                    // Finds the first curve whose end point lies at least webRadius from level in
                    // Y. In the example above, a first curve ending at Y 93 (distance 7) is
                    // skipped, and a second ending at Y 80 (distance 20) gives i = 1.
                    for (i = 0; i < geometry2D.Curves.Count; i++)
                    {
                        if (Math.Abs(geometry2D.Curves[i].EndPoint.Y - level) >= webRadius) { break; }
                    }
                    // If every curve ends inside the band, the method returns without writing
                    // anything back.
                    if (i >= geometry2D.Curves.Count) { return; }
                    if (i > 0)
                    {
                        // Drops the curves before index i from the highest index down, so the
                        // lower indices still to be removed do not shift; the found curve then
                        // sits at index 0.
                        for (int j = i - 1; j >= 0; j--) { geometry2D.Curves.RemoveAt(j); }
                        i = 0;
                    }
                    Segment2D segment = geometry2D.Curves[i] as Segment2D;
                    if (segment != null)
                    {
                        // Horizontal boundary line of the band, from X 0 to the part length, at Y
                        // = level − webRadius for the far edge (90 in the example) or Y =
                        // webRadius for the near edge.
                        Segment2D otherSegment = new Segment2D(new Point2D(0, level > 0 ? level - webRadius : webRadius), new Point2D(length, level > 0 ? level - webRadius : webRadius));
                        // Only a single crossing point is used. If the first curve is not a
                        // segment or does not cross the boundary at one point, SetGeometryPlane2D
                        // is not called.
                        if (Segment2D.Intersection(segment, otherSegment, out Point2D intersectionPoint) == SegmentIntersectionType.UniquePoint)
                        {
                            if (intersectionPoint != null)
                            {
                                segment.StartPoint = intersectionPoint.Clone() as Point2D;
                                // Arcs are rebuilt only when the lead cut's own path had arcs, and
                                // the modified geometry is then stored back on the lead cut.
                                if (leadCut.Path.ContainArcs()) { geometry2D.Unpolygonize(Param.UnpolygonizeArcChordal); }
                                leadCut.SetGeometryPlane2D(geometry2D);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies the same trimming steps as PrepareLeadHalfHWeb to U or C profiles of subtype U3,
    /// without the compensation swap. On the web both edges are checked, and each flange is checked
    /// only at one edge.
    /// </summary>
    private void PrepareLeadHalfCWeb(PartLeadcut leadCut)
    {
        if (leadCut == null) { throw new ArgumentNullException(jm.fwd(15169)); }
        Profile profile = part.GetProfile();
        if (profile == null || (profile.Type != SectionType.U && profile.Type != SectionType.C)) { throw new InvalidOperationException(jm.fwd(15193)); }
        double webRadius = profile.GetWebRadius();
        double height = 0;
        double length = part.GetPartProfileItem().Length;
        double level = 0;
        if (webRadius > 0 && profile.SubType == SectionSubType.U3)
        {
            Path2D geometry2D = leadCut.GetGeometryPlane2D(false, false, null);
            if (geometry2D != null && geometry2D.Curves != null && geometry2D.Curves.Count > 0)
            {
                bool isChanged = false;
                switch (leadCut.Plane)
                {
                    case PartPlane.FrontWeb:
                    case PartPlane.BackWeb:
                        height = profile.GetHeight();
                        if (height > 0)
                        {
                            // The far edge is tested first, so a start that lies in both bands (a
                            // web narrower than two radii) is trimmed against the far edge.
                            if (geometry2D.StartPoint.Y > height - webRadius) { isChanged = true; level = height; }
                            else if (geometry2D.StartPoint.Y < webRadius) { isChanged = true; }
                        }
                        break;
                    case PartPlane.TopFlange:
                        height = profile.GetWidth();
                        if (height > 0 && geometry2D.StartPoint.Y < webRadius) { isChanged = true; }
                        break;
                    // The bottom flange uses the far edge at the profile width, while the top
                    // flange uses the near edge at Y 0.
                    case PartPlane.BottomFlange:
                        height = profile.GetWidth();
                        if (height > 0 && geometry2D.StartPoint.Y > height - webRadius) { isChanged = true; level = height; }
                        break;
                }
                if (isChanged)
                {
                    if (geometry2D.ContainArcs()) { geometry2D.Polygonize(Param.UnpolygonizeArcChordal); }
                    int i;
                    for (i = 0; i < geometry2D.Curves.Count; i++)
                    {
                        if (Math.Abs(geometry2D.Curves[i].EndPoint.Y - level) >= webRadius) { break; }
                    }
                    if (i >= geometry2D.Curves.Count) { return; }
                    if (i > 0)
                    {
                        for (int j = i - 1; j >= 0; j--) { geometry2D.Curves.RemoveAt(j); }
                        i = 0;
                    }
                    Segment2D segment = geometry2D.Curves[i] as Segment2D;
                    if (segment != null)
                    {
                        Segment2D otherSegment = new Segment2D(new Point2D(0, level > 0 ? level - webRadius : webRadius), new Point2D(length, level > 0 ? level - webRadius : webRadius));
                        if (Segment2D.Intersection(segment, otherSegment, out Point2D intersectionPoint) == SegmentIntersectionType.UniquePoint)
                        {
                            if (intersectionPoint != null)
                            {
                                segment.StartPoint = intersectionPoint.Clone() as Point2D;
                                if (leadCut.Path.ContainArcs()) { geometry2D.Unpolygonize(Param.UnpolygonizeArcChordal); }
                                leadCut.SetGeometryPlane2D(geometry2D);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies the same trimming steps to M profiles with a positive web radius, with no subtype
    /// condition. Webs and both flanges are checked at both edges, the far edge first.
    /// </summary>
    private void PrepareLeadHalfMWeb(PartLeadcut leadCut)
    {
        if (leadCut == null) { throw new ArgumentNullException(jm.fwd(14871)); }
        Profile profile = part.GetProfile();
        if (profile == null || profile.Type != SectionType.M) { throw new InvalidOperationException(jm.fwd(14909)); }
        double webRadius = profile.GetWebRadius();
        double height = 0;
        double length = part.GetPartProfileItem().Length;
        double level = 0;
        if (webRadius > 0)
        {
            Path2D geometry2D = leadCut.GetGeometryPlane2D(false, false, null);
            if (geometry2D != null && geometry2D.Curves != null && geometry2D.Curves.Count > 0)
            {
                bool isChanged = false;
                switch (leadCut.Plane)
                {
                    case PartPlane.FrontWeb:
                    case PartPlane.BackWeb:
                        height = profile.GetHeight();
                        if (height > 0)
                        {
                            if (geometry2D.StartPoint.Y > height - webRadius) { isChanged = true; level = height; }
                            else if (geometry2D.StartPoint.Y < webRadius) { isChanged = true; }
                        }
                        break;
                    case PartPlane.TopFlange:
                    case PartPlane.BottomFlange:
                        height = profile.GetWidth();
                        if (height > 0)
                        {
                            // Flanges use the profile width as the far edge, in the same way the
                            // webs use the height.
                            if (geometry2D.StartPoint.Y > height - webRadius) { isChanged = true; level = height; }
                            else if (geometry2D.StartPoint.Y < webRadius) { isChanged = true; }
                        }
                        break;
                }
                if (isChanged)
                {
                    if (geometry2D.ContainArcs()) { geometry2D.Polygonize(Param.UnpolygonizeArcChordal); }
                    int i;
                    for (i = 0; i < geometry2D.Curves.Count; i++)
                    {
                        if (Math.Abs(geometry2D.Curves[i].EndPoint.Y - level) >= webRadius) { break; }
                    }
                    if (i >= geometry2D.Curves.Count) { return; }
                    if (i > 0)
                    {
                        for (int j = i - 1; j >= 0; j--) { geometry2D.Curves.RemoveAt(j); }
                        i = 0;
                    }
                    Segment2D segment = geometry2D.Curves[i] as Segment2D;
                    if (segment != null)
                    {
                        Segment2D otherSegment = new Segment2D(new Point2D(0, level > 0 ? level - webRadius : webRadius), new Point2D(length, level > 0 ? level - webRadius : webRadius));
                        if (Segment2D.Intersection(segment, otherSegment, out Point2D intersectionPoint) == SegmentIntersectionType.UniquePoint)
                        {
                            if (intersectionPoint != null)
                            {
                                segment.StartPoint = intersectionPoint.Clone() as Point2D;
                                if (leadCut.Path.ContainArcs()) { geometry2D.Unpolygonize(Param.UnpolygonizeArcChordal); }
                                leadCut.SetGeometryPlane2D(geometry2D);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds torch curves from the cam points of a lead cut and splits them into lists of curves
    /// that are cut without a break. endLeadcut and leadCutType are only passed on to the cam
    /// conversion. A null startLeadcut or an unknown profile type throws.
    /// </summary>
    private List<List<TorchCurve>> ConvertLeadcutAndSplit(PartLeadcut startLeadcut, PartLeadcut endLeadcut, PartLeadcutType leadCutType)
    {
        if (startLeadcut == null) { throw new ArgumentNullException(jm.fwd(14974)); }
        Profile profile = part.GetProfile();
        if (profile == null || profile.Type == SectionType.Unknown) { throw new InvalidOperationException(jm.fwd(14962)); }
        // Returns null when there is no cam object or it yields no paths. A single path leaves the
        // loop empty and returns an empty list.
        if (cam != null)
        {
            var camPaths = cam.ConvertLeadcut(startLeadcut, endLeadcut, leadCutType);
            if (camPaths != null && camPaths.Count > 0)
            {
                List<List<TorchCurve>> splittedCurves = new List<List<TorchCurve>>();
                List<TorchCurve> torchCurves = new List<TorchCurve>();
                // Walks consecutive pairs of cam points: each pair (i, i + 1) is one candidate
                // curve from the previous base point to the current base point.
                for (int i = 0; i < camPaths.Count - 1; i++)
                {
                    ICamPathCut previous;
                    ICamPathCut current;
                    previous = camPaths[i];
                    current = camPaths[i + 1];
                    Point2D p1 = new Point2D(previous.BaseX, previous.BaseY);
                    Point2D p2 = new Point2D(current.BaseX, current.BaseY);
                    Point2D p3 = new Point2D(previous.CutX, previous.CutY);
                    Point2D p4 = new Point2D(current.CutX, current.CutY);
                    Point2D p5 = new Point2D(previous.ReversedX, previous.ReversedY);
                    Point2D p6 = new Point2D(current.ReversedX, current.ReversedY);
                    if (p1 != null && p2 != null)
                    {
                        // A curve is made only when the previous point is executed, so a
                        // non-executed point produces no curve that starts at it.
                        if (previous.Execute)
                        {
                            TorchCurve torchCurve = new TorchCurve(startLeadcut.Plane, p1, p2);
                            // The curve is marked as a lead only when the lead cut's Count is
                            // zero.
                            torchCurve.Lead = (startLeadcut.Count == 0);
                            torchCurve.CutType = (PartLeadcutType)Enum.ToObject(typeof(PartLeadcutType), previous.CutType);
                            torchCurve.Group = startLeadcut.Group;
                            // Radii come from the current point, start values from the previous
                            // point and end values from the current point; each is rounded to six
                            // decimals.
                            torchCurve.BaseRadius = Math.Round(current.BaseRadius, 6);
                            torchCurve.CutRadius = Math.Round(current.CutRadius, 6);
                            torchCurve.ReversedRadius = Math.Round(current.ReversedRadius, 6);
                            torchCurve.StartAngle = Math.Round(previous.Angle, 6);
                            torchCurve.StartDepth = Math.Round(previous.Depth, 6);
                            torchCurve.StartHeel = Math.Round(previous.Heel, 6);
                            torchCurve.StartCutPoint = p3;
                            torchCurve.StartReversedPoint = p5;
                            torchCurve.EndAngle = Math.Round(current.Angle, 6);
                            torchCurve.EndDepth = Math.Round(current.Depth, 6);
                            torchCurve.EndHeel = Math.Round(current.Heel, 6);
                            torchCurve.EndCutPoint = p4;
                            torchCurve.EndReversedPoint = p6;
                            torchCurve.Process = startLeadcut.Process;
                            torchCurve.Compensation = startLeadcut.Compensation;

                            PlanarSurface CAMPlane = Cam3DHelper.GetPlane(startLeadcut.Plane);
                            // The curve is inner when the lead cut's path is closed and either its
                            // compensation side matches the winding against the plane (Left with
                            // IsTrigo, Right without it) or the path is a circle.
                            if ((startLeadcut.Compensation == PartLeadcutCompensationType.Left && startLeadcut.Path.IsTrigo(CAMPlane)) ||
                                (startLeadcut.Compensation == PartLeadcutCompensationType.Right && !startLeadcut.Path.IsTrigo(CAMPlane)) ||
                                startLeadcut.Path.IsCircle())
                            {
                                if (!startLeadcut.Path.IsOpened) { torchCurve.IsInner = true; }
                            }
                            torchCurves.Add(torchCurve);
                        }
                    }
                    // Groups are closed at non-executed points and at the last pair. With Execute
                    // flags T,T,F,T,T: pairs 0–1 and 1–2 give two curves, and point 2 being false
                    // closes that group. Pair 2–3 adds nothing, and pair 3–4 adds one curve that
                    // is closed as the last group. The result is two lists, and an empty list is
                    // never added.
                    if (torchCurves != null && torchCurves.Count > 0)
                    {
                        if (i == camPaths.Count - 2) { splittedCurves.Add(torchCurves); }
                        else if (!current.Execute)
                        {
                            splittedCurves.Add(torchCurves);
                            torchCurves = new List<TorchCurve>();
                        }
                    }
                }
                return splittedCurves;
            }
        }
        return null;
    }
}
