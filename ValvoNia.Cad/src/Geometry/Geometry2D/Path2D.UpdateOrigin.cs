/*
 * Reorders, simplifies and samples the curves of a 2D path. UpdateOrigin rotates a closed path so
 * that it starts at a given or chosen point. It splits a line there when needed and works on a
 * polygonized clone so the point can be found on line pieces, then rebuilds arcs and keeps the
 * integer entries of ObjectData in step with the new order where their count matches.
 * GetWithoutMultiArcs merges neighbouring arcs that share a center, radius and endpoint, and turns
 * a full-turn result into a circle. FindNextCurve and FindPreviousCurve search later curves for
 * one touching a given curve's ends, and PointAt maps a 0..1 parameter to a point by cumulative
 * length.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D
    {
        #region Methods

        /// <summary>
        /// Does nothing unless the path has curves, is not flagged as opened and closes within
        /// precision; a full circle is also left unchanged. With origin null, an origin is picked
        /// as the midpoint of a candidate curve: the longest one, or with lowest set the shortest
        /// whose length is at least minimumLength, less 0.0001. A curve whose ObjectData is a
        /// non-negative int is never a candidate.
        /// </summary>
        public override void UpdateOrigin(Point3D origin = null, double precision = 0.000001, bool lowest = false, double minimumLength = 10)
        {
            // Set when the origin falls strictly inside a line, which must then be cut in two
            // before rotating.
            bool splitCurve = false;
            if (curves != null && curves.Count > 0)
            {
                if (!IsOpened && IsClosed(precision))
                {
                    if (origin == null)
                    {
                        // While this stays true every curve is a candidate, arcs included; once
                        // false, only lines are. It becomes false for slots and rounded
                        // rectangles, and for any path with arcs when lowest is set.
                        bool onlyLines = true;
                        if (ContainArcs())
                        {
                            if (IsCircle(precision))
                                return;

                            if (IsSlot() || IsRoundedRectangle())
                                onlyLines = false;

                            if (onlyLines && lowest)
                                onlyLines = false;
                        }

                        // Seeded so that the first candidate always wins: the smallest double when
                        // looking for the longest curve, the largest when looking for the
                        // shortest.
                        double length = double.MinValue;
                        if (lowest)
                            length = double.MaxValue;

                        int index = -1;

                        for (int i = 0; i < Curves.Count; i++)
                        {
                            if (onlyLines || (!onlyLines && Curves[i].CurveType == CurveType.Line))
                            {
                                // A non-negative int tag keeps the curve from carrying the origin;
                                // negative ints and other values do not.
                                if (curves[i].ObjectData != null && curves[i].ObjectData is int && (int)curves[i].ObjectData >= 0)
                                    continue;

                                if (!lowest && Curves[i].Length > length)
                                {
                                    length = Curves[i].Length;
                                    index = i;
                                }
                                else if (lowest && Curves[i].Length < length && Curves[i].Length >= minimumLength - 0.0001)
                                {
                                    length = Curves[i].Length;
                                    index = i;
                                }
                            }
                        }

                        // index stays -1 when no curve qualified, for example when every curve is
                        // tagged or, with lowest, all are shorter than minimumLength; the origin
                        // then stays null and the path is not changed.
                        if (index > -1 && length > 0)
                        {
                            var candidateCurve = curves[index];
                            if (candidateCurve != null)
                                origin = candidateCurve.MidPoint.ToPoint3D(0);
                        }
                    }

                    if (origin != null)
                    {
                        // Work on a clone so the path is only replaced once the rotated list is
                        // built. Arcs are polygonized with 0.1 because only line pieces are tested
                        // for the origin below.
                        Path2D path2D = (Path2D)this.Clone();
                        if (path2D.ContainArcs())
                        {
                            path2D.Polygonize(0.1);
                        }

                        // Only the int items of a List<object> ObjectData are collected; they are
                        // treated as one tag per curve, matched by position.
                        object objectData = path2D.ObjectData;
                        List<int> objectDataList = new List<int>();

                        if (objectData != null && objectData is List<object>)
                        {
                            foreach (var item in (List<object>)objectData)
                            {
                                if (item != null && item is int)
                                    objectDataList.Add((int)item);
                            }
                        }

                        int entityIndex = -1;

                        for (int z = 0; z < path2D.Curves.Count; z++)
                        {
                            if (path2D.Curves[z].CurveType != CurveType.Line)
                                continue;

                            // The first line that the origin lies on within 0.01 is chosen. If the
                            // origin is its start, rotation begins there; if it is its end, the
                            // search moves on, since the following line starts at that point;
                            // otherwise the line is split.
                            if (origin.IsOn(path2D.Curves[z] as Segment3D, 0.01))
                            {
                                if (path2D.Curves[z].StartPoint.Equals((Point2D)origin, precision))
                                {
                                    entityIndex = z;
                                    break;
                                }

                                if (!path2D.Curves[z].EndPoint.Equals((Point2D)origin, precision))
                                {
                                    entityIndex = z;
                                    splitCurve = true;
                                    break;
                                }
                            }
                        }

                        if (entityIndex > -1)
                        {
                            if (splitCurve)
                            {
                                ICurve2D tempCurve = path2D.Curves[entityIndex].Clone() as ICurve2D;
                                // The line becomes a start-to-origin piece and an origin-to-end
                                // piece. The tag of the split line is copied so tags stay matched
                                // to curves; for example tags a, b, c, d split at index 1 become
                                // a, b, b, c, d.
                                path2D.Curves[entityIndex] = new Segment2D(tempCurve.StartPoint, (Point2D)origin);
                                path2D.Curves.Insert(entityIndex + 1, new Segment2D((Point2D)origin, tempCurve.EndPoint));
                                if (entityIndex < objectDataList.Count)
                                    objectDataList.Insert(entityIndex + 1, objectDataList[entityIndex]);
                                path2D.ObjectData = objectDataList;
                            }

                            bool add = false;

                            int i = entityIndex;
                            Path2D toAdd = new Path2D();
                            List<object> rotatedData = new List<object>();
                            // Copies the curves in cyclic order from entityIndex, wrapping to 0,
                            // until all have been taken; for example 4 curves and entityIndex 2
                            // give the order 2, 3, 0, 1. Tags follow the same order wherever one
                            // exists.
                            do
                            {
                                if (i >= path2D.Curves.Count)
                                    i = 0;

                                toAdd.Curves.Add(path2D.Curves[i]);
                                if (i < objectDataList.Count)
                                    rotatedData.Add(objectDataList[i]);

                                if (toAdd.Curves.Count == path2D.Curves.Count)
                                    add = true;

                                i++;
                            }
                            while (!add);

                            // ContainArcs is asked of this path, not the clone. If it had arcs,
                            // the rotated pieces are polygon chords and are turned back into arcs,
                            // and ObjectData is left as it was. Otherwise the rotated tags are
                            // stored only when there is exactly one per curve.
                            if (ContainArcs())
                                toAdd.Unpolygonize(Param.UnpolygonizeArcChordal, null);
                            else if (objectDataList.Count == path2D.Curves.Count)
                                ObjectData = rotatedData;

                            // Only the curve list is taken from the rotated copy.
                            curves = toAdd.Curves;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the curve list so that a run of arcs with the same center and radius becomes
        /// one arc, and a path forming a circle becomes a single Circle2D. With no circle and no
        /// arc, the same list is assigned back.
        /// </summary>
        public override void GetWithoutMultiArcs(double precision = 0.000001)
        {
            List<ICurve2D> curves = Curves;
            List<ICurve2D> newCurves = curves;

            //Simple circle
            if (Utility.IsCircle(curves, precision))
            {
                newCurves = new List<ICurve2D>();

                // A circular path is either one Circle2D, which is cloned, or a set of arcs, in
                // which case the circle takes the first arc's center and radius.
                if (curves.Count == 1 && curves[0].CurveType == CurveType.Circle)
                    newCurves.Add((ICurve2D)curves[0].Clone());
                else
                {
                    Arc2D firstArc = (Arc2D)curves[0];
                    Circle2D firstCircle = new Circle2D(firstArc.Center, firstArc.Radius);
                    Arc2D lastArc = (Arc2D)curves[curves.Count - 1];

                    newCurves.Add((ICurve2D)firstCircle);
                }
            }
            else if (ContainArcs())
            {
                int startIndex = 0;
                // For a closed path, start at the first non-arc curve so that arcs split across
                // the end and the start of the list are visited back to back and can merge. If
                // every curve is an arc, startIndex stays 0.
                if (!IsOpened)
                {
                    for (int i = 0; i < curves.Count; i++)
                    {
                        if (curves[i].CurveType != CurveType.Arc)
                        {
                            startIndex = i;
                            break;
                        }
                    }
                }

                newCurves = new List<ICurve2D>();
                int k = 0;
                Arc2D lastArc = null;
                bool joined = false;
                for (int i = 0; i < curves.Count; i++)
                {
                    ICurve2D curve = null;

                    // i + startIndex wraps past the end, so each curve is visited exactly once.
                    if (i + startIndex < curves.Count)
                        curve = curves[i + startIndex];
                    else
                        curve = curves[i + startIndex - curves.Count];

                    ICurve2D c = (ICurve2D)curve.Clone();

                    if (curve.CurveType == CurveType.Arc)
                    {
                        joined = false;

                        Arc2D ca = (Arc2D)c;

                        // lastArc is the arc most recently kept in newCurves, or null after any
                        // other kept curve, so only neighbouring arcs are merged.
                        if (lastArc != null)
                        {
                            if (ca.Center.Equals(lastArc.Center, precision) && Math.Abs(ca.Radius - lastArc.Radius) < precision
                                && (lastArc.StartPoint.Equals(ca.EndPoint, precision) || lastArc.EndPoint.Equals(ca.StartPoint, precision)
                                || lastArc.StartPoint.Equals(ca.StartPoint, precision) || lastArc.EndPoint.Equals(ca.EndPoint, precision)))
                            {
                                Point2D startPoint = null;
                                Point2D endPoint = null;

                                // The four cases cover arcs meeting end to start in either order,
                                // or at their starts, or at their ends. For example lastArc from A
                                // to B and ca from B to C give one arc from A to C about the
                                // shared center.
                                if (lastArc.StartPoint.Equals(ca.EndPoint, precision))
                                {
                                    startPoint = ca.StartPoint;
                                    endPoint = lastArc.EndPoint;
                                }
                                else if (lastArc.EndPoint.Equals(ca.StartPoint, precision))
                                {
                                    startPoint = lastArc.StartPoint;
                                    endPoint = ca.EndPoint;
                                }
                                else if (lastArc.StartPoint.Equals(ca.StartPoint, precision))
                                {
                                    startPoint = ca.EndPoint;
                                    endPoint = lastArc.EndPoint;
                                }
                                else if (lastArc.EndPoint.Equals(ca.EndPoint, precision))
                                {
                                    startPoint = lastArc.StartPoint;
                                    endPoint = ca.StartPoint;
                                }

                                if (startPoint != null && endPoint != null)
                                {
                                    // The merged arc replaces the last kept entry and becomes
                                    // lastArc, so a run of three or more arcs collapses into one.
                                    lastArc = new Arc2D(lastArc.Center, startPoint, endPoint, 0.5);
                                    newCurves[newCurves.Count - 1] = lastArc;

                                    continue;
                                }
                            }
                        }

                        lastArc = ca;
                    }
                    else if (!joined && curve.CurveType == CurveType.Line && lastArc != null && curve.Length <= precision && i + startIndex < curves.Count)
                    {
                        joined = true;
                        continue;
                    }
                    else
                        lastArc = null;

                    newCurves.Add(c);
                    k++;
                    joined = false;
                }
            }

            if (newCurves != null && newCurves.Count == 1 && newCurves[0].CurveType == CurveType.Arc)
            {
                // A single arc whose ends meet is a full turn; it is replaced by a circle built
                // from the first Arc2D of the original list.
                if (newCurves[0].StartPoint.Equals(newCurves[0].EndPoint, precision))
                {
                    for (int i = 0; i < curves.Count; i++)
                    {
                        ICurve2D curve = curves[i];

                        if (curve is Arc2D)
                        {
                            Arc2D arc = (Arc2D)curve;

                            Circle2D circle = new Circle2D(arc.Center, arc.Radius);

                            newCurves = new List<ICurve2D>();
                            newCurves.Add(circle);
                            break;
                        }
                    }
                }
            }

            Curves = newCurves;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Looks among the curves after entityIndex, other than index itself, for the first one
        /// touching the curve at index, and returns its position in outIndex. invertOrder is set
        /// when that candidate has to be reversed to continue the chain. False with outIndex -1
        /// means no match within precision.
        /// </summary>
        private bool FindNextCurve(int index, int entityIndex, out int outIndex, out bool invertOrder, double precision = 0.01)
        {
            outIndex = -1;
            invertOrder = false;

            ICurve2D source = curves[index];
            for (int i = 0; i < curves.Count; i++)
            {
                if (i <= entityIndex || i == index)
                    continue;

                ICurve2D candidate = (ICurve2D)curves[i].Clone();

                // Between two segments the source end is tried first, against the candidate start
                // and then its end, then the source start the same way. invertOrder is set
                // whenever the candidate's end is the touching point.
                if (source is Segment2D && candidate is Segment2D)
                {
                    if (candidate.StartPoint.Equals(source.EndPoint, precision))
                    {
                        outIndex = i;
                        return true;
                    }

                    if (candidate.EndPoint.Equals(source.EndPoint, precision))
                    {
                        invertOrder = true;
                        outIndex = i;
                        return true;
                    }

                    if (candidate.StartPoint.Equals(source.StartPoint, precision))
                    {
                        outIndex = i;
                        return true;
                    }

                    if (candidate.EndPoint.Equals(source.StartPoint, precision))
                    {
                        invertOrder = true;
                        outIndex = i;
                        return true;
                    }

                    continue;
                }

                // For any other pairing the order is start-to-end, end-to-start, start-to-start,
                // end-to-end, and only a segment candidate is marked for reversal, on the
                // end-to-start and end-to-end matches.
                if (candidate.StartPoint.Equals(source.EndPoint, precision))
                {
                    outIndex = i;
                    return true;
                }

                if (candidate.EndPoint.Equals(source.StartPoint, precision))
                {
                    outIndex = i;
                    if (candidate is Segment2D)
                        invertOrder = true;
                    return true;
                }

                if (candidate.StartPoint.Equals(source.StartPoint, precision))
                {
                    outIndex = i;
                    return true;
                }

                if (candidate.EndPoint.Equals(source.EndPoint, precision))
                {
                    outIndex = i;
                    if (candidate is Segment2D)
                        invertOrder = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the same search as FindNextCurve, over curves after entityIndex other than index,
        /// for a curve that can come before the one at index.
        /// </summary>
        private bool FindPreviousCurve(int index, int entityIndex, out int outIndex, out bool invertOrder, double precision = 0.01)
        {
            outIndex = -1;
            invertOrder = false;

            ICurve2D source = curves[index];
            for (int i = 0; i < curves.Count; i++)
            {
                if (i <= entityIndex || i == index)
                    continue;

                ICurve2D candidate = (ICurve2D)curves[i].Clone();

                // Between two segments only the source start is tested: a candidate starting there
                // must be reversed, one ending there fits as it is. Segments touching only at the
                // source end are passed over.
                if (source is Segment2D && candidate is Segment2D)
                {
                    if (candidate.StartPoint.Equals(source.StartPoint, precision))
                    {
                        invertOrder = true;
                        outIndex = i;
                        return true;
                    }

                    if (candidate.EndPoint.Equals(source.StartPoint, precision))
                    {
                        outIndex = i;
                        return true;
                    }

                    continue;
                }

                // For other pairings any of the four endpoint coincidences is a match, and
                // invertOrder stays false.
                if (candidate.StartPoint.Equals(source.StartPoint, precision))
                {
                    outIndex = i;
                    return true;
                }

                if (candidate.EndPoint.Equals(source.EndPoint, precision))
                {
                    outIndex = i;
                    return true;
                }

                if (candidate.StartPoint.Equals(source.EndPoint, precision))
                {
                    outIndex = i;
                    return true;
                }

                if (candidate.EndPoint.Equals(source.StartPoint, precision))
                {
                    outIndex = i;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Returns this same instance, not a copy.
        /// </summary>
        public Path2D ToPath()
        {
            return this;
        }

        /// <summary>
        /// Maps t to the point lying at fraction t of the total length along the curves. Returns
        /// null when there are no curves or the total length is not positive.
        /// </summary>
        public Point2D PointAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentException("The t parameter must be between [0..1]");

            if (curves.Count > 0)
            {
                double ln = Length;
                if (ln > 0)
                {
                    double dst = ln * t;
                    double startLength = 0;
                    double previousLength = 0;
                    double localLenght = 0;

                    for (int i = 0; i < curves.Count; i++)
                    {
                        double length = ((ICurve2D)curves[i].Clone()).Length;

                        startLength += length;

                        // The first piece whose cumulative end reaches dst holds the point. For
                        // example, pieces of length 4 and 6 with t = 0.5 give dst = 5, which is 1
                        // into the second piece, so its local fraction is 1/6.
                        // A zero-length piece is passed over, so the fraction below never divides
                        // by zero.
                        if (dst <= startLength && length > 0)
                        {
                            // previousLength holds the length of all earlier pieces, so this
                            // difference is the distance into the current one.
                            localLenght = dst - previousLength;
                            return curves[i].PointAt(localLenght / length);
                        }

                        previousLength += length;
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
