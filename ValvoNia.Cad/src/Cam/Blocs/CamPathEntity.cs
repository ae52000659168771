/*
 * Groups a flat list of CAM path points into entities, turns an entity's points into contour
 * records, reverses its direction and clips it against a 2D box. GetPathEntity splits the input at
 * points flagged End, folds each DoNotMachine entity into an earlier Normal entity that touches
 * it, and, when a box is given, runs CutOverThickness on each result. An arc is stored as a signed
 * radius on the point that ends it, so ReverseOrientation shifts each radius one point back and
 * negates it, and GetAsContour reads the previous point to build an arc record. The clipping
 * helpers work in X and Y and move points in place, so the CamPath objects of the caller's list
 * change as well as being grouped.
 */
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Holds one run of points as a mutable list together with a machining status. Path hands out
    /// the list itself, so callers and the static helpers edit it in place.
    /// </summary>
    public class CamPathEntity
    {
        /// <summary>
        /// Ordered points of this entity. ReverseOrientation replaces this list object, so a
        /// reference taken earlier from Path keeps the old order.
        /// </summary>
        private List<CamPath> path;
        /// <summary>
        /// Starts as Normal; GetPathEntity sets it from the status of the entity's first point.
        /// </summary>
        private PathStatus status;

        public List<CamPath> Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// True when the first and last points agree within 0.01 on each of X, Y and Z; an empty
        /// entity is never closed. For example, a first point (0,0,0) and a last point (0.005,0,0)
        /// count as closed. GetAsContour and CutOverThickness both branch on this value.
        /// </summary>
        public bool Close
        {
            get
            {
                if (path.Count > 0)
                {
                    bool x = CompareFunctions.EqualWithPrecision(FirstPoint.X, EndPoint.X, 0.01);
                    bool y = CompareFunctions.EqualWithPrecision(FirstPoint.Y, EndPoint.Y, 0.01);
                    bool z = CompareFunctions.EqualWithPrecision(FirstPoint.Z, EndPoint.Z, 0.01);

                    return x && y && z;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the stored object itself, not a copy, so setting End through it changes the list
        /// entry, as GetPathEntity does; null when the list is empty.
        /// </summary>
        public CamPath FirstPoint
        {
            get
            {
                if (path.Count > 0)
                {
                    return path[0];
                }

                return null;
            }
        }

        public CamPath EndPoint
        {
            get
            {
                if (path.Count > 0)
                {
                    return path[path.Count - 1];
                }

                return null;
            }
        }

        public PathStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public CamPathEntity()
        {
            path = new List<CamPath>();
            status = PathStatus.Normal;
        }

        /// <summary>
        /// Builds a reversed list of clones and swaps it in. An arc radius lives on the point that
        /// ends the arc, so after reversal it must sit on the other end: each clone takes the
        /// negated radius of its original successor, and the original last point, now first, gets
        /// none. For A(r 0), B(r 5), C(r 0) the result is C(r 0), B(r 0), A(r -5).
        /// </summary>
        public void ReverseOrientation()
        {
            CamPath previous = null;
            List<CamPath> reversed = new List<CamPath>();
            CamPath current;

            for (int i = 0; i < path.Count; i++)
            {
                // Works on clones so the original point objects are left as they were; only the
                // new list holds the changed values.
                current = path[i].Clone() as CamPath;

                // Clears the clone's own radius. Only the original last point keeps this zero,
                // because every other index is overwritten by its successor's radius just below.
                if (Math.Abs(current.Radius) > 0)
                {
                    current.Radius = 0;
                }

                if (i < path.Count - 1)
                {
                    current.Radius = -path[(i + 1)].Radius;
                }

                // Inserting at the front reverses the order while the loop runs forward.
                reversed.Insert(0, current);

                // Each clone takes the chamfer and V0 to V3 of its original predecessor, which
                // becomes its successor in the reversed list.
                if (previous != null)
                {
                    current.Chamfer = previous.Chamfer;

                    // The order of the comparisons treats codes from CompensationRight upward as
                    // the right block and codes from CompensationLeft up to CompensationRight as
                    // the left block. Each code moves to the other block and keeps its offset, so
                    // CompensationRight + 2 becomes CompensationLeft + 2 and the reverse. Codes
                    // below CompensationLeft pass unchanged.
                    if (current.Chamfer >= PathChamfer.CompensationRight)
                    {
                        current.Chamfer = PathChamfer.CompensationLeft + (current.Chamfer - PathChamfer.CompensationRight);
                    }
                    else if (current.Chamfer >= PathChamfer.CompensationLeft)
                    {
                        current.Chamfer = PathChamfer.CompensationRight + (current.Chamfer - PathChamfer.CompensationLeft);
                    }

                    current.V0 = previous.V0;
                    current.V1 = previous.V1;
                    current.V2 = previous.V2;
                    current.V3 = previous.V3;
                }
                else
                {
                    // The original first point has no predecessor. As the last point of the
                    // reversed list it gets no chamfer and zeroed V values.
                    current.Chamfer = PathChamfer.None;
                    current.V0 = 0;
                    current.V1 = 0;
                    current.V2 = 0;
                    current.V3 = 0;
                }

                // Keeps an unmodified clone of the original point, because current has already had
                // its radius and chamfer rewritten.
                previous = path[i].Clone() as CamPath;
            }

            path = reversed;
        }

        /// <summary>
        /// Turns the points into contour records in path order. A straight point yields one record,
        /// and an arc point yields an arc record followed by a record at its end point. Chamfer
        /// codes in base-plus-offset form collapse into ContourChamfer Type1 to Type6, and bare
        /// compensation codes give None. Open and closed entities differ in which points are
        /// emitted and in how the start point's chamfer is carried onto the closing record.
        /// </summary>
        public List<CamContour> GetAsContour()
        {
            double bulge;
            List<CamContour> result = new List<CamContour>();
            // Set when a closed entity's first point is emitted as its own record. After that, the
            // final End point is left out and the start chamfer is not copied onto the closing
            // record.
            bool skipEnd = false;
            CamPath lastPath = null;

            for (int i = 0; i < path.Count; i++)
            {
                if (i != 0)
                {
                    lastPath = path[(i - 1)];
                }
                else
                {
                    lastPath = null;
                }

                CamPath actual = path[i];

                // A nonzero radius marks the arc from the previous point to this one. This branch
                // reads lastPath, which is null at index 0, so it needs a previous point.
                if (actual.Radius != 0)
                {
                    // The arc record starts with the absolute radius and zero coordinates; its
                    // position and angles are filled in below.
                    CamContour cont = new CamContour(actual.niv, 0, 0, 0, Math.Abs(actual.Radius), 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);

                    // The bulge carries the sign as the negated stored radius, while the record
                    // keeps only the absolute value.
                    bulge = -actual.Radius;
                    double yz, yzL;

                    // AME and AME_ARRIERE points use Y as the second plane coordinate, and every
                    // other level uses Z. The result is written back into the same field further
                    // down.
                    if (actual.niv == Niveau.AME || actual.niv == Niveau.AME_ARRIERE)
                    {
                        yz = actual.Y;
                        yzL = lastPath.Y;
                    }
                    else
                    {
                        yz = actual.Z;
                        yzL = lastPath.Z;
                    }

                    // The flag passed is true for AME_ARRIERE and AILE_SUP. The returned X and
                    // second coordinate go into the record, and the angles come back in radians.
                    CamHelper.ConvertToContourAngle(
                        actual.X,
                        yz,
                        lastPath.X,
                        yzL,
                        bulge,
                        actual.niv == Niveau.AME_ARRIERE || actual.niv == Niveau.AILE_SUP,
                        out double X,
                        out double Y,
                        out double SAngle,
                        out double EAngle);

                    cont.X = X;
                    if (actual.niv == Niveau.AME || actual.niv == Niveau.AME_ARRIERE)
                    {
                        cont.Y = Y;
                    }
                    else
                    {
                        cont.Z = Y;
                    }
                    // Converts radians to degrees; for example, π/2 becomes 90 and -π becomes
                    // -180.
                    cont.StartAngle = (SAngle * 180) / Math.PI;
                    cont.EndAngle = (EAngle * 180) / Math.PI;

                    // Each chain below maps one chamfer offset. A bare compensation code gives
                    // None, and TypeN or any compensation code plus N gives TypeN, so
                    // CompensationLeft + 3 becomes Type3. A code that matches no chain leaves the
                    // None the record was built with.
                    if (actual.Chamfer == PathChamfer.CompensationNone || actual.Chamfer == PathChamfer.CompensationLeft || actual.Chamfer == PathChamfer.CompensationRight)
                    {
                        cont.Chamfer = ContourChamfer.None;
                    }

                    if (actual.Chamfer == PathChamfer.Type1 || actual.Chamfer == PathChamfer.CompensationNone + 1 || actual.Chamfer == PathChamfer.CompensationLeft + 1 || actual.Chamfer == PathChamfer.CompensationRight + 1)
                    {
                        cont.Chamfer = ContourChamfer.Type1;
                    }

                    if (actual.Chamfer == PathChamfer.Type2 || actual.Chamfer == PathChamfer.CompensationNone + 2 || actual.Chamfer == PathChamfer.CompensationLeft + 2 || actual.Chamfer == PathChamfer.CompensationRight + 2)
                    {
                        cont.Chamfer = ContourChamfer.Type2;
                    }

                    if (actual.Chamfer == PathChamfer.Type3 || actual.Chamfer == PathChamfer.CompensationNone + 3 || actual.Chamfer == PathChamfer.CompensationLeft + 3 || actual.Chamfer == PathChamfer.CompensationRight + 3)
                    {
                        cont.Chamfer = ContourChamfer.Type3;
                    }

                    if (actual.Chamfer == PathChamfer.Type4 || actual.Chamfer == PathChamfer.CompensationNone + 4 || actual.Chamfer == PathChamfer.CompensationLeft + 4 || actual.Chamfer == PathChamfer.CompensationRight + 4)
                    {
                        cont.Chamfer = ContourChamfer.Type4;
                    }

                    if (actual.Chamfer == PathChamfer.Type5 || actual.Chamfer == PathChamfer.CompensationNone + 5 || actual.Chamfer == PathChamfer.CompensationLeft + 5 || actual.Chamfer == PathChamfer.CompensationRight + 5)
                    {
                        cont.Chamfer = ContourChamfer.Type5;
                    }

                    if (actual.Chamfer == PathChamfer.Type6 || actual.Chamfer == PathChamfer.CompensationNone + 6 || actual.Chamfer == PathChamfer.CompensationLeft + 6 || actual.Chamfer == PathChamfer.CompensationRight + 6)
                    {
                        cont.Chamfer = ContourChamfer.Type6;
                    }

                    cont.V0 = actual.V0;
                    cont.V1 = actual.V1;
                    cont.V2 = actual.V2;
                    cont.V3 = actual.V3;

                    // Applies on the last point of an entity whose first point was not emitted,
                    // and only when the last and first points coincide within 0.0001. If the start
                    // carries a chamfer offset from 1 to 6 and this point only a bare compensation
                    // code, the closing record takes the start's chamfer and V0 to V3, so the
                    // start chamfer is kept at the join.
                    if (i == (path.Count - 1) && skipEnd == false)
                    {
                        if (new Point3D(path[0].X, path[0].Y, path[0].Z).Equals(new Point3D(actual.X, actual.Y, actual.Z), 0.0001))
                        {
                            if (path[0].Chamfer == PathChamfer.Type1 || path[0].Chamfer == PathChamfer.CompensationNone + 1 || path[0].Chamfer == PathChamfer.CompensationLeft + 1 || path[0].Chamfer == PathChamfer.CompensationRight + 1 ||
                                path[0].Chamfer == PathChamfer.Type2 || path[0].Chamfer == PathChamfer.CompensationNone + 2 || path[0].Chamfer == PathChamfer.CompensationLeft + 2 || path[0].Chamfer == PathChamfer.CompensationRight + 2 ||
                                path[0].Chamfer == PathChamfer.Type3 || path[0].Chamfer == PathChamfer.CompensationNone + 3 || path[0].Chamfer == PathChamfer.CompensationLeft + 3 || path[0].Chamfer == PathChamfer.CompensationRight + 3 ||
                                path[0].Chamfer == PathChamfer.Type4 || path[0].Chamfer == PathChamfer.CompensationNone + 4 || path[0].Chamfer == PathChamfer.CompensationLeft + 4 || path[0].Chamfer == PathChamfer.CompensationRight + 4 ||
                                path[0].Chamfer == PathChamfer.Type5 || path[0].Chamfer == PathChamfer.CompensationNone + 5 || path[0].Chamfer == PathChamfer.CompensationLeft + 5 || path[0].Chamfer == PathChamfer.CompensationRight + 5 ||
                                path[0].Chamfer == PathChamfer.Type6 || path[0].Chamfer == PathChamfer.CompensationNone + 6 || path[0].Chamfer == PathChamfer.CompensationLeft + 6 || path[0].Chamfer == PathChamfer.CompensationRight + 6)
                            {
                                if (actual.Chamfer == PathChamfer.CompensationNone || actual.Chamfer == PathChamfer.CompensationLeft || actual.Chamfer == PathChamfer.CompensationRight)
                                {
                                    if (path[0].Chamfer == PathChamfer.Type1 || path[0].Chamfer == PathChamfer.CompensationNone + 1 || path[0].Chamfer == PathChamfer.CompensationLeft + 1 || path[0].Chamfer == PathChamfer.CompensationRight + 1)
                                    {
                                        cont.Chamfer = ContourChamfer.Type1;
                                    }

                                    if (path[0].Chamfer == PathChamfer.Type2 || path[0].Chamfer == PathChamfer.CompensationNone + 2 || path[0].Chamfer == PathChamfer.CompensationLeft + 2 || path[0].Chamfer == PathChamfer.CompensationRight + 2)
                                    {
                                        cont.Chamfer = ContourChamfer.Type2;
                                    }

                                    if (path[0].Chamfer == PathChamfer.Type3 || path[0].Chamfer == PathChamfer.CompensationNone + 3 || path[0].Chamfer == PathChamfer.CompensationLeft + 3 || path[0].Chamfer == PathChamfer.CompensationRight + 3)
                                    {
                                        cont.Chamfer = ContourChamfer.Type3;
                                    }

                                    if (path[0].Chamfer == PathChamfer.Type4 || path[0].Chamfer == PathChamfer.CompensationNone + 4 || path[0].Chamfer == PathChamfer.CompensationLeft + 4 || path[0].Chamfer == PathChamfer.CompensationRight + 4)
                                    {
                                        cont.Chamfer = ContourChamfer.Type4;
                                    }

                                    if (path[0].Chamfer == PathChamfer.Type5 || path[0].Chamfer == PathChamfer.CompensationNone + 5 || path[0].Chamfer == PathChamfer.CompensationLeft + 5 || path[0].Chamfer == PathChamfer.CompensationRight + 5)
                                    {
                                        cont.Chamfer = ContourChamfer.Type5;
                                    }

                                    if (path[0].Chamfer == PathChamfer.Type6 || path[0].Chamfer == PathChamfer.CompensationNone + 6 || path[0].Chamfer == PathChamfer.CompensationLeft + 6 || path[0].Chamfer == PathChamfer.CompensationRight + 6)
                                    {
                                        cont.Chamfer = ContourChamfer.Type6;
                                    }

                                    cont.V0 = path[0].V0;
                                    cont.V1 = path[0].V1;
                                    cont.V2 = path[0].V2;
                                    cont.V3 = path[0].V3;
                                }
                            }
                        }
                    }

                    // The arc record goes in first, then a plain point record at the arc end that
                    // carries the same chamfer and V values.
                    result.Add(cont);

                    // The chamfer cast here and the V values passed in are overwritten with the
                    // arc record's values just below.
                    CamContour arcEnd = new CamContour(actual.niv, actual.X, actual.Y, actual.Z, 0, 0, 0, false, (ContourChamfer)actual.Chamfer, actual.V0, actual.V1, actual.V2, actual.V3);

                    arcEnd.Chamfer = cont.Chamfer;
                    arcEnd.V0 = cont.V0;
                    arcEnd.V1 = cont.V1;
                    arcEnd.V2 = cont.V2;
                    arcEnd.V3 = cont.V3;

                    result.Add(arcEnd);
                }
                else
                {
                    // Open entity: every straight point is emitted, except one that repeats the
                    // position of the record just added.
                    if (Close == false)
                    {
                        // Unlike in the arc branch, this record starts with the chamfer cast from
                        // the path code, so a code that matches no chain below keeps that cast
                        // value.
                        CamContour last = new CamContour(actual.niv, actual.X, actual.Y, actual.Z, 0, 0, 0, false, (ContourChamfer)actual.Chamfer, actual.V0, actual.V1, actual.V2, actual.V3);

                        if (actual.Chamfer == PathChamfer.CompensationNone || actual.Chamfer == PathChamfer.CompensationLeft || actual.Chamfer == PathChamfer.CompensationRight)
                        {
                            last.Chamfer = ContourChamfer.None;
                        }

                        if (actual.Chamfer == PathChamfer.Type1 || actual.Chamfer == PathChamfer.CompensationNone + 1 || actual.Chamfer == PathChamfer.CompensationLeft + 1 || actual.Chamfer == PathChamfer.CompensationRight + 1)
                        {
                            last.Chamfer = ContourChamfer.Type1;
                        }

                        if (actual.Chamfer == PathChamfer.Type2 || actual.Chamfer == PathChamfer.CompensationNone + 2 || actual.Chamfer == PathChamfer.CompensationLeft + 2 || actual.Chamfer == PathChamfer.CompensationRight + 2)
                        {
                            last.Chamfer = ContourChamfer.Type2;
                        }

                        if (actual.Chamfer == PathChamfer.Type3 || actual.Chamfer == PathChamfer.CompensationNone + 3 || actual.Chamfer == PathChamfer.CompensationLeft + 3 || actual.Chamfer == PathChamfer.CompensationRight + 3)
                        {
                            last.Chamfer = ContourChamfer.Type3;
                        }

                        if (actual.Chamfer == PathChamfer.Type4 || actual.Chamfer == PathChamfer.CompensationNone + 4 || actual.Chamfer == PathChamfer.CompensationLeft + 4 || actual.Chamfer == PathChamfer.CompensationRight + 4)
                        {
                            last.Chamfer = ContourChamfer.Type4;
                        }

                        if (actual.Chamfer == PathChamfer.Type5 || actual.Chamfer == PathChamfer.CompensationNone + 5 || actual.Chamfer == PathChamfer.CompensationLeft + 5 || actual.Chamfer == PathChamfer.CompensationRight + 5)
                        {
                            last.Chamfer = ContourChamfer.Type5;
                        }

                        if (actual.Chamfer == PathChamfer.Type6 || actual.Chamfer == PathChamfer.CompensationNone + 6 || actual.Chamfer == PathChamfer.CompensationLeft + 6 || actual.Chamfer == PathChamfer.CompensationRight + 6)
                        {
                            last.Chamfer = ContourChamfer.Type6;
                        }

                        last.V0 = actual.V0;
                        last.V1 = actual.V1;
                        last.V2 = actual.V2;
                        last.V3 = actual.V3;

                        // Skips a point within 0.0001 of the previous record. For example, a
                        // straight point at (10,0,0) right after an arc that ends at (10,0,0) adds
                        // nothing.
                        if (result != null && result.Count > 0)
                        {
                            CamContour tLast = result[(result.Count - 1)];

                            if (new Point3D(tLast.X, tLast.Y, tLast.Z).Equals(new Point3D(last.X, last.Y, last.Z), 0.0001) == false)
                            {
                                result.Add(last);
                            }
                        }
                        else
                        {
                            result.Add(last);
                        }
                    }
                    else
                    {
                        // Closed entity: every point after the first is a candidate. The first
                        // point is a candidate only when the next point is an arc, because that
                        // arc needs its start on record. For index 0 the middle test covers only a
                        // two-point path and is already included in the last test.
                        if ((i != 0)
                            || (path.Count - 1 == (i + 1)
                                && path[(i + 1)].Radius != 0)
                            || (i == 0 && path.Count > 1
                            && path[(i + 1)].Radius != 0))
                        {
                            // Once the start is emitted, the final End point that repeats it is
                            // dropped, and the closing chamfer copy below is skipped.
                            if (i == 0)
                            {
                                skipEnd = true;
                            }

                            // Leaves out only a point flagged End after the start was emitted. Any
                            // other point gets a record built with the same chamfer mapping as
                            // above.
                            if (
                                (actual.End == true && skipEnd == true)
                                == false)
                            {
                                CamContour cont = new CamContour(actual.niv, actual.X, actual.Y, actual.Z, 0, 0, 0, false, (ContourChamfer)actual.Chamfer, actual.V0, actual.V1, actual.V2, actual.V3);

                                if (actual.Chamfer == PathChamfer.CompensationNone || actual.Chamfer == PathChamfer.CompensationLeft || actual.Chamfer == PathChamfer.CompensationRight)
                                {
                                    cont.Chamfer = ContourChamfer.None;
                                }

                                if (actual.Chamfer == PathChamfer.Type1 || actual.Chamfer == PathChamfer.CompensationNone + 1 || actual.Chamfer == PathChamfer.CompensationLeft + 1 || actual.Chamfer == PathChamfer.CompensationRight + 1)
                                {
                                    cont.Chamfer = ContourChamfer.Type1;
                                }

                                if (actual.Chamfer == PathChamfer.Type2 || actual.Chamfer == PathChamfer.CompensationNone + 2 || actual.Chamfer == PathChamfer.CompensationLeft + 2 || actual.Chamfer == PathChamfer.CompensationRight + 2)
                                {
                                    cont.Chamfer = ContourChamfer.Type2;
                                }

                                if (actual.Chamfer == PathChamfer.Type3 || actual.Chamfer == PathChamfer.CompensationNone + 3 || actual.Chamfer == PathChamfer.CompensationLeft + 3 || actual.Chamfer == PathChamfer.CompensationRight + 3)
                                {
                                    cont.Chamfer = ContourChamfer.Type3;
                                }

                                if (actual.Chamfer == PathChamfer.Type4 || actual.Chamfer == PathChamfer.CompensationNone + 4 || actual.Chamfer == PathChamfer.CompensationLeft + 4 || actual.Chamfer == PathChamfer.CompensationRight + 4)
                                {
                                    cont.Chamfer = ContourChamfer.Type4;
                                }

                                if (actual.Chamfer == PathChamfer.Type5 || actual.Chamfer == PathChamfer.CompensationNone + 5 || actual.Chamfer == PathChamfer.CompensationLeft + 5 || actual.Chamfer == PathChamfer.CompensationRight + 5)
                                {
                                    cont.Chamfer = ContourChamfer.Type5;
                                }

                                if (actual.Chamfer == PathChamfer.Type6 || actual.Chamfer == PathChamfer.CompensationNone + 6 || actual.Chamfer == PathChamfer.CompensationLeft + 6 || actual.Chamfer == PathChamfer.CompensationRight + 6)
                                {
                                    cont.Chamfer = ContourChamfer.Type6;
                                }

                                result.Add(cont);
                            }
                        }

                        // When the start was not emitted, the last record sits at the start
                        // position and serves as the start. It takes over the start's chamfer and
                        // V0 to V3 under the same conditions as in the arc branch.
                        if (i == (path.Count - 1) && skipEnd == false)
                        {
                            if (new Point3D(path[0].X, path[0].Y, path[0].Z).Equals(new Point3D(actual.X, actual.Y, actual.Z), 0.0001))
                            {
                                if (path[0].Chamfer == PathChamfer.Type1 || path[0].Chamfer == PathChamfer.CompensationNone + 1 || path[0].Chamfer == PathChamfer.CompensationLeft + 1 || path[0].Chamfer == PathChamfer.CompensationRight + 1 ||
                                    path[0].Chamfer == PathChamfer.Type2 || path[0].Chamfer == PathChamfer.CompensationNone + 2 || path[0].Chamfer == PathChamfer.CompensationLeft + 2 || path[0].Chamfer == PathChamfer.CompensationRight + 2 ||
                                    path[0].Chamfer == PathChamfer.Type3 || path[0].Chamfer == PathChamfer.CompensationNone + 3 || path[0].Chamfer == PathChamfer.CompensationLeft + 3 || path[0].Chamfer == PathChamfer.CompensationRight + 3 ||
                                    path[0].Chamfer == PathChamfer.Type4 || path[0].Chamfer == PathChamfer.CompensationNone + 4 || path[0].Chamfer == PathChamfer.CompensationLeft + 4 || path[0].Chamfer == PathChamfer.CompensationRight + 4 ||
                                    path[0].Chamfer == PathChamfer.Type5 || path[0].Chamfer == PathChamfer.CompensationNone + 5 || path[0].Chamfer == PathChamfer.CompensationLeft + 5 || path[0].Chamfer == PathChamfer.CompensationRight + 5 ||
                                    path[0].Chamfer == PathChamfer.Type6 || path[0].Chamfer == PathChamfer.CompensationNone + 6 || path[0].Chamfer == PathChamfer.CompensationLeft + 6 || path[0].Chamfer == PathChamfer.CompensationRight + 6)
                                {
                                    if (actual.Chamfer == PathChamfer.CompensationNone || actual.Chamfer == PathChamfer.CompensationLeft || actual.Chamfer == PathChamfer.CompensationRight)
                                    {
                                        if (path[0].Chamfer == PathChamfer.Type1 || path[0].Chamfer == PathChamfer.CompensationNone + 1 || path[0].Chamfer == PathChamfer.CompensationLeft + 1 || path[0].Chamfer == PathChamfer.CompensationRight + 1)
                                        {
                                            result[(result.Count - 1)].Chamfer = ContourChamfer.Type1;
                                        }

                                        if (path[0].Chamfer == PathChamfer.Type2 || path[0].Chamfer == PathChamfer.CompensationNone + 2 || path[0].Chamfer == PathChamfer.CompensationLeft + 2 || path[0].Chamfer == PathChamfer.CompensationRight + 2)
                                        {
                                            result[(result.Count - 1)].Chamfer = ContourChamfer.Type2;
                                        }

                                        if (path[0].Chamfer == PathChamfer.Type3 || path[0].Chamfer == PathChamfer.CompensationNone + 3 || path[0].Chamfer == PathChamfer.CompensationLeft + 3 || path[0].Chamfer == PathChamfer.CompensationRight + 3)
                                        {
                                            result[(result.Count - 1)].Chamfer = ContourChamfer.Type3;
                                        }

                                        if (path[0].Chamfer == PathChamfer.Type4 || path[0].Chamfer == PathChamfer.CompensationNone + 4 || path[0].Chamfer == PathChamfer.CompensationLeft + 4 || path[0].Chamfer == PathChamfer.CompensationRight + 4)
                                        {
                                            result[(result.Count - 1)].Chamfer = ContourChamfer.Type4;
                                        }

                                        if (path[0].Chamfer == PathChamfer.Type5 || path[0].Chamfer == PathChamfer.CompensationNone + 5 || path[0].Chamfer == PathChamfer.CompensationLeft + 5 || path[0].Chamfer == PathChamfer.CompensationRight + 5)
                                        {
                                            result[(result.Count - 1)].Chamfer = ContourChamfer.Type5;
                                        }

                                        if (path[0].Chamfer == PathChamfer.Type6 || path[0].Chamfer == PathChamfer.CompensationNone + 6 || path[0].Chamfer == PathChamfer.CompensationLeft + 6 || path[0].Chamfer == PathChamfer.CompensationRight + 6)
                                        {
                                            result[(result.Count - 1)].Chamfer = ContourChamfer.Type6;
                                        }

                                        result[(result.Count - 1)].V0 = path[0].V0;
                                        result[(result.Count - 1)].V1 = path[0].V1;
                                        result[(result.Count - 1)].V2 = path[0].V2;
                                        result[(result.Count - 1)].V3 = path[0].V3;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the axis-aligned box of all point coordinates, so an arc contributes only its
        /// end points. With no points, the minimums stay at double.MaxValue and the maximums at
        /// double.MinValue.
        /// </summary>
        public BoundingBox3D GetBoundingBox()
        {
            double xMin = double.MaxValue, yMin = double.MaxValue, zMin = double.MaxValue,
                  xMax = double.MinValue, yMax = double.MinValue, zMax = double.MinValue;

            foreach (CamPath curr in path)
            {
                if (xMin > curr.X)
                {
                    xMin = curr.X;
                }
                if (xMax < curr.X)
                {
                    xMax = curr.X;
                }

                if (yMin > curr.Y)
                {
                    yMin = curr.Y;
                }
                if (yMax < curr.Y)
                {
                    yMax = curr.Y;
                }

                if (zMin > curr.Z)
                {
                    zMin = curr.Z;
                }
                if (zMax < curr.Z)
                {
                    zMax = curr.Z;
                }
            }

            return new BoundingBox3D(xMin, yMin, zMin, xMax, yMax, zMax);
        }

        #region Static Functions

        /// <summary>
        /// Splits the flat list into entities, merges DoNotMachine entities into touching Normal
        /// ones and, when a box is given, clips every entity to it. A null path throws, and an
        /// empty list gives an empty result. The CamPath objects are shared, not copied, so End
        /// flags and, when clipping, coordinates change in the caller's list.
        /// </summary>
        public static List<CamPathEntity> GetPathEntity(IList<CamPath> path, BoundingBox2D boudingBox = null, bool alwaysRemoveOutside = false)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            List<CamPathEntity> result = new List<CamPathEntity>();
            CamPathEntity curr = null;

            for (int i = 0; i < path.Count; i++)
            {
                // A new entity takes its status from its first point; the statuses of later points
                // in the same run are not read.
                if (curr == null)
                {
                    curr = new CamPathEntity();
                    curr.Status = path[i].Status;
                }

                curr.Path.Add(path[i]);

                // A point flagged End closes the current entity. The final point closes it too and
                // is flagged End, so every entity ends on an End point. For End flags at indices 2
                // and 5 in a list of 7 points, the entities are 0–2, 3–5 and 6.
                if (path[i].End == true || i == path.Count - 1)
                {
                    path[i].End = true;

                    result.Add(curr);
                    curr = null;
                }
            }

            // Runs from the back so that removing entity i leaves the lower, unvisited indices in
            // place. Entity 0 is never merged as the DoNotMachine side, because nothing comes
            // before it.
            for (int i = result.Count - 1; i > 0; i--)
            {
                CamPathEntity currO = result[i];

                if (currO.Status == PathStatus.DoNotMachine)
                {
                    // Searches earlier entities from the nearest to the farthest and merges into
                    // the first Normal one that meets it end to start or start to end. An entity
                    // that meets none stays separate.
                    for (int j = i - 1; j >= 0; j--)
                    {
                        CamPathEntity prec = result[j];

                        if (prec.Status == PathStatus.Normal)
                        {
                            // This entity joins after prec. The shared point in prec loses its End
                            // flag so the merged run is not split again, and the DoNotMachine
                            // points follow. The shared position then appears twice, once from
                            // each entity.
                            if (prec.EndPoint.ToPoint3D() == currO.FirstPoint.ToPoint3D())
                            {
                                prec.EndPoint.End = false;

                                for (int z = 0; z < currO.Path.Count; z++)
                                {
                                    prec.Path.Add(currO.Path[z]);
                                }

                                result.RemoveAt(i);

                                break;
                            }
                            else
                            {
                                // This entity joins before prec. Its last point loses End, and its
                                // points are inserted at the front, going backwards so they keep
                                // their order. The merged entity keeps prec's Normal status.
                                if (currO.EndPoint.ToPoint3D() == prec.FirstPoint.ToPoint3D())
                                {
                                    currO.EndPoint.End = false;

                                    for (int z = currO.Path.Count - 1; z >= 0; z--)
                                    {
                                        prec.Path.Insert(0, currO.Path[z]);
                                    }

                                    result.RemoveAt(i);

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Clipping runs after merging, so merged DoNotMachine points are clipped together with
            // their host entity.
            if (boudingBox != null)
            {
                foreach (CamPathEntity curr2 in result)
                {
                    CutOverThickness(curr2, boudingBox, alwaysRemoveOutside);
                }
            }

            return result;
        }

        #region Cut

        /// <summary>
        /// Clips one entity to the box in X and Y, moving and removing points in place. A first
        /// pass pulls the points where the path leaves and re-enters the box onto the box edge and
        /// marks points lying farther out for removal. A second pass drops points that only run
        /// along a box edge: at both ends of an open entity, or, for a closed entity, by reopening
        /// the loop between two edge points. Z is never changed.
        /// </summary>
        private static void CutOverThickness(CamPathEntity pathEntity, BoundingBox2D boudingBox, bool Internal = false)
        {
            if (pathEntity == null)
            {
                throw new ArgumentNullException("pathEntity");
            }

            if (boudingBox == null)
            {
                throw new ArgumentNullException("boudingBox");
            }

            // tpP is the previous point, and cut tells whether that point lay outside the box.
            CamPath tpP = null;
            bool cut = false;
            List<CamPath> del = new List<CamPath>();

            // With a box of X 0–100 and Y 0–50 and the points A(50,25), B(150,25), C(160,40),
            // D(50,40): B is pulled to (100,25), where A–B leaves the box, and C is marked. On D,
            // C is unmarked and pulled to (100,40), where C–D re-enters, giving A, (100,25),
            // (100,40), D.
            foreach (CamPath tpA in pathEntity.Path)
            {
                if (IsPathOutside(boudingBox, tpA))
                {
                    // Leaving the box: the previous point was inside, so the crossing curve is cut
                    // at the edge and this point is moved there. The second test covers a
                    // two-point entity whose points are both outside but whose straight line
                    // crosses a box edge. Here & on two bools evaluates both sides and gives the
                    // same result as &&.
                    if ((tpP != (CamPath)null && cut == false)
                        || (pathEntity.path.Count == 2 & cut == true && tpP != (CamPath)null && IsSegmentOutside(boudingBox, tpP, tpA)))
                    {
                        ICurve2D tf = GetCurve(tpP, tpA);
                        Point2D[] pot = GetPointOut(boudingBox, tf);

                        // With no hit, the point stays where it is and is not marked. pot[0] is
                        // the hit on the first box edge in ToPath order, which is not necessarily
                        // the hit nearest to tpP.
                        if (pot.Length > 0)
                        {
                            tpA.X = pot[0].X;
                            tpA.Y = pot[0].Y;

                            // When the two-point line enters and leaves the box, the first point,
                            // marked on the previous step, is moved onto the second hit and kept,
                            // and the pass stops.
                            if (pathEntity.path.Count == 2 & cut == true && tpP != (CamPath)null && pot.Length == 2)
                            {
                                tpP.X = pot[1].X;
                                tpP.Y = pot[1].Y;

                                del.Remove(tpP);

                                break;
                            }
                        }
                    }
                    else
                    {
                        // A first point that lies outside, or an outside point that follows
                        // another outside point, is marked for removal.
                        del.Add(tpA);
                    }

                    cut = true;
                }
                else
                {
                    // Re-entering the box: the previous outside point was marked, but it is kept
                    // after all and moved to where the curve from it to this point meets the edge.
                    if (cut && tpP != (CamPath)null)
                    {
                        del.Remove(tpP);

                        ICurve2D tf = GetCurve(tpP, tpA);
                        Point2D[] pot = GetPointOut(boudingBox, tf);

                        if (pot.Length > 0)
                        {
                            tpP.X = pot[0].X;
                            tpP.Y = pot[0].Y;
                        }
                    }

                    cut = false;
                }

                tpP = tpA;
            }

            // Removal waits until the walk is over, because the list cannot change while foreach
            // enumerates it.
            foreach (CamPath tpD in del)
            {
                pathEntity.Path.Remove(tpD);
            }

            // The list is emptied for reuse in the edge-trimming pass.
            del.Clear();

            if (pathEntity.Close == false)
            {
                // From the front: while a point and its predecessor lie on the same edge and both
                // are straight, the predecessor is marked, and the first pair that fails stops the
                // scan. With XMin at 0, the points (0,10), (0,20), (30,20) lose (0,10), so the
                // path starts at (0,20).
                for (int i = 0; i < pathEntity.Path.Count; i++)
                {
                    CamPath tpF = null;

                    if (i - 1 >= 0)
                    {
                        tpF = pathEntity.Path[(i - 1)];
                    }

                    CamPath tpI = pathEntity.Path[i];

                    if (tpF != (CamPath)null)
                    {
                        Nullable<Edge> eT = IsPointOut(boudingBox, tpI);
                        Nullable<Edge> el = IsPointOut(boudingBox, tpF);

                        // IsPointOut gives null both for inside points and for points off the box,
                        // so a null result never counts as a match here.
                        if (eT != null && eT == el && tpI.Radius == 0 && tpF.Radius == 0)
                        {
                            del.Add(tpF);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // From the back, the same test marks the successor, so a trailing run along one
                // edge shrinks to its earliest point. Both scans use the indices from before any
                // removal, and the marks are applied together.
                for (int i = pathEntity.Path.Count - 1; i >= 0; i--)
                {
                    CamPath tpP2 = null;

                    if (i < pathEntity.Path.Count - 1)
                    {
                        tpP2 = pathEntity.Path[(i + 1)];
                    }

                    CamPath tpD = pathEntity.Path[i];

                    if (tpP2 != (CamPath)null)
                    {
                        Nullable<Edge> el = IsPointOut(boudingBox, tpD);
                        Nullable<Edge> eT = IsPointOut(boudingBox, tpP2);

                        if (el != null && el == eT && tpD.Radius == 0 && tpP2.Radius == 0)
                        {
                            del.Add(tpP2);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                foreach (CamPath rem in del)
                {
                    pathEntity.Path.Remove(rem);
                }
            }
            else
            {
                // Closed entity: finds the first pair of consecutive straight points that both lie
                // on some box edge, not necessarily the same edge, and records the index of the
                // earlier point.
                int index = -1;

                for (int i = 0; i < pathEntity.Path.Count; i++)
                {
                    CamPath tpF = null;

                    if (i - 1 >= 0)
                    {
                        tpF = pathEntity.Path[(i - 1)];
                    }

                    CamPath tpI = pathEntity.Path[i];

                    if (tpF != (CamPath)null)
                    {
                        Nullable<Edge> eI = IsPointOut(boudingBox, tpI);

                        if (eI != null)
                        {
                            Nullable<Edge> eF = IsPointOut(boudingBox, tpF);

                            if (eF != null && tpI.Radius == 0 && tpF.Radius == 0)
                            {
                                index = (i - 1);

                                break;
                            }
                        }
                    }
                }

                List<CamPath> pathCopy = new List<CamPath>();

                // When such a pair is found after the start and the entity has more than three
                // points, the loop is rebuilt as an open run that goes backwards from that point
                // until it meets another edge point. This leaves out the edge stretch between the
                // pair and reverses the direction. For a pair at indices 2 and 3 of a six-point
                // loop whose last point repeats the first, the run is P2, P1, P0, P4, P3 when P1,
                // P0 and P4 lie off every edge.
                if (index > 0 && pathEntity.Path.Count > 3)
                {
                    int i = index;

                    pathCopy.Add(pathEntity.Path[i]);
                    i--;

                    // The loop ends after adding the first point found on an edge, or when it
                    // comes back around to index.
                    while (i != index)
                    {
                        pathCopy.Add(pathEntity.Path[i]);

                        Nullable<Edge> eF = IsPointOut(boudingBox, pathEntity.Path[i]);

                        if (eF != null)
                        {
                            break;
                        }

                        i--;

                        // Wrapping to Count - 2 skips the last point, which in a closed entity
                        // repeats the first.
                        if (i < 0)
                        {
                            i = pathEntity.Path.Count - 2;
                        }
                    }

                    // The list object stays the same; only its content is replaced.
                    pathEntity.Path.Clear();
                    pathEntity.Path.AddRange(pathCopy);
                }
            }
        }

        /// <summary>
        /// Builds the 2D curve from itemS to itemE: an arc when itemE carries a radius, and a
        /// straight segment otherwise. The arc comes from a two-point part path built by
        /// CamConverter, of which only the first curve is used.
        /// </summary>
        private static ICurve2D GetCurve(CamPath itemS, CamPath itemE)
        {
            if (itemS == (CamPath)null)
            {
                throw new ArgumentNullException("itemS");
            }

            if (itemE == (CamPath)null)
            {
                throw new ArgumentNullException("itemE");
            }

            if (itemE.Radius != 0)
            {
                return CamConverter.GetPartPath(new List<CamPath>() { itemS, itemE }, new Plate_Profile(new double[] { 5 }), false).Curves[0].ToCurve2D();
            }
            else
            {
                return new Segment2D(itemS.ToPoint3D().ToPoint2D(), itemE.ToPoint3D().ToPoint2D());
            }
        }

        /// <summary>
        /// True when X or Y lies strictly beyond the box. Points on an edge count as inside, and Z
        /// is not considered. With Min (0,0) and Max (100,50), the point (100,50) is inside and
        /// (100.001,20) is outside.
        /// </summary>
        private static bool IsPathOutside(BoundingBox2D boudingBox, CamPath item)
        {
            if (boudingBox == null)
            {
                throw new ArgumentNullException("boudingBox");
            }

            if (item == (CamPath)null)
            {
                throw new ArgumentNullException("item");
            }

            if (item.X < boudingBox.Min.X)
            {
                return true;
            }
            else
            {
                if (item.X > boudingBox.Max.X)
                {
                    return true;
                }
                else
                {
                    if (item.Y < boudingBox.Min.Y)
                    {
                        return true;
                    }
                    else
                    {
                        return item.Y > boudingBox.Max.Y;
                    }
                }
            }
        }

        /// <summary>
        /// For a point inside or on the box, tells which edge it lies on within 0.001. The checks
        /// run XMax, XMin, YMax, YMin in that order, so a corner reports its X edge. With Min (0,0)
        /// and Max (100,50), the point (0,50) gives XMin.
        /// </summary>
        private static Nullable<Edge> IsPointOut(BoundingBox2D boudingBox, CamPath item)
        {
            if (IsPathOutside(boudingBox, item) == false)
            {
                if (CompareFunctions.EqualWithPrecision(boudingBox.Max.X, item.X, 0.001))
                {
                    return Edge.XMax;
                }

                if (CompareFunctions.EqualWithPrecision(boudingBox.Min.X, item.X, 0.001))
                {
                    return Edge.XMin;
                }

                if (CompareFunctions.EqualWithPrecision(boudingBox.Max.Y, item.Y, 0.001))
                {
                    return Edge.YMax;
                }

                if (CompareFunctions.EqualWithPrecision(boudingBox.Min.Y, item.Y, 0.001))
                {
                    return Edge.YMin;
                }
            }

            return null;
        }

        /// <summary>
        /// True when the straight segment from tpP to tpA meets any curve of the box outline within
        /// 1e-6, whatever the radius of tpA. CutOverThickness uses it to tell whether a two-point
        /// line between outside points crosses the box.
        /// </summary>
        private static bool IsSegmentOutside(BoundingBox2D boudingBox, CamPath tpP, CamPath tpA)
        {
            if (boudingBox == null)
            {
                throw new ArgumentNullException("boudingBox");
            }

            if (tpP == (CamPath)null)
            {
                throw new ArgumentNullException("tpP");
            }

            if (tpA == (CamPath)null)
            {
                throw new ArgumentNullException("tpA");
            }

            Segment2D tf = new Segment2D(tpP.X, tpP.Y, tpA.X, tpA.Y);

            foreach (ICurve2D re in boudingBox.ToPath().Curves)
            {
                if (re.Intersect(tf, 1E-06))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects the points where the curve meets the box outline, edge by edge in ToPath order,
        /// so the array follows the order of the edges, not the curve. Each outline curve is cast
        /// to Segment2D. A segment adds only a single-point hit, so an overlap along an edge adds
        /// nothing. An arc adds one or two points with a looser 1e-3 tolerance. Any other curve
        /// type gives an empty array.
        /// </summary>
        private static Point2D[] GetPointOut(BoundingBox2D boudingBox, ICurve2D segment)
        {
            if (boudingBox == null)
            {
                throw new ArgumentNullException("boudingBox");
            }

            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }

            List<Point2D> result = new List<Point2D>();

            foreach (ICurve2D line in boudingBox.ToPath().Curves)
            {
                if (segment is Segment2D)
                {
                    Point2D pOut = null;

                    if (Segment2D.Intersection((Segment2D)line, (Segment2D)segment, out pOut, 1E-06) == SegmentIntersectionType.UniquePoint)
                    {
                        result.Add(pOut);
                    }
                }

                if (segment is Arc2D)
                {
                    List<Point2D> pOut = null;

                    var ret = Segment2D.Intersection((Segment2D)line, (Arc2D)segment, out pOut, 1e-3);

                    if (ret == ArcSegmentIntersectionType.OnePoint
                        || ret == ArcSegmentIntersectionType.TwoPoints)
                    {
                        result.AddRange(pOut);
                    }
                }
            }

            return result.ToArray();
        }
        #endregion

        /// <summary>
        /// The side of the box a point lies on, as reported by IsPointOut.
        /// </summary>
        private enum Edge
        {
            YMax,
            YMin,
            XMax,
            XMin
        }

        #endregion
    }
}
