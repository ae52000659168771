/*
 * Path3D members that rewrite a path's curve list into a simpler equivalent, search for curves
 * that touch each other, test whether the path is flat, and sample points along it.
 * GetWithoutMultiArcs reads Curves and builds a new list in which touching arcs with the same
 * center and radius become one arc or a full circle. It then assigns that list back to Curves.
 * IsFollowing and IsFollowingOpposite search the curves field for a later curve that shares an
 * endpoint with a given one. IsPlanar takes a plane from the first curve and refines it as later
 * curves are met, and PointAt walks the curves by accumulated length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        #region Methods

        /// <summary>
        /// Kept curves are clones, so the curve objects in the old list are not modified. When the
        /// path is not a circle and has no arcs, newCurves stays the very list that was read and is
        /// assigned back unchanged.
        /// </summary>
        public override void GetWithoutMultiArcs(double precision = 1e-06)
        {
            List<ICurve3D> cs = Curves;
            List<ICurve3D> newCurves = cs;
            // A path forming a full circle collapses to one Circle3D. When the path is made of
            // arcs, the circle takes its plane, center and radius from the first curve, which must
            // then be an Arc3D or the cast throws.
            if (Utility.IsCircle(cs, precision))
            {
                newCurves = new List<ICurve3D>();
                if (cs.Count == 1 && cs[0].CurveType == CurveType.Circle)
                {
                    newCurves.Add((ICurve3D)(cs[0] as Circle3D).Clone());
                }
                else
                {
                    Arc3D arc0 = (Arc3D)cs[0];
                    Circle3D c = new Circle3D(arc0.Plane, arc0.Center, arc0.Radius);
                    newCurves.Add(c);
                    Arc3D arcN = (Arc3D)cs[cs.Count - 1];
                }
            }
            else
            {
                if (ContainArcs())
                {

                    int idx = 0;
                    // On a closed path, processing starts at the first non-arc curve, so arcs that
                    // wrap across the end and start of the list are visited one after another and
                    // can merge. An open path, or a closed path made only of arcs, starts at index
                    // 0.
                    if (!IsOpened)
                    {
                        for (int i = 0; i < cs.Count; i++)
                        {
                            if (cs[i].CurveType != CurveType.Arc)
                            {
                                idx = i;
                                break;
                            }
                        }
                    }

                    newCurves = new List<ICurve3D>();
                    Arc3D sav = null;
                    bool seg = false;
                    int ii = 0;
                    for (int i = 0; i < cs.Count; i++)
                    {
                        // The index wraps around: with idx 2 and 5 curves, i runs 0 to 4 and
                        // visits curves 2, 3, 4, 0, 1.
                        ICurve3D c = i + idx >= cs.Count ? cs[i + idx - cs.Count] : cs[i + idx];
                        ICurve3D current = (ICurve3D)c.Clone();
                        if (c.CurveType == CurveType.Arc)
                        {
                            seg = false;
                            Arc3D arc = (Arc3D)current;
                            if (sav != null)
                            {
                                // Merging requires the same center and radius within precision,
                                // plus a shared endpoint with sav, the last arc kept in newCurves.
                                if (arc.Center.Equals(sav.Center, precision) && Math.Abs(arc.Radius - sav.Radius) < precision)
                                {
                                    if (sav.StartPoint.Equals(arc.EndPoint, precision) || sav.EndPoint.Equals(arc.StartPoint, precision) ||
                                    sav.StartPoint.Equals(arc.StartPoint, precision) || sav.EndPoint.Equals(arc.EndPoint, precision))
                                    {
                                        Point3D start = null;
                                        Point3D fin = null;
                                        // Each case keeps the two far ends. For sav from A to B
                                        // and arc from B to C, the second case gives a new arc
                                        // from A to C in sav's plane.
                                        if (sav.StartPoint.Equals(arc.EndPoint, precision))
                                        {
                                            start = arc.StartPoint;
                                            fin = sav.EndPoint;

                                        }
                                        else if (sav.EndPoint.Equals(arc.StartPoint, precision))
                                        {
                                            start = sav.StartPoint;
                                            fin = arc.EndPoint;
                                        }
                                        else if (sav.StartPoint.Equals(arc.StartPoint, precision))
                                        {
                                            start = arc.EndPoint;
                                            fin = sav.EndPoint;

                                        }
                                        else if (sav.EndPoint.Equals(arc.EndPoint, precision))
                                        {
                                            start = sav.StartPoint;
                                            fin = arc.StartPoint;
                                        }
                                        if (start != null && fin != null)
                                        {
                                            sav = new Arc3D(sav.Plane, sav.Center, start, fin, 0.5);
                                            // The merged arc replaces sav's entry in newCurves and
                                            // becomes the new sav, so a following arc can extend
                                            // it further.
                                            newCurves[newCurves.Count - 1] = sav;
                                            continue;
                                        }

                                    }
                                }
                            }
                            // An arc that does not merge starts a new candidate run.
                            sav = arc;
                        }
                        else
                        {
                            if (!seg)
                            {
                                // A segment no longer than precision that comes right after an arc
                                // is dropped and sav is kept, so an arc after it can merge across
                                // the gap. This applies only before the index wraps. Because of
                                // the flag, only one such segment in a row is skipped; a second
                                // non-arc curve resets sav.
                                if (c.CurveType == CurveType.Segment)
                                {
                                    if (sav != null && c.Length <= precision)
                                    {
                                        if (i + idx < cs.Count)
                                        {
                                            seg = true;
                                            continue;
                                        }
                                    }
                                }
                            }
                            // Any other kept non-arc curve breaks the run, so arcs on either side
                            // of it never merge.
                            sav = null;
                        }

                        newCurves.Add(current);
                        ii++;
                        seg = false;
                    }
                }


            }
            // A merge chain that closed on itself leaves one arc whose ends coincide. It becomes a
            // circle built from the first Arc3D found in the original curves.
            if (newCurves != null && newCurves.Count == 1 && newCurves[0].CurveType == CurveType.Arc)
            {
                if (newCurves[0].StartPoint.Equals(newCurves[0].EndPoint, precision))
                {
                    for (int i = 0; i < cs.Count; i++)
                    {
                        ICurve3D c = cs[i];
                        if (c is Arc3D arc)
                        {

                            Circle3D c2 = new Circle3D(arc.Plane, arc.Center, arc.Radius);
                            newCurves = new List<ICurve3D>();
                            newCurves.Add(c2);
                            break;
                        }
                    }

                }
            }
            // On an untouched path this assigns the same list object that was read.
            Curves = newCurves;
        }

        /// <summary>
        /// Test if curves beginning with curve at index a and ending at curve at inedex b
        /// follows and are connected. If some curves at middle of the path are same oriented all precedent curves must also be same direction
        /// a must be less than b
        /// </summary>
        private bool IsFollowing(int a, int b, out int index, out bool rev, double precision = 0.01d)
        {
            // Returns the first curve after a, over the indices Utility.range yields up to b, that
            // shares an endpoint with curve a within precision. When none does, index is -1 and
            // rev is false.
            index = -1;
            rev = false;
            if (a < 0)
                return false;
            if (a >= curves.Count)
                return false;

            ICurve3D CA = curves[a];// no need to clone curve
            ICurve3D CB;
            foreach (int i in Utility.range(a + 1, b))
            {
                // An index past the end of the list ends the search with false instead of
                // throwing.
                if (i >= curves.Count)
                    return false;

                CB = (ICurve3D)curves[i].Clone();
                // The checks run in a fixed order with end-to-start first, and the first match
                // wins. rev is true exactly when the match is on CB's end point.
                if (CB.StartPoint.Equals(CA.EndPoint, precision))
                {
                    index = i;

                    return true;
                }
                if (CB.EndPoint.Equals(CA.EndPoint, precision))
                {
                    rev = true;
                    index = i;

                    return true;
                }

                if (CB.StartPoint.Equals(CA.StartPoint, precision))
                {
                    index = i;
                    return true;
                }
                if (CB.EndPoint.Equals(CA.StartPoint, precision))
                {
                    rev = true;
                    index = i;
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Test if curves beginning with curve at index a and ending at curve at inedex b
        /// follows and are connected. If some curves at middle of the path are opposed all precedent curves must also be opposed
        /// a must be less than b
        /// </summary>
        private bool IsFollowingOpposite(int a, int b, out int index, out bool rev, double precision = 0.01d)
        {
            // Same search as IsFollowing, but with a different check order and a different rule
            // for rev.
            index = -1;
            rev = false;
            if (a < 0)
                return false;
            if (a >= curves.Count)
                return false;

            ICurve3D CA = curves[a];// no need to clone curve
            ICurve3D CB;
            foreach (int i in Utility.range(a + 1, b))
            {
                if (i >= curves.Count)
                    return false;

                CB = (ICurve3D)curves[i].Clone();
                if (CB.StartPoint.Equals(CA.EndPoint, precision))
                {
                    index = i;
                    return true;
                }


                // A match of CB's end with CA's start always sets rev.
                if (CB.EndPoint.Equals(CA.StartPoint, precision))
                {
                    index = i;
                    rev = true;
                    if (CB is Segment3D && i == b)
                        rev = true;
                    return true;
                }

                if (CB.StartPoint.Equals(CA.StartPoint, precision))
                {
                    index = i;
                    return true;
                }
                // Here rev is set only when CB is a Segment3D and sits at index b. An end-to-end
                // match with any other curve leaves rev false.
                if (CB.EndPoint.Equals(CA.EndPoint, precision))
                {
                    index = i;
                    if (CB is Segment3D && i == b)
                        rev = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Convert to a path
        /// </summary>
        /// <returns></returns>
        public Path3D ToPath()
        {
            // Returns this instance itself, not a copy, so changes made through the result change
            // this path.
            return this;
        }

        /// <summary>
        /// Tells if the path is planar
        /// </summary>
        /// <param name="plane">Plane which this path lies in</param>
        /// <returns>True if all curve are located in same plane</returns>
        public bool IsPlanar(out PlanarSurface plane)
        {
            // An empty path returns false with plane null. The first curve supplies the starting
            // plane through its own IsPlanar; if it has none, the path is not planar.
            plane = null;
            if (curves.Count <= 0)
                return false;

            ICurve3D first = null;

            // index is the position at which the plane may still be refined. It starts at the
            // second curve and moves forward while segments stay colinear with the first segment.
            int index = 1;
            int i = -1;
            foreach (ICurve3D curve in curves)
            {
                i++;
                if (first == null)
                    first = curve;

                if (plane == null)
                {
                    if (curve.IsPlanar(out plane))
                        continue;
                    else
                    {
                        plane = null;
                        return false;
                    }
                }
                if (curve.IsInPlane(plane))
                {
                    if ((first != null) && (i == index))
                    {
                        if ((first is Segment3D) && (curve is Segment3D))
                        {
                            Segment3D fst = (Segment3D)first;
                            Segment3D sgt = (Segment3D)curve;
                            Vector3D f = new Vector3D(fst);
                            Vector3D s = new Vector3D(sgt);
                            // A colinear segment does not fix a plane, so refinement moves on to
                            // the next curve. Otherwise the plane is rebuilt through the current
                            // plane's point, with the cross product of both directions as normal.
                            if (Vector3D.AreColinear(f, s, 0.001))
                            {
                                index++;
                                continue;
                            }
                            else
                            {
                                Vector3D r = Vector3D.Cross(f, s);
                                plane = new PlanarSurface(plane.Point, r);
                                if (!curve.IsInPlane(plane))
                                {
                                    plane = null;
                                    return false;
                                }
                                continue;
                            }
                        }


                        // After a first segment, the arc's own plane replaces the one taken from
                        // the segment.
                        if (first is Segment3D && curve is Arc3D)
                        {
                            if (!curve.IsPlanar(out plane))
                            {
                                plane = null;
                                return false;
                            }

                            continue;
                        }
                    }
                }
                else
                {
                    // A curve outside the current plane can still pass if the plane can be rebuilt
                    // from the first curve and this one. Two segments use the cross product of
                    // their directions. A segment with an arc uses the cross product of the
                    // segment and the vector from that segment's start to the arc center. Any
                    // other pairing, or a curve still outside the rebuilt plane, fails.
                    if (first != null)
                    {
                        if ((first is Segment3D) && (curve is Segment3D))
                        {
                            Segment3D fst = (Segment3D)first;
                            Segment3D sgt = (Segment3D)curve;
                            Vector3D f = new Vector3D(fst);
                            Vector3D s = new Vector3D(sgt);
                            f.Normalize();
                            s.Normalize();
                            Vector3D r = Vector3D.Cross(f, s);
                            r.Normalize();

                            plane = new PlanarSurface(plane.Point, r);

                            if (!curve.IsInPlane(plane))
                            {
                                plane = null;
                                return false;
                            }
                            continue;
                        }
                        if (first is Segment3D && curve is Arc3D)
                        {
                            Segment3D d = (Segment3D)first;
                            Arc3D a = (Arc3D)curve;
                            Vector3D e = new Vector3D(d);
                            Vector3D f = new Vector3D(a.Center - d.StartPoint);
                            Vector3D r = Vector3D.Cross(e, f);
                            plane = new PlanarSurface(plane.Point, r);
                            if (!curve.IsInPlane(plane))
                            {
                                plane = null;
                                return false;
                            }
                            continue;
                        }
                        if (first is Arc3D && curve is Segment3D)
                        {
                            Arc3D a = first as Arc3D;
                            Segment3D s = curve as Segment3D;
                            Vector3D c = new Vector3D(s);
                            Vector3D d = new Vector3D(a.Center - s.StartPoint);
                            Vector3D r = Vector3D.Cross(d, c);
                            plane = new PlanarSurface(plane.Point, r);
                            if (!curve.IsInPlane(plane))
                            {
                                plane = null;
                                return false;
                            }
                            continue;
                        }

                    }
                    plane = null;

                    return false;
                }

            }

            // Flips the normal when IsTrigo fails for the found plane but holds for the flipped
            // one; otherwise the plane is kept as found.
            if (plane != null)
            {
                PlanarSurface other = (PlanarSurface)plane.Clone();
                other.FlipNormal();
                if (!IsTrigo(plane))
                {
                    if (IsTrigo(other))
                    {
                        plane = other;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Tells if all curves are in the plane
        /// </summary>
        public bool IsInPlane(PlanarSurface plane)
        {
            // A null or empty curve list gives false. A curve outside the plane is retried against
            // a plane with the same normal through that curve's start. Curves lying in parallel
            // planes therefore pass, and each curve is checked on its own.
            if ((curves != null) && (curves.Count > 0))
            {
                foreach (ICurve3D curve in curves)
                {
                    if (!curve.IsInPlane(plane))
                    {
                        PlanarSurface plane2 = new PlanarSurface(curve.StartPoint, plane.Normal);
                        if (!curve.IsInPlane(plane2))
                            return false;
                    }

                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Return the point at the specified parameter
        /// </summary>
        public Point3D PointAt(double t)
        {
            // t is a fraction of the total length, from 0 at the start to 1 at the end. Any value
            // outside that range throws ArgumentException.
            if (t < 0 || t > 1)
                throw new ArgumentException("Couldn't be out of [0, 1]");

            if (curves.Count > 0)
            {
                // An empty path or a path of zero length returns null.
                double len = Length;
                if (len > 0)
                {
                    double u = len * t;
                    double s = 0.0;
                    int i = 0;
                    double sum = 0.0;
                    // Walks the curves summing lengths until the target length u falls within
                    // curve i, then maps the remainder to that curve's own parameter. Example:
                    // lengths 3 and 1 with t 0.9 give u = 3.6; the first curve ends at 3, so the
                    // second curve gets (3.6 - 3) / 1 = 0.6.
                    while (i < curves.Count)
                    {
                        double clen = ((ICurve3D)curves[i].Clone()).Length;
                        s = s + clen;
                        // Zero-length curves are skipped, so the division by clen never divides by
                        // zero.
                        if (u <= s && clen > 0)
                        {
                            double l = u - sum;

                            return curves[i].PointAt(l / clen);
                        }

                        sum += clen;
                        i++;
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
