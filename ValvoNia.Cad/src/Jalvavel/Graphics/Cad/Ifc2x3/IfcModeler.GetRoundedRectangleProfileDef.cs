/*
 * Turns IFC 2x3 profile and curve definitions into the geometry library's Face3D and Path3D
 * objects. A rounded rectangle becomes a closed outline of edges and corner arcs, wrapped in a
 * Face3D. A curve goes through GetCurve, which tries each curve family in turn. Bounded curves
 * then pass through GetBoundedCurve to the composite or polyline builders. Composite curves call
 * back into GetCurve for each segment's parent curve, so nested curves are resolved recursively.
 */
using System;
using System.Linq;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ValvoNia.Cad.Geometry.Geometry3D;


namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    /// <summary>
    /// Represents the class that contains methods for processing the inner classes of the
    /// Ifc2x3 objects, that are not available in neither the  Xbim library for the Ifc
    /// files processing nor in the Revit API.
    /// </summary>
    public partial class IfcModeler : Jalvavel.Graphics.Cad.Ifc.IfcModeler, ICloneable
    {
        #region Protected methods




        #region IfcProfileDef

        /// <summary>
        /// Builds the outline in the z = 0 plane, centred on the origin, going anticlockwise:
        /// bottom edge, lower-right arc, right edge, upper-right arc, top edge, upper-left arc,
        /// left edge, lower-left arc. With XDim 10, YDim 4 and RoundingRadius 2, the bottom edge
        /// runs from (-3, -2) to (3, -2). The right edge has length 4/2 - 2 = 0, so it is left out
        /// and the two right arcs meet directly. A null profile, or any exception thrown while
        /// building, yields null.
        /// </summary>
        protected Face3D GetRoundedRectangleProfileDef(RoundedRectangleProfileDef profileDef)
        {
            Face3D result = null;

            try
            {
                if (profileDef != null)
                {
                    // The profile's dimensions are converted to double, because every coordinate
                    // below is computed in double arithmetic.
                    double xDim = Convert.ToDouble(profileDef.XDim);
                    double yDim = Convert.ToDouble(profileDef.YDim);
                    double roundingRadius = Convert.ToDouble(profileDef.RoundingRadius);

                    Path3D outline = new Path3D();

                    // A straight edge is added only when the half-dimension differs from the
                    // radius by more than 0.0001. A fully rounded side would otherwise produce a
                    // zero-length segment.
                    if (Math.Abs(xDim / 2.0 - roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Segment3D(- xDim / 2.0 + roundingRadius, - yDim / 2.0, 0.0, xDim / 2.0 - roundingRadius, - yDim / 2.0, 0.0));
                    }

                    // With a radius of about zero, the arcs are skipped and the outline becomes a
                    // plain rectangle made of the four edges.
                    if (Math.Abs(roundingRadius) > 0.0001)
                    {
                        // In each arc, the first point is the corner's centre, which lies a
                        // distance of roundingRadius from both of the other points. The second and
                        // third points are the ends of the adjacent edges, in the order the
                        // outline is walked.
                        outline.Curves.Add(new Arc3D(new Point3D(xDim / 2.0 - roundingRadius, - yDim / 2.0 + roundingRadius, 0.0), new Point3D(xDim / 2.0 - roundingRadius, - yDim / 2.0, 0.0), new Point3D(xDim / 2.0, - yDim / 2.0 + roundingRadius, 0.0), 0.1));
                    }

                    if (Math.Abs(yDim / 2.0 - roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Segment3D(xDim / 2.0, - yDim / 2.0 + roundingRadius, 0.0, xDim / 2.0, yDim / 2.0 - roundingRadius, 0.0));
                    }

                    if (Math.Abs(roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Arc3D(new Point3D(xDim / 2.0 - roundingRadius, yDim / 2.0 - roundingRadius, 0.0), new Point3D(xDim / 2.0, yDim / 2.0 - roundingRadius, 0.0), new Point3D(xDim / 2.0 - roundingRadius, yDim / 2.0, 0.0), 0.1));
                    }

                    if (Math.Abs(xDim / 2.0 - roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Segment3D(xDim / 2.0 - roundingRadius, yDim / 2.0, 0.0, - xDim / 2.0 + roundingRadius, yDim / 2.0, 0.0));
                    }

                    if (Math.Abs(roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Arc3D(new Point3D(- xDim / 2.0 + roundingRadius, yDim / 2.0 - roundingRadius, 0.0), new Point3D(- xDim / 2.0 + roundingRadius, yDim / 2.0, 0.0), new Point3D(- xDim / 2.0, yDim / 2.0 - roundingRadius, 0.0), 0.1));
                    }

                    if (Math.Abs(yDim / 2.0 - roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Segment3D(- xDim / 2.0, yDim / 2.0 - roundingRadius, 0.0, - xDim / 2.0, - yDim / 2.0 + roundingRadius, 0.0));
                    }

                    if (Math.Abs(roundingRadius) > 0.0001)
                    {
                        outline.Curves.Add(new Arc3D(new Point3D(- xDim / 2.0 + roundingRadius, - yDim / 2.0 + roundingRadius, 0.0), new Point3D(- xDim / 2.0, - yDim / 2.0 + roundingRadius, 0.0), new Point3D(- xDim / 2.0 + roundingRadius, - yDim / 2.0, 0.0), 0.1));
                    }

                    // The face is built from whatever curves were added. It is only reached when
                    // none of the conversions or constructors above threw.
                    result = new Face3D(outline);
                }
            }
            catch
            {
            }

            return result;
        }

        protected Face3D GetTrapeziumProfileDef(TrapeziumProfileDef profileDef)
        {
            return null;
        }




        #endregion




        #region IfcCurve

        /// <summary>
        /// Tries BoundedCurve, Conic, Line, OffsetCurve2D and OffsetCurve3D in that order, and the
        /// first non-null result wins. Later checks run only while the result is still null. So a
        /// curve whose matching handler returns null still falls through to the remaining type
        /// tests. A null or unrecognised curve yields null.
        /// </summary>
        protected Path3D GetCurve(Curve curve)
        {
            Path3D  result = null;

            if (curve != null)
            {
                if (result == null)
                {
                    if (curve is BoundedCurve)
                    {
                        result = GetBoundedCurve(curve as BoundedCurve);
                    }
                }

                if (result == null)
                {
                    if (curve is Conic)
                    {
                        result = GetConicCurve(curve as Conic);
                    }
                }

                if (result == null)
                {
                    if (curve is Line)
                    {
                        result = GetLineCurve(curve as Line);
                    }
                }

                if (result == null)
                {
                    if (curve is OffsetCurve2D)
                    {
                        result = GetOffset2DCurve(curve as OffsetCurve2D);
                    }
                }

                if (result == null)
                {
                    if (curve is OffsetCurve3D)
                    {
                        result = GetOffset3DCurve(curve as OffsetCurve3D);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Uses the same first-non-null dispatch as GetCurve, over CompositeCurve, PolyLine,
        /// TrimmedCurve and BSplineCurve.
        /// </summary>
        protected Path3D GetBoundedCurve(BoundedCurve curve)
        {
            Path3D result = null;

            if (curve != null)
            {
                if (result == null)
                {
                    if (curve is CompositeCurve)
                    {
                        result = GetCompositeCurve(curve as CompositeCurve);
                    }
                }

                if (result == null)
                {
                    if (curve is PolyLine)
                    {
                        result = GetPolyLineCurve(curve as PolyLine);
                    }
                }

                if (result == null)
                {
                    if (curve is TrimmedCurve)
                    {
                        result = GetTrimmedCurve(curve as TrimmedCurve);
                    }
                }

                if (result == null)
                {
                    if (curve is BSplineCurve)
                    {
                        result = GetBSplineCurve(curve as BSplineCurve);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the segment list is null or empty. Otherwise it always returns a
        /// Path3D, even an empty one if no segment resolved to any curves.
        /// </summary>
        protected Path3D GetCompositeCurve(CompositeCurve curve)
        {
            Path3D result = null;

            if (curve != null)
            {
                if (curve.Segments != null)
                {
                    if (curve.Segments.Count > 0)
                    {
                        result = new Path3D();

                        // Each segment's curves are appended in segment order, and segments that
                        // resolve to null or to no curves are skipped. The resulting path is the
                        // concatenation of its parts.
                        foreach (CompositeCurveSegment compositeCurveSegment in curve.Segments)
                        {
                            Path3D compositeCurveSegmentResult = GetCompositeCurveSegment(compositeCurveSegment);

                            if (compositeCurveSegmentResult != null)
                            {
                                if (compositeCurveSegmentResult.Curves != null)
                                {
                                    if (compositeCurveSegmentResult.Curves.Count > 0)
                                    {
                                        foreach (ICurve3D curveSegment in compositeCurveSegmentResult.Curves)
                                        {
                                            result.Curves.Add(curveSegment);
                                        }
                                    }
                                }
                            }
                        }

                        // UpdateCurves runs once, after all segments have been appended, so it
                        // sees the complete list of curves.
                        result.UpdateCurves(true);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves only the segment's parent curve, through the general GetCurve dispatch. This is
        /// where composite curves recurse into nested curves.
        /// </summary>
        protected Path3D GetCompositeCurveSegment(CompositeCurveSegment curve)
        {
            Path3D result = null;
            if (curve != null)
            {
                if (curve.ParentCurve != null)
                {
                    result = GetCurve(curve.ParentCurve);
                }
            }

            return result;
        }

        /// <summary>
        /// Needs at least two points, otherwise it returns null. For n points it adds segments from
        /// Points[k-1] to Points[k] for k = 1 to n-1. Points A, B, C give A→B and B→C.
        /// </summary>
        protected Path3D GetPolyLineCurve(PolyLine curve)
        {
            Path3D result = null;

            if (curve != null)
            {
                if (curve.Points != null)
                {
                    if (curve.Points.Count >= 2)
                    {
                        result = new Path3D();

                        // Points is read with zero-based indexing. The final pass, where index
                        // equals Count, is skipped by the continue below, because Points[Count]
                        // would be out of range.
                        for (int index = 1; index <= curve.Points.Count; ++index)
                        {
                            Point3D startPoint = null;
                            if (index == 1)
                            {
                                startPoint = GetCartesianPoint(curve.Points[1]);
                            }
                            else
                            {
                                if (index == curve.Points.Count)
                                {
                                    continue;
                                }
                                startPoint = GetCartesianPoint(curve.Points[index]);
                            }
                                
                            // Despite its name, endPoint is the previous point. Each segment
                            // therefore runs from Points[index-1] to Points[index].
                            Point3D endPoint = GetCartesianPoint(curve.Points[index - 1]);

                            // At this point index is always below Count, since the last pass has
                            // already continued. A segment is added whenever its two points
                            // compare unequal.
                            if (endPoint != startPoint && index < curve.Points.Count)
                            {
                                Segment3D line1 = new Segment3D(endPoint, startPoint);
                                result.Curves.Add(line1);
                            }
                            else
                            {
                                // Equal consecutive points are dropped, except when the polyline
                                // has exactly two points. In that case the single degenerate
                                // segment is kept, so the result still holds one curve.
                                if (endPoint == startPoint)
                                {
                                    if (curve.Points.Count == 2)
                                    {
                                        Segment3D line2 = new Segment3D(endPoint, startPoint);
                                        result.Curves.Add(line2);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
        #endregion




        #endregion
    }
}
