/*
 * Reorders an open path's curves into a connected chain, copies them out and reverses the path.
 * Sort starts from a clone of the first curve and repeatedly asks FindNextCurve for a neighbour of
 * the chain's current end, appending clones and flipping those whose orientation must change. If
 * no forward neighbour exists while the chain holds only the first curve, it walks backward with
 * FindPreviousCurve instead, then reverses the list order at the end. ToArray and Reverse work on
 * the same curves list that Sort replaces.
 */
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        /// <summary>
        /// Returns true for closed or empty paths without touching the curves. For an open path,
        /// curves is replaced by the chained clones, and false means a search ran out of
        /// candidates.
        /// </summary>
        public override bool Sort(double precision = 1e-06)
        {
            #region Pattern2
            if (!IsClosed(precision))
            {
                // Tracks which original indices have already been placed, so a neighbour found
                // twice is not added twice.
                Dictionary<int, bool> curveIndexDictionary = new Dictionary<int, bool>();
                List<ICurve2D>        sortedCurves         = new List<ICurve2D>();
                if (curves.Count > 0)
                {
                    for (int i = 0; i < curves.Count; i++)
                        curveIndexDictionary.Add(i, false);
                    ICurve2D firstCurve = (ICurve2D) curves[0].Clone();
                    sortedCurves.Add(firstCurve);
                    curveIndexDictionary[0] = true;
                    var insertIsOk           = true;
                    var prevInsertIsOk       = true;
                    // endCurveIndex is the original index of the curve at the growing end of the
                    // chain. It starts at 0 because the chain starts from curves[0].
                    var endCurveIndex        = 0;
                    var nextCurveIndex       = -1;
                    var prevCurveIndex       = -1;
                    var orientationIsChanged = false;
                    var containOnlyArcs      = false;
                    var insertFirst          = false;
                    // currentCurveIndex is passed to each search alongside endCurveIndex. It is
                    // reset to 0 for every new end and advanced past candidates that were already
                    // placed.
                    var currentCurveIndex    = 0;
                    var curveSortedCount     = 1;
                    var sortedForward        = false;
                    var sortedBackward       = false;
                    while (insertIsOk)
                    {
                        // Once the chain has switched to backward growth, forward searches are
                        // skipped for the rest of the sort.
                        if (!sortedBackward)
                            insertIsOk = FindNextCurve(endCurveIndex, currentCurveIndex, out nextCurveIndex, out orientationIsChanged, precision);
                        else
                            insertIsOk = false;
                        if (insertIsOk)
                        {
                            sortedForward = true;
                            while (insertIsOk)
                            {
                                // A candidate that is already placed is not taken. The search is
                                // repeated from that candidate's index until an unplaced one turns
                                // up, or the method fails.
                                if (!curveIndexDictionary[nextCurveIndex])
                                {
                                    ICurve2D thiredCurve = (ICurve2D) curves[nextCurveIndex].Clone();
                                    if (orientationIsChanged)
                                        thiredCurve.Reverse();
                                    if (!insertFirst)
                                        sortedCurves.Add(thiredCurve);
                                    else
                                        sortedCurves.Insert(0, thiredCurve);
                                    // curveSortedCount counts the placed curves. When it reaches
                                    // curves.Count, insertIsOk stays false and the outer loop
                                    // ends.
                                    curveSortedCount++;
                                    curveIndexDictionary[nextCurveIndex] = true;
                                    insertIsOk = false;
                                    break;
                                }
                                currentCurveIndex = nextCurveIndex;
                                nextCurveIndex = -1;
                                insertIsOk = FindNextCurve(endCurveIndex, currentCurveIndex, out nextCurveIndex, out orientationIsChanged, precision);
                                if (!insertIsOk)
                                {
                                    if (ContainArcsOnly() & containOnlyArcs)
                                    {
                                        containOnlyArcs = false;
                                        nextCurveIndex = 0;
                                        insertIsOk = false;
                                        insertFirst = true;
                                        currentCurveIndex = 0;
                                        break;
                                    }
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // Backward growth starts only when the chain holds just the first
                            // curve, meaning no forward neighbour was ever found, or when it is
                            // already under way.
                            if (sortedCurves.Count == 1 | sortedBackward)
                            {
                                prevInsertIsOk = FindPreviousCurve(endCurveIndex, currentCurveIndex, out prevCurveIndex, out orientationIsChanged, precision);
                                if (!prevInsertIsOk)
                                    return false;
                                sortedBackward = true;
                                while (prevInsertIsOk)
                                {
                                    if (!curveIndexDictionary[prevCurveIndex])
                                    {
                                        ICurve2D prevCurve = (ICurve2D) curves[prevCurveIndex].Clone();
                                        if (orientationIsChanged)
                                            prevCurve.Reverse();
                                        // Backward neighbours are appended, so the list holds the
                                        // chain from its last curve back to its first. This order
                                        // is undone after the loop.
                                        sortedCurves.Add(prevCurve);
                                        curveSortedCount++;
                                        curveIndexDictionary[prevCurveIndex] = true;
                                        prevInsertIsOk = false;
                                        break;
                                    }
                                    currentCurveIndex = prevCurveIndex;
                                    prevCurveIndex = -1;
                                    prevInsertIsOk = FindPreviousCurve(endCurveIndex, currentCurveIndex, out prevCurveIndex, out orientationIsChanged, precision);
                                    if (!prevInsertIsOk)
                                        return false;
                                }
                            }
                            else
                            {
                                // When forward growth stops with at least two curves placed, every
                                // unplaced curve is appended in its original order without being
                                // reversed. This brings curveSortedCount to curves.Count and ends
                                // the loop.
                                for (int i = 0; i < curves.Count; i++)
                                {
                                    if (!curveIndexDictionary[i])
                                    {
                                        ICurve2D secondCurve = (ICurve2D) curves[i].Clone();
                                        sortedCurves.Add(secondCurve);
                                        curveSortedCount++;
                                    }
                                }
                            }
                        }
                        // The newly placed curve becomes the end for the next search. For example,
                        // with three curves where curves[2] follows curves[0], endCurveIndex
                        // becomes 2 and the next search looks for a neighbour of curves[2].
                        if (curveSortedCount < curves.Count)
                        {
                            if (sortedForward)
                            {
                                endCurveIndex = nextCurveIndex;
                                nextCurveIndex = -1;
                            }
                            else
                            {
                                endCurveIndex = prevCurveIndex;
                                prevCurveIndex = -1;
                            }
                            currentCurveIndex = 0;
                            insertIsOk = true;
                        }
                    }
                    curves = new List<ICurve2D>(sortedCurves);
                    // A chain built only backward is reversed in list order so that curves[0] ends
                    // up last. Each curve keeps the direction it was given when placed.
                    if (!sortedForward & sortedBackward)
                    {
                        Path2D path = (Path2D) Clone();
                        curves = new List<ICurve2D>();
                        for (int key = path.Curves.Count - 1; key >= 0; key--)
                        {
                            ICurve2D curve2D = (ICurve2D) path.Curves[key].Clone();
                            curves.Add(curve2D);
                        }
                    }
                    else
                    {
                        // At this point curves already holds sortedCurves, so these false results
                        // leave the reordered list in place.
                        if (sortedForward & sortedBackward)
                            return false;
                        if (!sortedForward)
                        {
                            // Neither direction found a neighbour, so no chaining took place.
                            if (!sortedBackward)
                                return false;
                        }
                    }
                }
            }

            return true;
            #endregion
        }
        /// <summary>
        /// Returns clones rather than the stored curves, in the order left by Sort or Reverse. An
        /// empty path yields an empty array.
        /// </summary>
        public override ICurve2D[]
            ToArray()                  {
            #region Pattern2
            var resultCount = curves.Count;
            ICurve2D[] result = new ICurve2D[resultCount];
            for (int index = 0; index < curves.Count; index++)
                result[index] = (ICurve2D) curves[index].Clone();
            return result;
            #endregion
        }
        public override void
            Reverse()                  {
            #region Pattern2
            // Flips each curve in place and reverses their order in the list.
            foreach (ICurve2D curve in curves)
                curve.Reverse();
            // The order is reversed on a copy and the field is then pointed at it. The curves
            // themselves were already flipped by the loop above, so a path of A then B becomes
            // reversed B then reversed A.
            List<ICurve2D> reversedCurves = new List<ICurve2D>(curves);
            reversedCurves.Reverse();
            curves = reversedCurves;
            #endregion
        }
    }
}
