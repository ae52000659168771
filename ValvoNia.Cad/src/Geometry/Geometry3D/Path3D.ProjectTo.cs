/*
 * Extends Path3D with members that pass a projection plane to every curve, count and test the
 * kinds of curve in the path, collapse a path that forms a circle into a single Circle3D, and
 * recognise three outline shapes: a slot, a bean slot and a rounded rectangle. The shape tests
 * start from GetCurvesByType, which groups curves by CurveType in path order. They then compare
 * diameters, lengths or arc angles within 0.1, walk the closed loop to check that segments and
 * arcs alternate, and build a helper path of segments to ask IsRectangle. IsSlot works on a clone,
 * while ToCircle replaces the curves list itself.
 */
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        /// <summary>
        /// Does nothing when curves is null or empty; otherwise each curve's own ProjectTo receives
        /// the plane, in list order.
        /// </summary>
        public void ProjectTo(PlanarSurface plane)
        {
            if (curves != null && curves.Count > 0) {
                foreach (var curve in curves)
                    curve.ProjectTo(plane);
            }
        }



        /// <summary>
        /// Counts only curves of type Arc, so a Circle curve adds nothing; a null or empty list
        /// gives 0.
        /// </summary>
        public int NbOfArcs()
        {
            int cmpt = 0;
            if (curves != null && curves.Count > 0)
            {
                foreach (var curve in curves)
                    if (curve.CurveType == CurveType.Arc)
                        cmpt++;
            }
            return cmpt;
        }
        /// <summary>
        /// Returns true when every curve is an Arc or a Circle, and also for an empty list because
        /// the loop never runs; there is no null check here, so a null list throws
        /// NullReferenceException.
        /// </summary>
        public bool ContainArcsOnly()
        {
            bool value = true;
            foreach (var curve in curves)
            {
                if (curve.CurveType != CurveType.Arc && curve.CurveType != CurveType.Circle)
                {
                    value = false;
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Stops at the first Segment found; an empty list gives false.
        /// </summary>
        public bool ContainSegments()
        {
            bool value = false;
            foreach (var curve in curves)
            {
                if (curve.CurveType == CurveType.Segment)
                {
                    value = true;
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Same counting as NbOfArcs but for Segment curves; null or empty gives 0.
        /// </summary>
        public int NbOfSegments()
        {
            int cmpt = 0;
            if (curves != null && curves.Count > 0)
            {
                foreach (var curve in curves)
                    if (curve.CurveType == CurveType.Segment)
                        cmpt++;
            }
            return cmpt;
        }
        /// <summary>
        /// Stops at the first non-Segment curve; an empty list gives true because the loop never
        /// runs.
        /// </summary>
        public bool ContainSegmentsOnly()
        {
            bool value = true;
            foreach (var curve in curves)
            {
                if (curve.CurveType != CurveType.Segment)
                {
                    value = false;
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Acts only when IsCircle(precision) holds and the path has more than one curve, so a
        /// single-curve path is left as it is.
        /// </summary>
        public override void ToCircle(double precision = 1e-6)
        {
            if (IsCircle(precision))
            {
                //changer son type
                if (curves!=null && curves.Count>1)
                {
                    // The first curve must be an Arc3D or the cast throws InvalidCastException;
                    // its plane, center and radius define the circle, and its ObjectData is
                    // carried over to the new curve.
                    var arc = (Arc3D)curves[0];
                    var ret = new Circle3D(arc.Plane, arc.Center, arc.Radius);
                    ret.ObjectData = arc.ObjectData;
                    curves = new List<ICurve3D>() { ret };
                }
            }
        }

        /// <summary>
        /// The tests run on a clone reduced with GetWithoutMultiArcs, so the path itself is never
        /// changed. The clone passes when it holds exactly two arcs and two segments, the arc
        /// diameters agree within 0.1 and the segment lengths within 0.1, segments and arcs
        /// alternate around the loop, the chords of all curves form a rectangle, and the first
        /// arc's chord equals its diameter. Example: arcs of diameter 10 and segments of length 30
        /// give chords 30, 10, 30, 10, which form a 30 by 10 rectangle.
        /// </summary>
        public bool IsSlot()
        {
            var clone = (Clone() as Path3D);
            clone.GetWithoutMultiArcs(1e-6);
            var dic = clone.GetCurvesByType();
            // Two keys with two arcs and two segments means the clone holds exactly four curves.
            if (dic.Count == 2 && dic.ContainsKey(CurveType.Arc) && dic[CurveType.Arc].Count == 2)
            {
                if (dic.ContainsKey(CurveType.Segment) && dic[CurveType.Segment].Count == 2)
                {
                    var arc1 = (Arc3D)dic[CurveType.Arc][0];
                    var arc2 = (Arc3D)dic[CurveType.Arc][1];
                    if (Math.Abs(arc1.Diameter - arc2.Diameter) < 0.1)
                    {
                        var segment1 = (Segment3D)dic[CurveType.Segment][0];
                        var segment2 = (Segment3D)dic[CurveType.Segment][1];
                        if (Math.Abs(segment1.Length - segment2.Length) < 0.1)
                        {
                            var listOfSegments = new List<ICurve3D>();
                            bool segOk = true;
                            ICurve3D c1 = null;
                            ICurve3D c2 = null;
                            var index = 0;
                            // Each curve is compared with the next one, and the last with the
                            // first, so the path is treated as closed; every curve's chord from
                            // StartPoint to EndPoint is collected for the rectangle test.
                            do
                            {
                                c1 = clone.Curves[index];
                                if (index != clone.Curves.Count - 1)
                                    c2 = clone.Curves[index + 1];
                                else
                                    c2 = clone.Curves[0];

                                listOfSegments.Add(new Segment3D(c1.StartPoint, c1.EndPoint));
                                // A segment must be followed by an arc and an arc by a segment.
                                // The throw for any other type cannot be reached here because the
                                // dictionary checks already allow only arcs and segments.
                                if (c1.CurveType == CurveType.Segment && c2.CurveType != CurveType.Arc)
                                {
                                    segOk = false;
                                    break;
                                }
                                else if (c1.CurveType == CurveType.Arc && c2.CurveType != CurveType.Segment)
                                {
                                    segOk = false;
                                    break;
                                }
                                else if (c1.CurveType != CurveType.Arc && c1.CurveType != CurveType.Segment)
                                    throw new InvalidOperationException();
                                index++;
                            } while (index < clone.Curves.Count);
                            if (segOk)
                            {
                                // The four chords are tested as a rectangle; for a slot the arc
                                // chords are the short sides.
                                var path = new Path3D(listOfSegments, false);
                                if (!path.IsRectangle())
                                    segOk = false;
                            }

                            // An arc's chord equals its diameter only when the arc is a half
                            // circle, so this accepts half-round ends, within 0.001; only the
                            // first arc is checked this way.
                            if (segOk && Math.Abs(Point3D.Distance(arc1.StartPoint, arc1.EndPoint, 8) - arc1.Diameter) > 0.001)
                                segOk = false;

                            return segOk;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Needs exactly four arcs, taken in path order, and other curve types are not examined.
        /// Two pairings are tried: first arcs 1 and 3 share a diameter while arcs 2 and 4 share a
        /// center, then the roles are swapped. The reported Diameter is that of the matching pair,
        /// and 0 on failure.
        /// </summary>
        public bool IsBeanSlot(out double Diameter)
        {
            Diameter = 0;
            bool isBeanSlot = false;

            var dic = GetCurvesByType();

            if (dic.Count >= 1)
            {
                if (dic.ContainsKey(CurveType.Arc))
                {

                    if (dic[CurveType.Arc].Count == 4)
                    {
                        var arc1 = (Arc3D)dic[CurveType.Arc][0];
                        var arc2 = (Arc3D)dic[CurveType.Arc][1];
                        var arc3 = (Arc3D)dic[CurveType.Arc][2];
                        var arc4 = (Arc3D)dic[CurveType.Arc][3];
                        if (Math.Abs(arc1.Diameter - arc3.Diameter) < 0.1)
                        {
                            if (arc2.Center.Equals(arc4.Center, 0.0001))
                            {
                                // Passes when |d2 − d4| − |d1| − |d3| is below 0.1. Example: d1 =
                                // d3 = 10, d2 = 40, d4 = 20 gives 20 − 10 − 10 = 0, so Diameter
                                // becomes 10.
                                if (Math.Abs(arc2.Diameter - arc4.Diameter) - Math.Abs(arc1.Diameter) - Math.Abs(arc3.Diameter) < 0.1)
                                {
                                    Diameter = arc1.Diameter;
                                    return true;
                                }
                            }
                        }
                        // Reached only when the first pairing fails; arcs 2 and 4 now play the
                        // role of the end arcs and arcs 1 and 3 must be concentric.
                        if ((Math.Abs(arc2.Diameter - arc4.Diameter) < 0.1))
                        {
                            if (arc1.Center.Equals(arc3.Center, 0.0001))
                            {
                                if (Math.Abs(arc1.Diameter - arc3.Diameter) - Math.Abs(arc2.Diameter) - Math.Abs(arc4.Diameter) < 0.1)
                                {
                                    Diameter = arc2.Diameter;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Every false result leaves Diameter at 0.
            Diameter = 0;
            return isBeanSlot;
        }

        /// <summary>
        /// Accepts either four arcs with four segments, or a path whose only curve type is Segment
        /// with exactly four of them; in both cases the decision ends with IsRectangle on a helper
        /// path.
        /// </summary>
        public bool IsRoundedRectangle()
        {
            //on recherche un path composé de 8 curves dont 4 arcs a 90°, 4 segments
            bool isRounded = false;
            var dic = GetCurvesByType();
            // The dic.Count == 1 branch still requires that single type to be Segment, checked
            // just below.
            if ((dic.Count == 2 && dic.ContainsKey(CurveType.Arc) && dic[CurveType.Arc].Count == 4) || (dic.Count == 1))
            {
                if (dic.ContainsKey(CurveType.Segment))
                {
                    if (dic[CurveType.Segment].Count == 4)
                    {
                        var list1 = new List<ICurve3D>();
                        bool segOk = true;

                        if (dic.Count == 2)
                        {
                            var arc1 = (Arc3D)dic[CurveType.Arc][0];
                            var arc2 = (Arc3D)dic[CurveType.Arc][1];
                            var arc3 = (Arc3D)dic[CurveType.Arc][2];
                            var arc4 = (Arc3D)dic[CurveType.Arc][3];

                            //les quatre arcs doivent avoir le même diamètre
                            if (Math.Abs(arc1.Diameter - arc2.Diameter) < 0.1
                                && Math.Abs(arc3.Diameter - arc4.Diameter) < 0.1
                                && Math.Abs(arc1.Diameter - arc3.Diameter) < 0.1)
                            {
                                //chaque arc doit faire 90°
                                if (Math.Abs(Math.Abs(arc1.AngleInRadians) - Math.PI / 2) < 0.1
                                    && Math.Abs(Math.Abs(arc2.AngleInRadians) - Math.PI / 2) < 0.1
                                    && Math.Abs(Math.Abs(arc3.AngleInRadians) - Math.PI / 2) < 0.1
                                    && Math.Abs(Math.Abs(arc4.AngleInRadians) - Math.PI / 2) < 0.1)
                                {
                                    //ensuite, si l'hypothetique rounded n'est pas fait à la suite on considère que ce n'est pas une belle forme: pas de combinaison d'arcs
                                    ICurve3D c1 = null;
                                    ICurve3D c2 = null;
                                    var index = 0;
                                    // Same closed-loop alternation walk as in IsSlot, run on this
                                    // path's own Curves.
                                    do
                                    {
                                        c1 = Curves[index];
                                        if (index != Curves.Count - 1)
                                            c2 = Curves[index + 1];
                                        else
                                            c2 = Curves[0];

                                        if (c1.CurveType == CurveType.Segment && c2.CurveType != CurveType.Arc)
                                        {
                                            segOk = false;
                                            break;
                                        }
                                        else if (c1.CurveType == CurveType.Arc && c2.CurveType != CurveType.Segment)
                                        {
                                            segOk = false;
                                            break;
                                        }
                                        else if (c1.CurveType != CurveType.Arc && c1.CurveType != CurveType.Segment)
                                            throw new InvalidOperationException();

                                        index++;
                                    } while (index < Curves.Count);

                                    if (segOk)
                                    {
                                        //on les relie
                                        list1.Add(new Segment3D(arc1.Center, arc2.Center));
                                        list1.Add(new Segment3D(arc2.Center, arc3.Center));
                                        list1.Add(new Segment3D(arc3.Center, arc4.Center));
                                        list1.Add(new Segment3D(arc4.Center, arc1.Center));
                                    }
                                }
                            }
                        }
                        //sans arcs: on relie les extrémités des Segments => si cela fait un path rectangle on garde...
                        else
                        {
                            // With segments only, each chord is the segment itself, so the four
                            // original segments are tested as a rectangle.
                            for (int i = 0; i < Curves.Count; i++)
                                list1.Add(new Segment3D(Curves[i].StartPoint, Curves[i].EndPoint));
                        }

                        if (segOk)
                        {
                            var path = new Path3D(list1, false);
                            if (!path.IsRectangle())
                                segOk = false;
                        }

                        isRounded = segOk;

                    }
                }
            }
            return isRounded;
        }

        /// <summary>
        /// Keys exist only for the curve types present, and each list keeps the path's order, which
        /// the shape tests rely on when they index arcs 1 to 4. There is no null check on curves,
        /// so a null list throws here.
        /// </summary>
        public Dictionary<CurveType, List<ICurve3D>> GetCurvesByType()
        {
            var dic = new Dictionary<CurveType, List<ICurve3D>>();
            foreach (var c in curves)
            {
                if (dic.ContainsKey(c.CurveType))
                    dic[c.CurveType].Add(c);
                else
                {
                    var list = new List<ICurve3D>();
                    list.Add(c);
                    dic.Add(c.CurveType, list);
                }
            }
            return dic;
        }
    }
}
