/*
 * Reorders, cleans and merges the curves of a three-dimensional path, mostly where two
 * neighbouring curves are both straight segments. OrderPath reverses segments in place so that
 * each one starts where the one before it ends. RemoveNullElements drops curves that have
 * collapsed to a point. Orient reverses the direction of travel when IsTrigo disagrees with the
 * requested flag. SuppressAlignments joins colinear neighbouring segments of a closed path into
 * one. All four read and replace the shared curves list, so the later methods see any reversals or
 * merges made by the earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    /// <summary>
    /// Path3D
    /// </summary>
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        /// <summary>
        /// Walks each curve together with the curve that follows it, and reverses segments in place
        /// so that consecutive segments meet end to start. A path whose Length exceeds 1e12 is left
        /// untouched.
        /// </summary>
        public override void OrderPath(double precision = 1e-06)
        {
            ICurve3D curveAfter = null;
            if (Length > 1e+12)
            {
                return;
            }
            if (curves.Count > 1)
            {
                // The loop runs to Count inclusive so that the last curve can be paired with the
                // first one, which closes the loop.
                for (var i = 1; i <= curves.Count; i++)
                {
                    // Despite its name, curveBefore holds the curve after currentCurve. It wraps
                    // to the first curve when currentCurve is the last one.
                    ICurve3D curveBefore = null;
                    if (i < curves.Count)
                    {
                        curveBefore = curves[i];
                    }
                    else
                    {
                        curveBefore = curves[0];
                    }

                    ICurve3D currentCurve = curves[i - 1];

                    // curveAfter is two places ahead of currentCurve and wraps to the first curve
                    // near the end of the list. It is only read in the check for more than two
                    // curves.
                    if (i < curves.Count - 1)
                    {
                        curveAfter = curves[i + 1];
                    }
                    else
                    {
                        curveAfter = curves[0];
                    }

                    // The wrap-around pairing of the last curve with the first is only processed
                    // when the path is closed.
                    if (i >= curves.Count)
                    {
                        if (i == curves.Count)
                        {
                            if (!IsClosed())
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (currentCurve is Segment3D)
                    {
                        if (curveBefore is Segment3D)
                        {
                            // If the next segment touches currentCurve only at its own end, the
                            // next segment is flipped. For example, with current (0,0)->(1,0) and
                            // next (2,0)->(1,0), the next becomes (1,0)->(2,0).
                            if (!curveBefore.StartPoint.Equals(currentCurve.EndPoint, precision) &&
                                 curveBefore.EndPoint.Equals(currentCurve.EndPoint, precision))
                            {
                                curveBefore.Reverse();
                            }

                            // The three checks run in order on curves that may already have been
                            // reversed. This one flips currentCurve when both segments start at
                            // the same point.
                            if (!curveBefore.StartPoint.Equals(currentCurve.EndPoint, precision) &&
                                 curveBefore.StartPoint.Equals(currentCurve.StartPoint, precision))
                            {
                                currentCurve.Reverse();
                            }

                            // Here the next segment ends where currentCurve starts, so the two run
                            // towards each other.
                            if (!curveBefore.EndPoint.Equals(currentCurve.EndPoint, precision) &&
                                 curveBefore.EndPoint.Equals(currentCurve.StartPoint, precision))
                            {
                                // With more than two curves, currentCurve is reversed only if it
                                // shares neither endpoint with curveAfter. These comparisons use
                                // the != operator rather than the precision overload.
                                if (curves.Count > 2)
                                {
                                    if (curveAfter.StartPoint != currentCurve.StartPoint &&
                                        curveAfter.EndPoint != currentCurve.EndPoint)
                                    {
                                        currentCurve.Reverse();
                                    }
                                }
                                else
                                {
                                    // With exactly two curves, the second segment is flipped
                                    // instead, except on the wrap-around pass.
                                    if (i < curves.Count)
                                    {
                                        curveBefore.Reverse();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RemoveNullElements
        /// </summary>
        public override void RemoveNullElements(double precision = 1e-06)
        {
            // Survivors are collected into a fresh path, and only that path's curve list is kept.
            // A path of zero or one curve is left unchanged.
            bool flag = false;
            Path3D path3D = new Path3D();
            if (curves.Count > 1)
            {
                for (int i = 0; i < curves.Count; i++)
                {
                    var curve = curves[i];

                    flag = false;

                    // Full circles are always kept. Any other curve whose start equals its end
                    // within precision counts as null.
                    if (curve.CurveType != CurveType.Circle)
                    {
                        if (curve.StartPoint.Equals(curve.EndPoint, precision))
                        {
                            flag = true;
                        }
                        else if (curve.CurveType == CurveType.Arc)
                        {
                            var arc = (Arc3D)curve;
                            // Arcs are also dropped when their sweep is under a fixed 1e-6
                            // radians. This threshold does not use the precision argument.
                            if (arc.AngleInRadians < 1e-06)
                            {
                                flag = true;
                            }
                        }
                    }

                    if (!flag)
                    {
                        path3D.Curves.Add(curve);
                    }
                }
                Curves = path3D.Curves;
            }
        }

        /// <summary>
        /// Sorts the path first, so that IsTrigo judges the sorted order. The path is rebuilt only
        /// when the result differs from trigo.
        /// </summary>
        public override void Orient(bool trigo)
        {
            SortAndOrient();

            if (IsTrigo() != trigo)
            {

                if (curves != null)
                {
                    List<ICurve3D> newPath = new List<ICurve3D>();
                    // Rebuilds the path from clones taken in reverse order. Reversing each segment
                    // as well turns a chain A->B, B->C into C->B, B->A.
                    for (int i = curves.Count - 1; i >= 0; i--)
                    {
                        ICurve3D curve = (ICurve3D)curves[i].Clone();
                        // Curves other than segments are cloned without being reversed. They are
                        // left to the AdjustCurves and SortAndOrient calls that follow.
                        if (curve is Segment3D)
                        {
                            curve.Reverse();
                        }
                        newPath.Add(curve);
                    }

                    curves = newPath;
                    AdjustCurves(1e-06);
                    SortAndOrient();
                    AdjustCurves(1e-06);
                }
            }
        }

        /// <summary>
        /// SuppressAlignments
        /// </summary>
        public override void SuppressAlignments(double precision = 1e-06)
        {
            Segment3D segment, segment2;
            Vector3D vectorA, vectorB;

            // Only closed paths are processed. Each segment is compared with the one after it,
            // wrapping from the last curve to the first.
            if (IsClosed(precision))
            {
                Path3D path3D = new Path3D();
                if (curves.Count > 1)
                {
                    for (var i = 1; i <= curves.Count; i++)
                    {
                        ICurve3D curveBefore = null;
                        if (i < curves.Count)
                        {
                            curveBefore = curves[i];
                        }
                        else
                        {
                            curveBefore = curves[0];
                        }

                        ICurve3D currentCurve = curves[i - 1];

                        if (currentCurve is Segment3D)
                        {
                            if (curveBefore is Segment3D)
                            {
                                segment = (Segment3D)currentCurve;

                                // The do/while(false) block lets break end the merge attempt early
                                // while still reaching the Add below.
                                do
                                {
                                    vectorA = segment.Direction;
                                    segment2 = (Segment3D)curveBefore;
                                    vectorB = segment2.Direction;
                                    vectorA.Normalize();
                                    vectorB.Normalize();

                                    // Directions are normalised so that colinearity is tested on
                                    // direction alone, with a tolerance of 0.001.
                                    if (!Vector3D.AreColinear(vectorA, vectorB, 0.001))
                                    {
                                        break;
                                    }

                                    // A merge also requires both curves to carry the same
                                    // ObjectData, so segments with different data stay separate
                                    // even when they are colinear.
                                    if (segment.StartPoint.DistanceTo(segment2) < precision &&
                                        currentCurve.ObjectData == curveBefore.ObjectData)
                                    {
                                        if (!isOpened || (isOpened && i < curves.Count))
                                        {
                                            // Two opposite colinear segments form a closed path
                                            // that folds back on itself. The second segment is
                                            // removed and the method returns at once.
                                            if (curves.Count == 2 && i == 1)
                                            {
                                                if (Vector3D.AreOpposite(vectorA, vectorB, 0.001))
                                                {
                                                    if (!isOpened)
                                                    {
                                                        curves.RemoveAt(1);
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        curves.RemoveAt(1);
                                                        return;
                                                    }
                                                }
                                            }
                                            // Stretches currentCurve over the next segment by
                                            // moving its end to the next segment's far end. For
                                            // example, (0,0)->(1,0) followed by (1,0)->(3,0)
                                            // becomes (0,0)->(3,0).
                                            if (currentCurve.EndPoint == curveBefore.StartPoint)
                                            {
                                                segment.EndPoint = curveBefore.EndPoint;
                                            }
                                            else if (currentCurve.EndPoint == curveBefore.EndPoint)
                                            {
                                                segment.EndPoint = curveBefore.StartPoint;
                                            }
                                            // On the wrap-around pass, the first curve has been
                                            // absorbed into the last one, so its copy is removed
                                            // from the front of the new path.
                                            if (i == curves.Count)
                                            {
                                                path3D.Curves.RemoveAt(0);
                                            }
                                            // Skips the absorbed segment so that it is not added
                                            // on its own. On the last pass, this also ends the
                                            // loop.
                                            i++;
                                        }
                                    }
                                }
                                while (false);
                            }
                        }
                        // currentCurve is added whether or not it was merged. A merge changes it
                        // in place through segment, which refers to the same object.
                        path3D.Curves.Add(currentCurve);
                    }
                    Curves = path3D.Curves;
                }
            }
        }
    }
}
