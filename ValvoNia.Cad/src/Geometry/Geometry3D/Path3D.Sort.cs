/*
 * Reorders the curves of a 3D path so that neighbouring curves share endpoints, and also copies
 * the path out as an array and reverses it. Sort grows a new chain from the first curve, one curve
 * per step. It asks NextElement for forward neighbours and PreviousElement for backward ones,
 * marks each placed curve in a dictionary, and appends a clone of it, flipped when needed. The new
 * chain replaces curves only when every successful step of the run went the same way; any failed
 * step returns false before curves is reassigned. ToArray returns clones, while Reverse flips the
 * stored curve objects themselves and reverses their order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D : Path<ICurve3D>,ICurve3D, IXmlSerializable
    {
        /// <summary>
        /// Returns true without reordering when Length exceeds 1e12, when the path is already
        /// closed, or when there are no curves. Returns true after reordering when a
        /// one-directional chain covering every curve was built. Returns false, with curves not
        /// reassigned, when a search finds no usable neighbour or when both forward and backward
        /// steps were used.
        /// </summary>
        public override bool Sort(double precision = 1e-6)
        {
            // Paths longer than 1e12 are accepted as they are and never reordered.
            if (Length > 1e12)
            {
                return true;
            }
            // A path that is closed within precision skips all chaining and falls through to
            // return true.
            if (!IsClosed(precision))
            {
                // When ContainArcs() is false and the tolerance is below 1e-4, closure is retested
                // at 10, 100, 1000 and 10000 times the tolerance. With precision 1e-6 that tries
                // 1e-5, 1e-4, 1e-3 and 1e-2, and any success returns true with the order
                // unchanged.
                if (!ContainArcs() && precision < 0.0001)
                {
                    if (IsClosed(10 * precision) ||
                        IsClosed(100 * precision) ||
                        IsClosed(1000 * precision) ||
                        IsClosed(10000 * precision))
                    {
                        return true;
                    }
                }
                // Maps each curve index to whether it has already been placed; every index from 0
                // to Count - 1 is added before the search, so reading a valid index never misses.
                Dictionary<int, bool> lines = new Dictionary<int, bool>();
                // The chain under construction. Apart from one uncloned insertion in the arc rule
                // below, it holds clones, so flipping its entries does not touch the curves in
                // curves.
                List<ICurve3D> formedPath = new List<ICurve3D>();
                // An empty path skips all of this and Sort returns true.
                if (curves.Count > 0)
                {
                    for (int i = 0; i < curves.Count; i++)
                    {
                        lines.Add(i, false);
                    }
                    // The first curve, in its stored orientation, seeds the chain. Every later
                    // search is made relative to index_i, which starts at 0.
                    ICurve3D temp = (ICurve3D)curves[0].Clone();
                    formedPath.Add(temp);
                    lines[0] = true;
                    //Result of the forward search
                    bool found = true;
                    //Result of the backward search
                    bool found_back = true;
                    //Index of currently examined line
                    int index_i = 0;
                    //Index of line found by the forward search
                    int index_j = -1;
                    //Index of line found by the backward search
                    int index_k = -1;
                    //Check if founded line need to be reversed first:
                    //Start,Start
                    //End,  End
                    bool reverse = false;
                    //Check if next curve has to be inserted at the beginning of path
                    bool invert_temp = false;
                    //Check if the forward search has succeeded
                    bool first = false;
                    //Check if the backward search has succeeded
                    bool second = false;
                    //Check if a better candidate curve has been taken
                    bool reverse_path = false;
                    //Index from which the search continues
                    int start_index = 0;
                    //Coutner of formed path
                    int number_of_lines = 1;
                    // Each pass places one more curve, and sometimes two. Once a backward step has
                    // succeeded (second), forward search is no longer tried, so the rest of the
                    // chain can only grow backward.
                    while (found)
                    {
                        if (!second)
                        {
                            // The result says whether a forward neighbour of curve index_i was
                            // found. index_j is then used as the candidate and reverse as the flag
                            // for flipping its clone; start_index is the resume point set after a
                            // rejected candidate.
                            found = NextElement(index_i, start_index, out index_j, out reverse, precision);
                        }
                        else
                        {
                            found = false;
                        }
                        if (found)
                        {
                            first = true;
                            // Repeats until an unused candidate is placed, or until the search
                            // runs out. A candidate already marked in lines moves start_index to
                            // it and the search is asked again.
                            while (found)
                            {
                                if (!lines[index_j])
                                {
                                    // The candidate is cloned and flipped with the flag from the
                                    // first search before any competitor is weighed.
                                    ICurve3D temp2 = (ICurve3D)curves[index_j].Clone();
                                    if (reverse)
                                    {
                                        temp2.Reverse();
                                    }
                                    // A second forward search, resumed from the candidate itself,
                                    // looks for a competing curve forced_index2 that also follows
                                    // index_i. This call overwrites reverse, so a winning
                                    // competitor is flipped by its own flag, while temp2 keeps the
                                    // flip it already got.
                                    int forced_index = index_j;
                                    int forced_index2 = -1;
                                    found = NextElement(index_i, forced_index, out forced_index2, out reverse, precision);
                                    if (found)
                                    {
                                        if (!lines[forced_index2])
                                        {
                                            // The competitor is weighed only when it bridges the
                                            // two curves. Its start must touch either end of
                                            // index_i and its end must touch either end of the
                                            // first candidate, all within precision, using each
                                            // curve's stored orientation.
                                            if ((curves[forced_index2].StartPoint.Equals(curves[index_i].StartPoint, precision) ||
                                                curves[forced_index2].StartPoint.Equals(curves[index_i].EndPoint, precision)) &&
                                                (curves[forced_index2].EndPoint.Equals(curves[forced_index].StartPoint, precision) ||
                                                curves[forced_index2].EndPoint.Equals(curves[forced_index].EndPoint, precision)))
                                            {
                                                // distance1 is set to the smallest of the four
                                                // endpoint gaps between index_i and the candidate,
                                                // but only if at least one gap lies in (0,
                                                // precision]; otherwise it stays 0. The minimum can
                                                // itself be 0: gaps of 0, 3e-7, 2 and 5 pass the
                                                // test through 3e-7 yet give distance1 = 0.
                                                double distance1 = 0;
                                                double distance2 = Point3D.Distance(curves[index_i].EndPoint, curves[index_j].EndPoint, 8);
                                                double distance3 = Point3D.Distance(curves[index_i].EndPoint, curves[index_j].StartPoint, 8);
                                                double distance4 = Point3D.Distance(curves[index_i].StartPoint, curves[index_j].EndPoint, 8);
                                                double distance5 = Point3D.Distance(curves[index_i].StartPoint, curves[index_j].StartPoint, 8);
                                                if (((distance2 <= precision && distance2 > 0) ||
                                                    (distance3 <= precision && distance3 > 0) ||
                                                    (distance4 <= precision && distance4 > 0) ||
                                                    (distance5 <= precision && distance5 > 0)))
                                                {
                                                    // SortedDictionary keeps its keys ascending, so the
                                                    // first value enumerated labels the smallest gap.
                                                    // Equal gaps keep the first label, which maps to the
                                                    // same value, so the effect is simply the minimum.
                                                    SortedDictionary<double, int> distances = new SortedDictionary<double, int>();
                                                    if (!distances.ContainsKey(distance2))
                                                    {
                                                        distances.Add(distance2, 1);
                                                    }
                                                    if (!distances.ContainsKey(distance3))
                                                    {
                                                        distances.Add(distance3, 2);
                                                    }
                                                    if (!distances.ContainsKey(distance4))
                                                    {
                                                        distances.Add(distance4, 3);
                                                    }
                                                    if (!distances.ContainsKey(distance5))
                                                    {
                                                        distances.Add(distance5, 4);
                                                    }
                                                    IEnumerator<int> enumer = distances.Values.GetEnumerator();
                                                    // MoveNext succeeds here because all four gaps were
                                                    // offered and at least the first one is always
                                                    // added.
                                                    enumer.MoveNext();
                                                    if (enumer.Current == 1)
                                                    {
                                                        distance1 = distance2;
                                                    }
                                                    if (enumer.Current == 2)
                                                    {
                                                        distance1 = distance3;
                                                    }
                                                    if (enumer.Current == 3)
                                                    {
                                                        distance1 = distance4;
                                                    }
                                                    if (enumer.Current == 4)
                                                    {
                                                        distance1 = distance5;
                                                    }
                                                }
                                                // The same closest-gap measure, taken between
                                                // index_i and the competitor forced_index2.
                                                double distance11 = 0;
                                                double distance21 = Point3D.Distance(curves[index_i].EndPoint, curves[forced_index2].EndPoint, 8);
                                                double distance31 = Point3D.Distance(curves[index_i].EndPoint, curves[forced_index2].StartPoint, 8);
                                                double distance41 = Point3D.Distance(curves[index_i].StartPoint, curves[forced_index2].EndPoint, 8);
                                                double distance51 = Point3D.Distance(curves[index_i].StartPoint, curves[forced_index2].StartPoint, 8);
                                                if (((distance21 <= precision && distance21 > 0) ||
                                                    (distance31 <= precision && distance31 > 0) ||
                                                    (distance41 <= precision && distance41 > 0) ||
                                                    (distance51 <= precision && distance51 > 0)))
                                                {
                                                    SortedDictionary<double, int> distances = new SortedDictionary<double, int>();
                                                    if (!distances.ContainsKey(distance21))
                                                    {
                                                        distances.Add(distance21, 1);
                                                    }
                                                    if (!distances.ContainsKey(distance31))
                                                    {
                                                        distances.Add(distance31, 2);
                                                    }
                                                    if (!distances.ContainsKey(distance41))
                                                    {
                                                        distances.Add(distance41, 3);
                                                    }
                                                    if (!distances.ContainsKey(distance51))
                                                    {
                                                        distances.Add(distance51, 4);
                                                    }
                                                    IEnumerator<int> enumer2 = distances.Values.GetEnumerator();
                                                    enumer2.MoveNext();
                                                    if (enumer2.Current == 1)
                                                    {
                                                        distance11 = distance21;
                                                    }
                                                    if (enumer2.Current == 2)
                                                    {
                                                        distance11 = distance31;
                                                    }
                                                    if (enumer2.Current == 3)
                                                    {
                                                        distance11 = distance41;
                                                    }
                                                    if (enumer2.Current == 4)
                                                    {
                                                        distance11 = distance51;
                                                    }
                                                }
                                                // The comparison is strict, so the competitor wins
                                                // only with a smaller gap; a tie, or both gaps left
                                                // at 0, keeps the first candidate. For example,
                                                // distance1 = 4e-7 and distance11 = 1e-7 switch to
                                                // forced_index2, and reverse_path records that a
                                                // competitor won.
                                                if (distance11 < distance1)
                                                {
                                                    reverse_path = true;
                                                    index_j = forced_index2;
                                                    temp2 = (ICurve3D)curves[index_j].Clone();
                                                    if (reverse)
                                                    {
                                                        temp2.Reverse();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // When the bridge test fails, a second rule applies
                                                // only to an arc followed by an arc. The competitor
                                                // must be a segment or an arc stored directly after
                                                // the first candidate, that is, forced_index2 ==
                                                // forced_index + 1.
                                                if (curves[index_i] is Arc3D && curves[forced_index] is Arc3D)
                                                {
                                                    if ((curves[forced_index2] is Segment3D) ||
                                                      (curves[forced_index2] is Arc3D))
                                                    {
                                                        if (forced_index2 == forced_index + 1)
                                                        {
                                                            //check distance between points
                                                            double distance1 = 0;
                                                            // Same closest-gap measure as above, taken between
                                                            // index_i and the first candidate.
                                                            double distance2 = Point3D.Distance(curves[index_i].EndPoint, curves[index_j].EndPoint, 8);
                                                            double distance3 = Point3D.Distance(curves[index_i].EndPoint, curves[index_j].StartPoint, 8);
                                                            double distance4 = Point3D.Distance(curves[index_i].StartPoint, curves[index_j].EndPoint, 8);
                                                            double distance5 = Point3D.Distance(curves[index_i].StartPoint, curves[index_j].StartPoint, 8);
                                                            if (((distance2 <= precision && distance2 > 0) ||
                                                                (distance3 <= precision && distance3 > 0) ||
                                                                (distance4 <= precision && distance4 > 0) ||
                                                                (distance5 <= precision && distance5 > 0)))
                                                            {
                                                                SortedDictionary<double, int> distances = new SortedDictionary<double, int>();
                                                                if (!distances.ContainsKey(distance2))
                                                                {
                                                                    distances.Add(distance2, 1);
                                                                }
                                                                if (!distances.ContainsKey(distance3))
                                                                {
                                                                    distances.Add(distance3, 2);
                                                                }
                                                                if (!distances.ContainsKey(distance4))
                                                                {
                                                                    distances.Add(distance4, 3);
                                                                }
                                                                if (!distances.ContainsKey(distance5))
                                                                {
                                                                    distances.Add(distance5, 4);
                                                                }
                                                                var enumer = distances.Values.GetEnumerator();
                                                                enumer.MoveNext();
                                                                if (enumer.Current == 1)
                                                                {
                                                                    distance1 = distance2;
                                                                }
                                                                if (enumer.Current == 2)
                                                                {
                                                                    distance1 = distance3;
                                                                }
                                                                if (enumer.Current == 3)
                                                                {
                                                                    distance1 = distance4;
                                                                }
                                                                if (enumer.Current == 4)
                                                                {
                                                                    distance1 = distance5;
                                                                }
                                                            }

                                                            // Same closest-gap measure, taken between index_i
                                                            // and the competitor.
                                                            double distance11 = 0;
                                                            double distance21 = Point3D.Distance(curves[index_i].EndPoint, curves[forced_index2].EndPoint, 8);
                                                            double distance31 = Point3D.Distance(curves[index_i].EndPoint, curves[forced_index2].StartPoint, 8);
                                                            double distance41 = Point3D.Distance(curves[index_i].StartPoint, curves[forced_index2].EndPoint, 8);
                                                            double distance51 = Point3D.Distance(curves[index_i].StartPoint, curves[forced_index2].StartPoint, 8);
                                                            if (((distance21 <= precision && distance21 > 0) ||
                                                                (distance31 <= precision && distance31 > 0) ||
                                                                (distance41 <= precision && distance41 > 0) ||
                                                                (distance51 <= precision && distance51 > 0)))
                                                            {
                                                                SortedDictionary<double, int> distances = new SortedDictionary<double, int>();
                                                                if (!distances.ContainsKey(distance21))
                                                                {
                                                                    distances.Add(distance21, 1);
                                                                }
                                                                if (!distances.ContainsKey(distance31))
                                                                {
                                                                    distances.Add(distance31, 2);
                                                                }
                                                                if (!distances.ContainsKey(distance41))
                                                                {
                                                                    distances.Add(distance41, 3);
                                                                }
                                                                if (!distances.ContainsKey(distance51))
                                                                {
                                                                    distances.Add(distance51, 4);
                                                                }
                                                                var enumer2 = distances.Values.GetEnumerator();
                                                                enumer2.MoveNext();
                                                                if (enumer2.Current == 1)
                                                                {
                                                                    distance11 = distance21;
                                                                }
                                                                if (enumer2.Current == 2)
                                                                {
                                                                    distance11 = distance31;
                                                                }
                                                                if (enumer2.Current == 3)
                                                                {
                                                                    distance11 = distance41;
                                                                }
                                                                if (enumer2.Current == 4)
                                                                {
                                                                    distance11 = distance51;
                                                                }
                                                            }
                                                            // A closer competitor here means both curves are
                                                            // taken. The first candidate goes just before the
                                                            // last entry of formedPath, as the stored object and
                                                            // unflipped, and the competitor becomes the curve
                                                            // placed below. For example, formedPath [A, B] with
                                                            // C and then D yields [A, C, B, D].
                                                            if (distance11 < distance1)
                                                            {
                                                                formedPath.Insert(formedPath.Count - 1, curves[forced_index]);
                                                                lines[forced_index] = true;
                                                                number_of_lines++;
                                                                reverse_path = true;
                                                                index_j = forced_index2;
                                                                temp2 = (ICurve3D)curves[index_j].Clone();
                                                                if (reverse)
                                                                {
                                                                    temp2.Reverse();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // After invert_temp has been set by the arcs-only retry, each
                                    // new curve is put at the front of the chain instead of the
                                    // end.
                                    if (invert_temp)
                                    {
                                        formedPath.Insert(0, temp2);
                                    }
                                    else
                                    {
                                        formedPath.Add(temp2);
                                    }
                                    // number_of_lines counts placed curves; when it reaches
                                    // curves.Count, the chain is complete.
                                    number_of_lines++;
                                    lines[index_j] = true;
                                    // Setting found to false makes the following break
                                    // unconditional, so a single placement always ends the inner
                                    // loop.
                                    found = false;
                                    if (!found)
                                    {
                                        break;
                                    }
                                }
                                // Reached only when the candidate was already placed: the search
                                // resumes from that candidate's index.
                                start_index = index_j;
                                index_j = -1;
                                found = NextElement(index_i, start_index, out index_j, out reverse, precision);
                                if (!found)
                                {
                                    // When the search runs out and ContainArcsOnly() is true after
                                    // a competitor has won, the chain is kept and later curves go
                                    // to its front. With index_j set to 0, the next pass searches
                                    // again from the seed curve 0, so the chain grows at its other
                                    // end. In every other case Sort returns false here.
                                    if (ContainArcsOnly() && reverse_path)
                                    {
                                        reverse_path = false;
                                        index_j = 0;
                                        found = false;
                                        invert_temp = true;
                                        start_index = 0;
                                        break;
                                    }
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // Backward search from curve index_i, used when no forward neighbour
                            // exists or once backward chaining has begun. index_k and reverse play
                            // the same roles as index_j and reverse in the forward search.
                            found_back = PreviousElement(index_i, start_index, out index_k, out reverse, precision);
                            if (found_back)
                            {
                                second = true;
                                while (found_back)
                                {
                                    if (!lines[index_k])
                                    {
                                        ICurve3D temp1 = (ICurve3D)curves[index_k].Clone();
                                        if (reverse)
                                        {
                                            temp1.Reverse();
                                        }
                                        // Backward finds are appended at the end too, so the chain
                                        // is built in reverse order and its order is flipped after
                                        // the loop.
                                        formedPath.Add(temp1);
                                        number_of_lines++;
                                        lines[index_k] = true;
                                        found_back = false;
                                        break;
                                    }
                                    // The found curve was already placed, so the search resumes
                                    // from its index; running out of candidates fails the whole
                                    // sort.
                                    start_index = index_k;
                                    index_k = -1;
                                    found_back = PreviousElement(index_i, start_index, out index_k, out reverse, precision);
                                    if (!found_back)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // With no neighbour in either direction, Sort fails and curves is
                                // not reassigned.
                                return false;
                            }
                        }
                        // While curves remain, the last placed curve becomes the one to extend
                        // from. first selects which index holds it, start_index returns to 0 for a
                        // fresh scan, and found is forced to true so the loop goes on.
                        if (number_of_lines < curves.Count)
                        {
                            if (first)
                            {
                                index_i = index_j;
                                index_j = -1;
                            }
                            else
                            {
                                index_i = index_k;
                                index_k = -1;
                            }
                            start_index = 0;
                            found = true;
                            continue;
                        }
                        // Final adjustment, made once all curves are placed, for chains that start
                        // with two arcs and end with a segment. The checks read the entries of
                        // the formed chain at positions 0, 1 and Count - 1.
                        if (formedPath != null && formedPath.Count > 2)
                        {
                            if (formedPath[0] is Arc3D)
                            {
                                if (formedPath[1] is Arc3D)
                                {
                                    if ((formedPath[formedPath.Count - 1] as Segment3D) != null)
                                    {
                                        // distance1 to distance4 are the four endpoint gaps
                                        // between the first arc and the closing segment. The move
                                        // below happens only when all four exceed precision, that
                                        // is, when the first arc does not touch that segment.
                                        double distance1 = Point3D.Distance(formedPath[0].StartPoint, formedPath[formedPath.Count - 1].EndPoint, 8);
                                        double distance2 = Point3D.Distance(formedPath[0].EndPoint, formedPath[formedPath.Count - 1].StartPoint, 8);
                                        double distance3 = Point3D.Distance(formedPath[0].StartPoint, formedPath[formedPath.Count - 1].StartPoint, 8);
                                        double distance4 = Point3D.Distance(formedPath[0].EndPoint, formedPath[formedPath.Count - 1].EndPoint, 8);
                                        if (distance1 > precision)
                                        {
                                            if (distance2 > precision && distance3 > precision && distance4 > precision)
                                            {
                                                double distance11 = Point3D.Distance(formedPath[1].StartPoint, formedPath[formedPath.Count - 1].EndPoint, 8);
                                                double distance21 = Point3D.Distance(formedPath[1].EndPoint, formedPath[formedPath.Count - 1].StartPoint, 8);
                                                double distance31 = Point3D.Distance(formedPath[1].StartPoint, formedPath[formedPath.Count - 1].StartPoint, 8);
                                                double distance41 = Point3D.Distance(formedPath[1].EndPoint, formedPath[formedPath.Count - 1].EndPoint, 8);
                                                // If the second arc touches the segment at any pair
                                                // of endpoints, a clone of it moves to the front:
                                                // [A0, A1, ..., S] becomes [A1, A0, ..., S]. Because
                                                // number_of_lines is not below curves.Count here and
                                                // found is false, the loop ends after this
                                                // adjustment.
                                                if (distance11 <= precision ||
                                                    distance21 <= precision ||
                                                    distance31 <= precision ||
                                                    distance41 <= precision)
                                                {
                                                    ICurve3D temp3 = formedPath[1].Clone() as ICurve3D;
                                                    formedPath.RemoveAt(1);
                                                    formedPath.Insert(0, temp3);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A chain that mixes forward and backward steps, or has neither, is rejected
                    // before curves is touched.
                    if (first == second)
                    {
                        return false;
                    }
                    // Only here does Sort change the path: the built chain replaces the stored
                    // list.
                    curves = new List<ICurve3D>(formedPath);
                    // A chain built only backward has its order reversed, with each entry cloned
                    // again. The entries are not flipped one by one, so each keeps the orientation
                    // it was given when it was placed.
                    if (!first && second)
                    {
                        Path3D p = (Path3D)Clone();
                        curves = new List<ICurve3D>();
                        for (int i = p.curves.Count - 1; i >= 0; i--)
                        {
                            curves.Add((ICurve3D)p.curves[i].Clone());
                        }
                    }
                }
            }
            // Reached by long, closed, empty and successfully reordered paths.
            return true;
        }

        /// <summary>
		/// Converts Path3D to array of cloned curves
		/// </summary>
		/// <returns></returns>
		public override ICurve3D[] ToArray()
        {
            // Each slot receives its own Clone() of the stored curve, in stored order; an empty
            // path yields an empty array.
            int i = 0;
            ICurve3D[] points = new ICurve3D[curves.Count];
            while (i < curves.Count)
            {
                points[i] = (ICurve3D)curves[i].Clone();
                i++;
            }
            return points;
        }

        /// <summary>
		/// Inverts direction of the Path3D
		/// </summary>
		public override void Reverse()
        {
            // A null or empty curve list leaves the path as it is.
            if (curves != null)
            {
                if (curves.Count > 0)
                {
                    // temp is used only for its Curves collection, which collects the curves in
                    // reverse order and then becomes curves.
                    Path3D temp = new Path3D();
                    for (int index = curves.Count - 1; index >= 0; --index)
                    {
                        // The stored curve objects are flipped and reused, not cloned, so any
                        // other holder of these references sees the flip as well. For example, [A,
                        // B, C] becomes [C reversed, B reversed, A reversed].
                        ICurve3D curve = curves[index];
                        curve.Reverse();
                        temp.Curves.Add(curve);
                    }
                    curves = temp.Curves;
                }
            }
        }
    }
}
