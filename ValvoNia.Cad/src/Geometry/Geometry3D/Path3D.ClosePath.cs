/*
 * Path3D members that join small gaps between neighbouring curves and test the shape of the path.
 * ClosePath walks each pair of consecutive curves, the last paired with the first, and measures
 * the four endpoint-to-endpoint distances between them. When the nearest gap is nonzero and some
 * distance falls under the tolerance, it inserts a bridging Segment3D into the shared curves list
 * and finally reports IsClosed. IsValid, IsRectangle, IsCircle, ContainArcs and ToVector only read
 * curves, so running ClosePath first can change what they return.
 */
using ValvoNia.Single;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        // ## public methods ##

        /// <summary>
        /// Close the path
        /// </summary>
        /// <param name="precision"></param>
        /// <returns></returns>
        public override bool ClosePath(double precision = 0.000001)
        {
            // When Length exceeds 1e12 the method returns false before any curve is looked at, so
            // an oversized path is never modified.
            if (Length > 1000000000000) return false;
            // A null or empty curve list skips the joining pass entirely, and the result then
            // comes only from IsClosed.
            if (curves != null && curves.Count > 0)
            {
                // i runs to Count inclusive so the last iteration pairs the final curve with
                // curves[0]. Count is read again on each pass, so every inserted bridge lengthens
                // the loop. After an insert at i, the next pass pairs the new segment with the old
                // curveB, which has moved up to i + 1.
                for (int i = 1; i < curves.Count + 1; i++)
                {
                    ICurve3D curveA, curveB;

                    // I want to intersect the last with the first
                    curveB = ((i < curves.Count) ? curves[i] : curves[0]);

                    // curveA is always the curve just before index i. Inserting at i therefore
                    // places a bridge between curveA and curveB, or at the end of the list when
                    // curveB wrapped to the first curve.
                    curveA = curves[i - 1];

                    Segment3D segmentA, segmentB;
                    Arc3D arcA, arcB;

                    // intersect segment - segment
                    if (curveA is Segment3D)
                    {
                        if (curveB is Segment3D)
                        {
                            segmentA = (Segment3D)curveA;
                            segmentB = (Segment3D)curveB;

                            // The d_ values come from Distance called with 8 as its last argument
                            // and the t_ values from the same call with 0. In each d/t name,
                            // sp1/ep1 is curveB's start/end and sp0/ep0 is curveA's start/end.
                            double d_sp1_ep0, d_ep1_sp0, d_sp1_sp0, d_ep1_ep0, t_sp1_ep0, t_ep1_sp0, t_sp1_sp0, t_ep1_ep0;

                            d_sp1_ep0 = Point3D.Distance(segmentB.StartPoint, segmentA.EndPoint, 8);
                            d_ep1_sp0 = Point3D.Distance(segmentB.EndPoint, segmentA.StartPoint, 8);

                            d_sp1_sp0 = Point3D.Distance(segmentB.StartPoint, segmentA.StartPoint, 8);
                            d_ep1_ep0 = Point3D.Distance(segmentB.EndPoint, segmentA.EndPoint, 8);

                            t_sp1_ep0 = Point3D.Distance(segmentB.StartPoint, segmentA.EndPoint, 0);
                            t_ep1_sp0 = Point3D.Distance(segmentB.EndPoint, segmentA.StartPoint, 0);

                            t_sp1_sp0 = Point3D.Distance(segmentB.StartPoint, segmentA.StartPoint, 0);
                            t_ep1_ep0 = Point3D.Distance(segmentB.EndPoint, segmentA.EndPoint, 0);

                            // This override runs only when precision is exactly the default
                            // 0.000001, and only when none of the four t distances is zero.
                            if (precision == 0.000001)
                                if (t_sp1_ep0 != 0 && t_ep1_sp0 != 0 && t_sp1_sp0 != 0 && t_ep1_ep0 != 0)
                                {
                                    // A d distance that came out as 0 while its t counterpart is
                                    // positive is replaced by t, but only when t exceeds 1E-07.
                                    // Example: d = 0 and t = 5E-07 gives d = 5E-07, which then
                                    // passes the window test below. With t = 5E-08, d stays 0 and
                                    // blocks insertion.
                                    if (d_sp1_ep0 == 0 && t_sp1_ep0 > 0 || d_ep1_sp0 == 0 && t_ep1_sp0 > 0 ||
                                        d_sp1_sp0 == 0 && t_sp1_sp0 > 0 || d_ep1_ep0 == 0 && t_ep1_ep0 > 0)
                                    {
                                        if (d_sp1_ep0 == 0 && t_sp1_ep0 > 0 && t_sp1_ep0 > 1E-07)
                                            d_sp1_ep0 = t_sp1_ep0;
                                        if (d_ep1_sp0 == 0 && t_ep1_sp0 > 0 && t_ep1_sp0 > 1E-07)
                                            d_ep1_sp0 = t_ep1_sp0;
                                        if (d_sp1_sp0 == 0 && t_sp1_sp0 > 0 && t_sp1_sp0 > 1E-07)
                                            d_sp1_sp0 = t_sp1_sp0;
                                        if (d_ep1_ep0 == 0 && t_ep1_ep0 > 0 && t_ep1_ep0 > 1E-07)
                                            d_ep1_ep0 = t_ep1_ep0;
                                    }
                                }

                            // At least one of the four distances must lie strictly between 1E-08
                            // and precision. With precision at or below 1E-08 the window is empty
                            // and no bridge is ever added for this pair.
                            if (d_sp1_ep0 < precision && d_sp1_ep0 > 1E-08 || d_ep1_sp0 < precision && d_ep1_sp0 > 1E-08 ||
                                d_sp1_sp0 < precision && d_sp1_sp0 > 1E-08 || d_ep1_ep0 < precision && d_ep1_ep0 > 1E-08)
                            {
                                // All four distances must be nonzero. As soon as any pair of
                                // endpoints coincides exactly, the two curves count as joined and
                                // nothing is inserted.
                                if (d_sp1_ep0 != 0 && d_ep1_sp0 != 0 && d_sp1_sp0 != 0 && d_ep1_ep0 != 0)
                                {
                                    // The dictionary sorts the distances ascending and maps each
                                    // to a code naming its endpoint pair. In this block, 1 is B
                                    // start–A end, 2 is B end–A start, 3 is start–start and 4 is
                                    // end–end. Equal distances keep only the first code added, so
                                    // a tie resolves to the lower code.
                                    SortedDictionary<double, int> dic = new SortedDictionary<double, int>();

                                    if (!dic.ContainsKey(d_sp1_ep0) && d_sp1_ep0 > 0)
                                    {
                                        dic.Add(d_sp1_ep0, 1);
                                    }
                                    if (!dic.ContainsKey(d_ep1_sp0) && d_ep1_sp0 > 0)
                                    {
                                        dic.Add(d_ep1_sp0, 2);
                                    }
                                    if (!dic.ContainsKey(d_sp1_sp0) && d_sp1_sp0 > 0)
                                    {
                                        dic.Add(d_sp1_sp0, 3);
                                    }
                                    if (!dic.ContainsKey(d_ep1_ep0) && d_ep1_ep0 > 0)
                                    {
                                        dic.Add(d_ep1_ep0, 4);
                                    }

                                    // The first value enumerated is the code of the smallest
                                    // distance. That may be a gap under 1E-08, as long as some
                                    // other distance met the window. Example: distances 4E-07,
                                    // 3.0, 2.5 and 0.9 pick code 1, bridging A's end to B's start.
                                    var enumer = dic.Values.GetEnumerator();
                                    enumer.MoveNext();

                                    if (enumer.Current == 1)
                                    {
                                        // Each bridge is built from Clone() results of the
                                        // endpoints rather than the endpoint objects held by the
                                        // neighbouring curves.
                                        curves.Insert(i, new Segment3D(segmentA.EndPoint.Clone() as Point3D, segmentB.StartPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 2)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.StartPoint.Clone() as Point3D, segmentB.EndPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 3)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.StartPoint.Clone() as Point3D, segmentB.StartPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 4)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.EndPoint.Clone() as Point3D, segmentB.EndPoint.Clone() as Point3D));
                                    }
                                }
                            }
                        }
                    }

                    // intersect arc - arc 2d
                    if (curveA is Arc3D)
                    {
                        // The arc–arc case differs from the segment cases in two ways. Its lower
                        // bound is 1E-07 instead of 1E-08, and a bridge shorter than 6E-07 is
                        // removed again right after insertion.
                        if (curveB is Arc3D)
                        {
                            arcA = (Arc3D)curveA;
                            arcB = (Arc3D)curveB;

                            // Here sp0/ep0 belong to arcA (curveA) and sp1/ep1 to arcB (curveB),
                            // so the code numbering below is not the segment block's. Code 1 is A
                            // start–B end and code 2 is A end–B start.
                            double d_sp0_ep1, d_ep0_sp1, d_sp0_sp1, d_ep0_ep1, t_sp0_ep1, t_ep0_sp1, t_sp0_sp1, t_ep0_ep1;

                            d_sp0_ep1 = Point3D.Distance(arcA.StartPoint, arcB.EndPoint, 8);
                            d_ep0_sp1 = Point3D.Distance(arcA.EndPoint, arcB.StartPoint, 8);

                            d_sp0_sp1 = Point3D.Distance(arcA.StartPoint, arcB.StartPoint, 8);
                            d_ep0_ep1 = Point3D.Distance(arcA.EndPoint, arcB.EndPoint, 8);

                            t_sp0_ep1 = Point3D.Distance(arcA.StartPoint, arcB.EndPoint, 0);
                            t_ep0_sp1 = Point3D.Distance(arcA.EndPoint, arcB.StartPoint, 0);

                            t_sp0_sp1 = Point3D.Distance(arcA.StartPoint, arcB.StartPoint, 0);
                            t_ep0_ep1 = Point3D.Distance(arcA.EndPoint, arcB.EndPoint, 0);

                            // The same rule as in the segment case applies: at the default
                            // precision, a d of 0 takes its t value when t exceeds 1E-07.
                            if (precision == 0.000001)
                                if (t_sp0_ep1 != 0 && t_ep0_sp1 != 0 && t_sp0_sp1 != 0 && t_ep0_ep1 != 0)
                                {
                                    if (d_sp0_ep1 == 0 && t_sp0_ep1 > 0 || d_ep0_sp1 == 0 && t_ep0_sp1 > 0 ||
                                        d_sp0_sp1 == 0 && t_sp0_sp1 > 0 || d_ep0_ep1 == 0 && t_ep0_ep1 > 0)
                                    {
                                        if (d_sp0_ep1 == 0 && t_sp0_ep1 > 0 && t_sp0_ep1 > 1E-07)
                                            d_sp0_ep1 = t_sp0_ep1;
                                        if (d_ep0_sp1 == 0 && t_ep0_sp1 > 0 && t_ep0_sp1 > 1E-07)
                                            d_ep0_sp1 = t_ep0_sp1;
                                        if (d_sp0_sp1 == 0 && t_sp0_sp1 > 0 && t_sp0_sp1 > 1E-07)
                                            d_sp0_sp1 = t_sp0_sp1;
                                        if (d_ep0_ep1 == 0 && t_ep0_ep1 > 0 && t_ep0_ep1 > 1E-07)
                                            d_ep0_ep1 = t_ep0_ep1;
                                    }
                                }

                            // Distances must lie strictly between 1E-07 and precision. At the
                            // default precision of 1E-06 that leaves the window (1E-07, 1E-06).
                            if (d_sp0_ep1 < precision && d_sp0_ep1 > 1E-07 || d_ep0_sp1 < precision && d_ep0_sp1 > 1E-07 ||
                                d_sp0_sp1 < precision && d_sp0_sp1 > 1E-07 || d_ep0_ep1 < precision && d_ep0_ep1 > 1E-07)
                            {
                                if (d_sp0_ep1 != 0 && d_ep0_sp1 != 0 && d_sp0_sp1 != 0 && d_ep0_ep1 != 0)
                                {
                                    // The smallest of the four positive distances picks the
                                    // endpoint pair to bridge, and on equal distances the first
                                    // code added wins.
                                    SortedDictionary<double, int> dic = new SortedDictionary<double, int>();

                                    if (!dic.ContainsKey(d_sp0_ep1) && d_sp0_ep1 > 0)
                                    {
                                        dic.Add(d_sp0_ep1, 1);
                                    }
                                    if (!dic.ContainsKey(d_ep0_sp1) && d_ep0_sp1 > 0)
                                    {
                                        dic.Add(d_ep0_sp1, 2);
                                    }
                                    if (!dic.ContainsKey(d_sp0_sp1) && d_sp0_sp1 > 0)
                                    {
                                        dic.Add(d_sp0_sp1, 3);
                                    }
                                    if (!dic.ContainsKey(d_ep0_ep1) && d_ep0_ep1 > 0)
                                    {
                                        dic.Add(d_ep0_ep1, 4);
                                    }

                                    var enumer = dic.Values.GetEnumerator();
                                    enumer.MoveNext();

                                    if (enumer.Current == 1)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.StartPoint.Clone() as Point3D, arcB.EndPoint.Clone() as Point3D));
                                        // The insert is undone when the new segment's Length is
                                        // below 6E-07. Example: a bridge measuring 4E-07 is added
                                        // and then removed, leaving the list and Count as they
                                        // were before this pair.
                                        if (curves[i].Length < 0.0000006)
                                        {
                                            curves.RemoveAt(i);
                                        }
                                    }
                                    else if (enumer.Current == 2)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.EndPoint.Clone() as Point3D, arcB.StartPoint.Clone() as Point3D));
                                        if (curves[i].Length < 0.0000006)
                                        {
                                            curves.RemoveAt(i);
                                        }
                                    }
                                    else if (enumer.Current == 3)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.StartPoint.Clone() as Point3D, arcB.StartPoint.Clone() as Point3D));
                                        if (curves[i].Length < 0.0000006)
                                        {
                                            curves.RemoveAt(i);
                                        }
                                    }
                                    else if (enumer.Current == 4)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.EndPoint.Clone() as Point3D, arcB.EndPoint.Clone() as Point3D));
                                        if (curves[i].Length < 0.0000006)
                                        {
                                            curves.RemoveAt(i);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // intersect arc - segment 2D
                    if (curveA is Arc3D)
                    {
                        // Arc followed by segment uses the 1E-08 lower bound of the segment case
                        // and keeps every bridge it inserts, however short.
                        if (curveB is Segment3D)
                        {
                            arcA = (Arc3D)curveA;
                            segmentB = (Segment3D)curveB;

                            // sp0/ep0 refer to arcA (curveA) and sp1/ep1 to segmentB (curveB).
                            // Code 1 therefore bridges the arc's end to the segment's start.
                            double d_sp1_ep0, d_ep1_sp0, d_sp1_sp0, d_ep1_ep0, t_sp1_ep0, t_ep1_sp0, t_sp1_sp0, t_ep1_ep0;

                            d_sp1_ep0 = Point3D.Distance(segmentB.StartPoint, arcA.EndPoint, 8);
                            d_ep1_sp0 = Point3D.Distance(segmentB.EndPoint, arcA.StartPoint, 8);

                            d_sp1_sp0 = Point3D.Distance(segmentB.StartPoint, arcA.StartPoint, 8);
                            d_ep1_ep0 = Point3D.Distance(segmentB.EndPoint, arcA.EndPoint, 8);

                            t_sp1_ep0 = Point3D.Distance(segmentB.StartPoint, arcA.EndPoint, 0);
                            t_ep1_sp0 = Point3D.Distance(segmentB.EndPoint, arcA.StartPoint, 0);

                            t_sp1_sp0 = Point3D.Distance(segmentB.StartPoint, arcA.StartPoint, 0);
                            t_ep1_ep0 = Point3D.Distance(segmentB.EndPoint, arcA.EndPoint, 0);

                            // Same default-precision substitution: each zero d takes its t value
                            // when t exceeds 1E-07.
                            if (precision == 0.000001)
                                if (t_sp1_ep0 != 0 && t_ep1_sp0 != 0 && t_sp1_sp0 != 0 && t_ep1_ep0 != 0)
                                {
                                    if (d_sp1_ep0 == 0 && t_sp1_ep0 > 0 || d_ep1_sp0 == 0 && t_ep1_sp0 > 0 ||
                                        d_sp1_sp0 == 0 && t_sp1_sp0 > 0 || d_ep1_ep0 == 0 && t_ep1_ep0 > 0)
                                    {
                                        if (d_sp1_ep0 == 0 && t_sp1_ep0 > 0 && t_sp1_ep0 > 1E-07)
                                            d_sp1_ep0 = t_sp1_ep0;
                                        if (d_ep1_sp0 == 0 && t_ep1_sp0 > 0 && t_ep1_sp0 > 1E-07)
                                            d_ep1_sp0 = t_ep1_sp0;
                                        if (d_sp1_sp0 == 0 && t_sp1_sp0 > 0 && t_sp1_sp0 > 1E-07)
                                            d_sp1_sp0 = t_sp1_sp0;
                                        if (d_ep1_ep0 == 0 && t_ep1_ep0 > 0 && t_ep1_ep0 > 1E-07)
                                            d_ep1_ep0 = t_ep1_ep0;
                                    }
                                }

                            // Bridging needs one distance in (1E-08, precision) and no distance
                            // exactly zero.
                            if (d_sp1_ep0 < precision && d_sp1_ep0 > 1E-08 || d_ep1_sp0 < precision && d_ep1_sp0 > 1E-08 ||
                                d_sp1_sp0 < precision && d_sp1_sp0 > 1E-08 || d_ep1_ep0 < precision && d_ep1_ep0 > 1E-08)
                            {
                                if (d_sp1_ep0 != 0 && d_ep1_sp0 != 0 && d_sp1_sp0 != 0 && d_ep1_ep0 != 0)
                                {
                                    // The nearest nonzero endpoint pair is selected through the
                                    // ascending dictionary, and ties keep the lower code.
                                    SortedDictionary<double, int> dic = new SortedDictionary<double, int>();

                                    if (!dic.ContainsKey(d_sp1_ep0) && d_sp1_ep0 > 0)
                                    {
                                        dic.Add(d_sp1_ep0, 1);
                                    }
                                    if (!dic.ContainsKey(d_ep1_sp0) && d_ep1_sp0 > 0)
                                    {
                                        dic.Add(d_ep1_sp0, 2);
                                    }
                                    if (!dic.ContainsKey(d_sp1_sp0) && d_sp1_sp0 > 0)
                                    {
                                        dic.Add(d_sp1_sp0, 3);
                                    }
                                    if (!dic.ContainsKey(d_ep1_ep0) && d_ep1_ep0 > 0)
                                    {
                                        dic.Add(d_ep1_ep0, 4);
                                    }

                                    var enumer = dic.Values.GetEnumerator();
                                    enumer.MoveNext();

                                    if (enumer.Current == 1)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.EndPoint.Clone() as Point3D, segmentB.StartPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 2)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.StartPoint.Clone() as Point3D, segmentB.EndPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 3)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.StartPoint.Clone() as Point3D, segmentB.StartPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 4)
                                    {
                                        curves.Insert(i, new Segment3D(arcA.EndPoint.Clone() as Point3D, segmentB.EndPoint.Clone() as Point3D));
                                    }
                                }
                            }
                        }
                    }

                    // intersect segment - arc 2d
                    if (curveA is Segment3D)
                    {
                        // Segment followed by arc. Here the variable arcA holds curveB, the second
                        // curve of the pair.
                        if (curveB is Arc3D)
                        {
                            segmentA = (Segment3D)curveA;
                            arcA = (Arc3D)curveB;

                            // d_s_ep1 is the segment's start to the arc's end, which gives code 1.
                            // d_ep_sp0 is the segment's end to the arc's start, which gives code
                            // 2.
                            double d_s_ep1, d_ep_sp0, d_sp1_sp0, d_ep1_ep0, t_sp1_ep0, t_ep1_sp0, t_sp1_sp0, t_ep1_ep0;

                            d_s_ep1 = Point3D.Distance(segmentA.StartPoint, arcA.EndPoint, 8);
                            d_ep_sp0 = Point3D.Distance(segmentA.EndPoint, arcA.StartPoint, 8);

                            d_sp1_sp0 = Point3D.Distance(segmentA.StartPoint, arcA.StartPoint, 8);
                            d_ep1_ep0 = Point3D.Distance(segmentA.EndPoint, arcA.EndPoint, 8);

                            t_sp1_ep0 = Point3D.Distance(segmentA.StartPoint, arcA.EndPoint, 0);
                            t_ep1_sp0 = Point3D.Distance(segmentA.EndPoint, arcA.StartPoint, 0);

                            t_sp1_sp0 = Point3D.Distance(segmentA.StartPoint, arcA.StartPoint, 0);
                            t_ep1_ep0 = Point3D.Distance(segmentA.EndPoint, arcA.EndPoint, 0);

                            // Same default-precision substitution: each zero d takes its t value
                            // when t exceeds 1E-07.
                            if (precision == 0.000001)
                                if (t_sp1_ep0 != 0 && t_ep1_sp0 != 0 && t_sp1_sp0 != 0 && t_ep1_ep0 != 0)
                                {
                                    if (d_s_ep1 == 0 && t_sp1_ep0 > 0 || d_ep_sp0 == 0 && t_ep1_sp0 > 0 ||
                                        d_sp1_sp0 == 0 && t_sp1_sp0 > 0 || d_ep1_ep0 == 0 && t_ep1_ep0 > 0)
                                    {
                                        if (d_s_ep1 == 0 && t_sp1_ep0 > 0 && t_sp1_ep0 > 1E-07)
                                            d_s_ep1 = t_sp1_ep0;
                                        if (d_ep_sp0 == 0 && t_ep1_sp0 > 0 && t_ep1_sp0 > 1E-07)
                                            d_ep_sp0 = t_ep1_sp0;
                                        if (d_sp1_sp0 == 0 && t_sp1_sp0 > 0 && t_sp1_sp0 > 1E-07)
                                            d_sp1_sp0 = t_sp1_sp0;
                                        if (d_ep1_ep0 == 0 && t_ep1_ep0 > 0 && t_ep1_ep0 > 1E-07)
                                            d_ep1_ep0 = t_ep1_ep0;
                                    }
                                }

                            // Bridging needs one distance in (1E-08, precision) and all four
                            // distances nonzero.
                            if (d_s_ep1 < precision && d_s_ep1 > 1E-08 || d_ep_sp0 < precision && d_ep_sp0 > 1E-08 ||
                                d_sp1_sp0 < precision && d_sp1_sp0 > 1E-08 || d_ep1_ep0 < precision && d_ep1_ep0 > 1E-08)
                            {
                                if (d_s_ep1 != 0 && d_ep_sp0 != 0 && d_sp1_sp0 != 0 && d_ep1_ep0 != 0)
                                {
                                    // The nearest endpoint pair is chosen through the ascending
                                    // dictionary, and ties keep the lower code.
                                    SortedDictionary<double, int> dic = new SortedDictionary<double, int>();

                                    if (!dic.ContainsKey(d_s_ep1) && d_s_ep1 > 0)
                                    {
                                        dic.Add(d_s_ep1, 1);
                                    }
                                    if (!dic.ContainsKey(d_ep_sp0) && d_ep_sp0 > 0)
                                    {
                                        dic.Add(d_ep_sp0, 2);
                                    }
                                    if (!dic.ContainsKey(d_sp1_sp0) && d_sp1_sp0 > 0)
                                    {
                                        dic.Add(d_sp1_sp0, 3);
                                    }
                                    if (!dic.ContainsKey(d_ep1_ep0) && d_ep1_ep0 > 0)
                                    {
                                        dic.Add(d_ep1_ep0, 4);
                                    }

                                    var enumer = dic.Values.GetEnumerator();
                                    enumer.MoveNext();

                                    if (enumer.Current == 1)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.StartPoint.Clone() as Point3D, arcA.EndPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 2)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.EndPoint.Clone() as Point3D, arcA.StartPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 3)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.StartPoint.Clone() as Point3D, arcA.StartPoint.Clone() as Point3D));
                                    }
                                    else if (enumer.Current == 4)
                                    {
                                        curves.Insert(i, new Segment3D(segmentA.EndPoint.Clone() as Point3D, arcA.EndPoint.Clone() as Point3D));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result always comes from IsClosed at 0.000001, whatever precision the caller
            // passed for bridging. A false result can still follow inserts that did change the
            // list.
            return IsClosed(0.000001);
        }

        /// <summary>
        /// to vector (first startpoint, last endpoint)
        /// </summary>
        /// <returns></returns>
        public Vector3D ToVector()
        {
            // The vector runs from the first curve's start point to the last curve's end point. It
            // is produced by the explicit conversion of a Segment3D between those two points.
            if (curves.Count > 0)
            {
                var from = curves[0].StartPoint;
                var to = curves[curves.Count - 1].EndPoint;

                return (Vector3D)new Segment3D(from, to);
            }

            // An empty path has no vector, so null is returned.
            return null;
        }

        /// <summary>
        /// check if the path is valid
        /// </summary>
        /// <returns></returns>
        public override bool IsValid(double precision = 0.000001)
        {
            // curve0 is the curve after current and last is the one before it, both wrapping
            // around the ends of the list.
            ICurve3D curve0, current, last;
            PlanarSurface plane = null;

            // As in ClosePath, a Length above 1e12 makes the path invalid at once.
            if (Length > 1000000000000) return false;

            // Paths with zero or one curve skip every check and are reported valid.
            if (curves.Count > 1)
            {
                for (int i = 0; i < curves.Count; i++)
                {
                    // Each step works on Clone() results of the curves, not on the list entries
                    // themselves.
                    current = (ICurve3D)curves[i].Clone();

                    // take the next one
                    if (i < curves.Count - 1)
                    {
                        curve0 = (ICurve3D)curves[i + 1].Clone();
                    }
                    else
                    {
                        // there is one so take the first
                        curve0 = (ICurve3D)curves[0].Clone();
                    }

                    // take the last one
                    if (i > 0)
                    {
                        last = (ICurve3D)curves[i - 1].Clone();
                    }
                    else
                    {
                        last = (ICurve3D)curves[curves.Count - 1].Clone();
                    }

                    // Continuity is checked only where a segment is followed by a segment. Joints
                    // involving an arc go straight to the plane test.
                    if (current is Segment3D)
                    {
                        if (curve0 is Segment3D)
                        {
                            // The end of the current segment must match the start of the next one
                            // within precision, or the path is invalid.
                            if (!current.EndPoint.Equals(curve0.StartPoint, precision))
                                return false;
                            else
                            {
                                if (current.EndPoint.Equals(curve0.StartPoint, precision))
                                {
                                    // This covers the case where the next segment also ends at the
                                    // current segment's start, so the two run over the same span.
                                    // The path is then rejected when the next segment shares
                                    // neither its start nor its end with the previous curve. These
                                    // two comparisons use != rather than the precision-based
                                    // Equals.
                                    if (current.StartPoint.Equals(curve0.EndPoint, precision))
                                    {
                                        if (curve0.StartPoint != last.StartPoint)
                                        {
                                            if (curve0.EndPoint != last.EndPoint)
                                            {
                                                // it is a path but is not valid so exit
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // define the plane
                    var cl = current.Length;
                    // The plane is built from the first curve pair that is not collinear and is
                    // then kept for every later curve.
                    if (curves.Count > 1)
                    {
                        Vector3D v = null;
                        if (plane == null)
                        {
                            // v goes from the current curve's start to its end and serves as the
                            // first direction even when the curve is an arc.
                            v = new Vector3D(current.EndPoint - current.StartPoint); // I take the first segment, is not staright it doesn't matters so much

                            Vector3D v2 = null;
                            // When the next curve ends where the current one ends, it is taken as
                            // running backwards, and its start point is used for the second
                            // direction instead.
                            if (curve0.EndPoint != current.EndPoint)
                            {
                                v2 = new Vector3D(curve0.EndPoint - current.StartPoint);
                            }
                            else // maybe the segment it is reverted
                            {
                                v2 = new Vector3D(curve0.StartPoint - current.StartPoint);
                            }

                            // A zero cross product means the two directions are parallel, so no
                            // plane is made and the next iteration tries again. Curves visited
                            // before the plane exists are never tested against it.
                            if (!Vector3D.Cross(v, v2).IsZero)
                            {
                                plane = new PlanarSurface(current.StartPoint, Vector3D.Cross(v, v2));
                            }
                        }

                        // segment is in plane ?
                        if (plane != null)
                        {
                            // A curve outside the plane makes the path invalid if it is not planar
                            // on its own. It also does so when AreDisjoint returns false for its
                            // plane and the path plane; otherwise the loop moves on.
                            if (!current.IsInPlane(plane))
                            {
                                PlanarSurface planeB = null;
                                if (current.IsPlanar(out planeB))
                                {
                                    if (!PlanarSurface.AreDisjoint(planeB, plane))
                                        return false;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!current.IsPlanar(out plane))
                        {
                            return false; // only one segment
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Circle detection is handed entirely to Utility.IsCircle, which receives the Curves
        /// collection and the tolerance.
        /// </summary>
        public override bool IsCircle(double precision = 0.000001)
        {
            return Utility.IsCircle(Curves, precision);
        }

        /// <summary>
        /// check if this path is a rectangle
        /// </summary>
        /// <returns></returns>
        public bool IsRectangle()
        {
            // curve0 is the curve that follows current, wrapping from the fourth curve back to the
            // first.
            ICurve3D curve0;
            PlanarSurface plane = null;

            // Only a path of exactly four curves, with a segment first and a plane reported by
            // IsPlanar, can pass. That plane's normal is what the angle test measures around.
            if (curves.Count == 4)
            {
                if (curves[0].CurveType == CurveType.Segment)
                {
                    if (IsPlanar(out plane))
                    {
                        for (int i = 0; i < curves.Count; i++)
                        {
                            var current = curves[i];

                            // take the next one
                            if (i < curves.Count - 1)
                            {
                                curve0 = curves[i + 1];
                            }
                            else
                            {
                                // there is one so take the first
                                curve0 = curves[0];
                            }

                            // Each curve and its successor must both be segments. They must also
                            // touch, meaning current start equals next end or current end equals
                            // next start, compared with ==.
                            if (current.CurveType == CurveType.Segment)
                            {
                                if (curve0.CurveType == CurveType.Segment)
                                {
                                    if (current.StartPoint == curve0.EndPoint || current.EndPoint == curve0.StartPoint)
                                    {
                                        Segment3D segmentA = (Segment3D)current;
                                        Segment3D segmentB = (Segment3D)curve0;

                                        // test if the euclidean angle between this two segment is near 90 degrees
                                        if (Math.Abs(Vector3D.AngleBetween(segmentA.Direction, segmentB.Direction, plane.Normal) - (Math.PI / 2)) > 0.01)
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // All four corners passed, so the path counts as a rectangle.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// check if the path has a arc
        /// </summary>
        /// <returns></returns>
        public bool ContainArcs()
        {
            // The scan stops at the first curve whose CurveType is Arc. An empty path returns
            // false.
            foreach (var curve in curves)
            {
                if (curve.CurveType == CurveType.Arc) return true;
            }

            return false;
        }
    }
}
