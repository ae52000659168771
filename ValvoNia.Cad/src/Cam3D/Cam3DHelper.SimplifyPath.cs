/*
 * Rewrites a planar contour in place into a simplified chain of curves that can carry arcs split
 * into half or quarter turns, and keeps a list of chamfers pointing at the right curves. The
 * contour is cloned and cleaned, and each chamfer's curve indices are turned into tags on the
 * curves themselves. Arcs are handled in the plane's own 2D frame and mapped back afterwards.
 * After the last cleanup pass, each chamfer's index list is rebuilt from those tags against the
 * final curve list. The contour's curve list is then replaced by the result.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D
{
    public static partial class Cam3DHelper
    {
        /// <summary>
        /// Contours already flagged Simplified are left untouched. The chamfer list is changed in
        /// place, and chamfers whose curves all disappear are removed from it.
        /// </summary>
        public static void SimplifyPath(PlanarSurface plane, Path3D contour, List<PartChamfer> chamfers, Cam3DSimplifyingOptions options)
        {
            if (contour == null)
                throw new ArgumentNullException("Path3D");
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            // Stays null when the contour has no curves, and the early return below then leaves
            // the contour as it was.
            Path3D result = null;
            if (!contour.Simplified)
            {
                if (contour != null && contour.Curves.Count > 0)
                {
                    result = new Path3D(contour.IsOpened);
                    Path3D simplify = contour.Clone() as Path3D;
                    // Chamfer CurvesId values are used below as indices into the path returned
                    // here, so they must be valid positions in that path.
                    simplify = GetWithoutMultiArcs(simplify, plane, chamfers, options.MinimumCurveLength); ;
                    // Chamfers are tracked by tagging curves with the chamfer Id rather than by
                    // index, because the steps that follow remove, merge and split curves and
                    // would make stored indices stale. The lists are cleared here and rebuilt at
                    // the end.
                    if (chamfers != null)
                    {
                        foreach (PartChamfer c in chamfers)
                        {
                            foreach (int item in c.CurvesId)
                            {
                                simplify.Curves[item].ObjectData = c.Id;
                            }
                            c.CurvesId.Clear();
                        }
                    }
                    if (options.RemoveSmallCurves)
                    {
                        simplify.RemoveNullElements(options.MinimumCurveLength);
                        simplify.AdjustCurves(options.MinimumCurveLength);
                    }
                    // Paths made only of non-arc curves skip the frame change and the splitting,
                    // and their curves are taken over as they are.
                    if (simplify.ContainArcs() || simplify.Curves.Count(c => c.CurveType == CurveType.Circle) > 0)
                    {
                        if (simplify.Curves.Count > 1)
                        {
                            // The forward transform takes the path into the plane's frame, where
                            // the plane is XY. The reversed clone takes each finished curve back,
                            // so every curve added to the result goes through transi2 once.
                            var transi = plane.CS.FromLocalToGlobal();
                            var transi2 = transi.Clone() as Transformation3D;
                            transi2.Reverse();
                            simplify.TransformBy(transi);
                            // The 2D curves lose their height, and each one is lifted back at the
                            // first curve's start Z. This relies on the whole path lying at one
                            // height in the plane frame.
                            var zz = simplify.Curves[0].StartPoint.Z;
                            var yy = new SortedPath2D(simplify.ToPath2D(PlanarSurface.XY, true));
                            if (yy != null && yy.Curves?.Count > 0)
                            {
                                if (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv)
                                    yy.Sort(1.0);
                                for (int i = 0; i < yy.Curves.Count; i++)
                                {
                                    ICurve2D c = yy.Curves[i].Clone() as ICurve2D;
                                    if (c.Length < options.MinimumCurveLength && options.RemoveSmallCurves)
                                        continue;
                                    if (options.ConvertArcToSegment && c.CurveType == CurveType.Arc)
                                    {
                                        // An arc whose chordal size is below MinimumArcChordal is
                                        // replaced by a straight segment between the same end
                                        // points. It then skips the arc handling below.
                                        if ((c as Arc2D).GetChordalSize() < options.MinimumArcChordal)
                                        {
                                            c = new Segment2D(c.StartPoint, c.EndPoint);
                                        }
                                    }
                                    var cur = c.ToCurve3D(zz);
                                    cur.Simplified = (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv);
                                    if (cur is Arc3D)
                                    {
                                        Arc3D a = cur as Arc3D;
                                        a.SetArcOrientationMethod((c as Arc2D).Orientation);
                                        // gestion de la multi-split des arc
                                        double start = a.StartAngleInRadians;
                                        if (start < 0)
                                        {
                                            start += Math.PI * 2.0;
                                        }

                                        double end = a.EndAngleInRadians;
                                        if (end < 0)
                                        {
                                            end += Math.PI * 2.0;
                                        }

                                        double angle = 0;
                                        if (a.Orientation == ArcOrientation.Trigo)
                                        {
                                            if (end < start)
                                            {
                                                end += Math.PI * 2.0;
                                            }

                                            angle = Math.Abs(end - start);
                                        }
                                        else
                                        {
                                            if (start < end)
                                            {
                                                start += Math.PI * 2.0;
                                            }

                                            angle = Math.Abs(start - end);
                                        }
                                        // UniqueArc keeps the split equal to the sweep, so the
                                        // test below never splits.
                                        double split = angle;
                                        if (options.ArcSplittingMethod == SimplifiedArcSplitting.HalfCircle)
                                        {
                                            split = Math.PI;
                                        }
                                        else if (options.ArcSplittingMethod == SimplifiedArcSplitting.QuarterCircle)
                                        {
                                            split = Math.PI / 2.0;
                                        }
                                        // The arc is split only when its sweep is larger than the
                                        // split size by more than 1e-6. An arc of exactly 180° in
                                        // HalfCircle mode is therefore kept whole.
                                        if (options.ArcSplittingMethod != SimplifiedArcSplitting.UniqueArc && Math.Abs(angle - split) > 0.000001 && angle > split)
                                        {
                                            // go counts the angle already covered, and st2/end2
                                            // move by one split per pass, downward for CW.
                                            // Example, quarter split on a 250° Trigo sweep from s:
                                            // the loop emits s..s+90 and s+90..s+180. go is then
                                            // capped at 250, the loop stops, and the leftover
                                            // s+180..end forms a third arc of 70°.
                                            double go = split;
                                            double st2 = start;
                                            double end2 = st2 + split;
                                            if (a.Orientation == ArcOrientation.CW)
                                                end2 = st2 - split;
                                            // on boucle
                                            while (go < angle)
                                            {
                                                // ajout d'un arc
                                                Arc3D arc3D = new Arc3D(PlanarSurface.XY, a.Center.Clone() as Point3D, a.Radius, st2, end2);
                                                // Each piece takes over the parent's orientation and
                                                // chamfer tag. It is built in the XY frame, so it
                                                // must be mapped back with transi2 before it is
                                                // stored.
                                                arc3D.Simplified = (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv);
                                                arc3D.SetArcOrientationMethod(a.Orientation);
                                                arc3D.ObjectData = cur.ObjectData;
                                                arc3D.TransformBy(transi2);
                                                result.Curves.Add(arc3D);
                                                // on progresse
                                                // incrément valeur
                                                go += split;
                                                // progression angle
                                                st2 = end2;
                                                end2 += split;
                                                if (a.Orientation == ArcOrientation.CW)
                                                    end2 = st2 - split;
                                                // test dépassement
                                                if (go > angle)
                                                    go = angle;
                                            }

                                            // The leftover piece replaces cur. It keeps the
                                            // chamfer tag and is mapped back and added by the
                                            // shared lines after this block.
                                            var ooo = cur.ObjectData;
                                            cur = new Arc3D(PlanarSurface.XY, a.Center.Clone() as Point3D, a.Radius, st2, end);
                                            (cur as Arc3D).Simplified = (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv);
                                            (cur as Arc3D).SetArcOrientationMethod(a.Orientation);
                                            (cur as Arc3D).ObjectData = ooo;
                                        }
                                    }
                                    cur.TransformBy(transi2);
                                    result.Curves.Add(cur);
                                }
                            }
                        }
                        else
                        {
                            // on tente une approcimation en cercle
                            if (options.ArcSplittingMethod != SimplifiedArcSplitting.UniqueArc)
                            {
                                // A path with a single arc-bearing curve is handled as a full
                                // circle. Its pieces are built directly on the given plane and
                                // need no frame change.
                                Circle3D x = simplify.Curves[0] as Circle3D;
                                // on cherche la valeur de l'arc
                                double split = Math.PI * 2.0;
                                if (options.ArcSplittingMethod == SimplifiedArcSplitting.HalfCircle)
                                {
                                    split = Math.PI;
                                }
                                else if (options.ArcSplittingMethod == SimplifiedArcSplitting.QuarterCircle)
                                {
                                    split = Math.PI / 2.0;
                                }
                                double go = split;
                                double start = 0;
                                double end = split;
                                // One piece is emitted per split across a full turn, each
                                // counter-clockwise and starting at angle 0. HalfCircle gives two
                                // arcs of π, QuarterCircle gives four of π/2, and any other
                                // non-unique method gives one full-turn arc.
                                while (go <= (Math.PI * 2.0))
                                {
                                    // nouveau arc
                                    Arc3D arc = new Arc3D(plane, x.Center.Clone() as Point3D, x.Radius, start, end);
                                    arc.Simplified = (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv);
                                    arc.SetArcOrientationMethod(ArcOrientation.Trigo);
                                    arc.ObjectData = x.ObjectData;
                                    result.Curves.Add(arc);
                                    // next loop
                                    go += split;
                                    start = end;
                                    end = start + split;
                                }
                            }
                            else
                            {
                                // UniqueArc keeps the single curve as a clone, not split.
                                result.Curves.Add(simplify.Curves[0].Clone() as ICurve3D);
                            }
                        }
                    }
                    else
                    {
                        result.Curves.AddRange(simplify.Curves);
                    }
                }
                if (result == null)
                    return;
                // Cleanup runs again because splitting and arc-to-segment conversion can leave
                // short or degenerate curves.
                if (options.RemoveSmallCurves)
                {
                    result.RemoveNullElements(options.MinimumCurveLength);
                    result.AdjustCurves(options.MinimumCurveLength);
                }
                // Adjacent aligned curves are merged with a tolerance of 1e-6 before chamfers are
                // re-indexed, so the indices refer to the final curve order.
                result.SuppressAlignments(0.000001);
                if (chamfers != null)
                {
                    for (int i = 0; i < result.Curves.Count; i++)
                    {
                        var c = result.Curves[i];
                        // Only integer tags count as chamfer Ids. For a repeated Id, the first
                        // matching chamfer receives the index.
                        if (c.ObjectData != null && c.ObjectData is int)
                        {
                            var cId = c.ObjectData.ToInt32(-1);
                            var item = chamfers.Where(h => h.Id == cId).FirstOrDefault();
                            if (item != null)
                            {
                                (item as PartChamfer).CurvesId.Add(i);
                            }
                        }
                    }
                    // A chamfer is dropped when none of its tagged curves survived simplification.
                    chamfers.RemoveAll(c => c.CurvesId.Count == 0);
                }
                // The existing contour object is kept and only its curve list is replaced, so
                // callers holding the reference see the simplified curves.
                contour.Curves.Clear();
                contour.Curves.AddRange(result.Curves);
            }
        }
    }
}
