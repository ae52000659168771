/*
 * Measures and tidies CAM contour lists. Length and get_perimeter add straight distances between
 * points and arc lengths over contours split at end markers. CleanContour edits a list in place,
 * dropping duplicate, colinear or nearly flat elements and merging arcs split by a point.
 * GetBoundingBox computes a box, optionally in a rotated frame, and RemoveByLevel strips every
 * element of one level. Arc elements hold their centre in X and Y together with Radius and start
 * and end angles in degrees, while straight elements are plain points.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

#pragma warning disable CS0660 // Le type définit l'opérateur == ou l'opérateur != mais pas Object.Equals(object o)
#pragma warning disable CS0661 // Le type définit l'opérateur == ou l'opérateur != mais pas GetHashCode()
#pragma warning disable IDE1006 // Styles d'affectation de noms
namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// Splits the sequence into groups, each closed by an item whose End is true, then sums
        /// each group. The first item of a group only sets the starting point, and no distance is
        /// added between groups.
        /// </summary>
        public static double Length(IEnumerable<ICamContour> contour)
        {
            // list collects the finished groups; list2 is the group being filled and is null
            // between groups.
            List<List<ICamContour>> list = new List<List<ICamContour>>();
            List<ICamContour> list2 = null;
            double num = 0;
            foreach (ICamContour item in contour)
            {
                if (list2 == null)
                    list2 = new List<ICamContour>();
                list2.Add(item);
                if (item.End)
                {
                    list.Add(list2);
                    list2 = null;
                }
            }
            // A tail with no End item is still measured as its own group.
            if (list2 != null)
            {
                list.Add(list2);
                list2 = null;
            }
            // calcul de la longueur
            foreach (var cont in list)
            {
                ICamContour oldca = null;
                foreach (var ca in cont)
                {
                    if (oldca != null)
                    {
                        // Any nonzero radius takes the arc path. Otherwise the item is a point and
                        // adds its straight distance from the previous item.
                        if (ca.Radius != 0)
                        {
                            // The sweep is brought into (0, 360] before computing pi*R*sweep/180.
                            // For example, start 350 and end 10 give -340, then 20 degrees, so R =
                            // 5 adds about 1.745. Equal angles count as a full turn.
                            var angle = ca.EndAngle - ca.StartAngle;
                            while (angle <= 0)
                                angle += 360;
                            num += Math.PI * ca.Radius * angle / 180;
                        }
                        else
                            num += Math.Sqrt(Math.Pow(oldca.X - ca.X, 2) + Math.Pow(oldca.Y - ca.Y, 2));
                    }
                    oldca = ca;
                }
            }
            return num;
        }

        /// <summary>
        /// Walks polygons delimited by items whose GetEnd() is true. The marker item itself is
        /// skipped by the outer i++ and adds nothing.
        /// </summary>
        private double get_perimeter(ref List<CamContour> c)
        {
            double perimeter = 0;
            double firstX = 0, firstY = 0, secondX = 0, secondY = 0;
            bool prevDirect = true;		//indique si le point precedent etait Direct
            int lastPoly = 0;
            int i = 0;

            double angle;
            while (i < c.Count)
            {
                lastPoly = i;
                prevDirect = true;
                while (i < c.Count && !c[i].GetEnd())
                {
                    if (c[i].Radius != 0)
                    {
                        angle = c[i].EndAngle - c[i].StartAngle;
                        while (angle <= 0)
                            angle += 360;
                        perimeter += Math.PI * c[i].Radius * angle / 180;
                        prevDirect = true;
                    }
                    else
                    {
                        // A point that opens a polygon or follows an arc only becomes the new
                        // chain start, and no segment from the arc is added. Each later point adds
                        // its distance from the previous point and then becomes the start.
                        if (prevDirect)
                        {
                            firstX = c[i].X;
                            firstY = c[i].Y;
                        }
                        else
                        {
                            secondX = c[i].X;
                            secondY = c[i].Y;
                        }
                        if (!prevDirect)
                        {
                            perimeter += Math.Sqrt(Math.Pow(secondX - firstX, 2)
                                                        + Math.Pow(secondY - firstY, 2));
                            firstX = secondX;
                            firstY = secondY;
                        }
                        prevDirect = false;
                    }
                    i++;
                }
                // Closes the polygon from its first item back to the last straight point recorded.
                // lastPoly is always a valid index because the outer loop only enters while i <
                // c.Count.
                perimeter += Math.Sqrt(Math.Pow(c[lastPoly].X - firstX, 2)
                                        + Math.Pow(c[lastPoly].Y - firstY, 2));		//on ferme la boucle
                i++;
            }
            return perimeter;
        }

        /// <summary>
        /// Returns the direction, in degrees, of the vector from (x2, y2) to (x1, y1). Vertical
        /// pairs skip Atan2 and give 90 when point 1 is above point 2, and 270 otherwise, including
        /// identical points. For example, (0, 0) and (1, 0) give Atan2(0, -1), which is 180.
        /// </summary>
        private static double GetAngle(double x1, double y1, double x2, double y2)
        {
            double angle;
            if (x1 == x2)
            {
                if (y2 < y1)
                    angle = 90;
                else
                    angle = 270;
            }
            else
                angle = CCam.modulo360(Math.Atan2(y1 - y2, x1 - x2) * 180 / Math.PI);
            return angle;
        }

        /// <summary>
        /// Edits c in place by examining each window of three cyclically consecutive elements: cur,
        /// then prev (the element after cur), then pprev (the one after that).
        /// </summary>
        private void CleanContour(List<CamContour> c, double epsilon = 0.0001)
        {
            CamContour pprev = null, prev = null;
            int len = 0;

            // Lists of one element are emptied. Lists of two are emptied only when both compare
            // equal with ==, since the window needs three items.
            if (c.Count == 1)
            {
                c.RemoveAt(0);
                return;
            }
            if (c.Count == 2)
            {
                if (c[len] == c[len + 1])
                    c.Clear();
                return;
            }
            while (len < c.Count)
            {
                var cur = c[len];

                // Indices wrap with modulo, so near the end the window takes elements from the
                // start of the list.
                prev = c[(len + 1) % c.Count];
                pprev = c[(len + 2) % c.Count];

                // Windows that span elements of different niv are left untouched.
                if (cur.niv != prev.niv || prev.niv != pprev.niv)
                {
                    len++;
                    continue;
                }

                bool nearPoints = cur.ToPoint3D().DistanceTo(prev.ToPoint3D()) < Base.Param.MacroPrecision
                    || prev.ToPoint3D().DistanceTo(pprev.ToPoint3D()) < Base.Param.MacroPrecision;
                // Duplicate removal is skipped when neither pair is within MacroPrecision or when
                // cur or pprev is a full circle within 0.01 degrees. It is also skipped when an
                // arc sits at a wrap-around position, with len at Count - 2 or Count - 1.
                bool skipDuplicates = !nearPoints
                    || (cur.Radius > 0.01 && Math.Abs(Math.Abs(cur.EndAngle - cur.StartAngle) - 360) < 0.01)
                    || (pprev.Radius > 0.01 && Math.Abs(Math.Abs(pprev.EndAngle - pprev.StartAngle) - 360) < 0.01)
                    || (cur.Radius > 0.01 && (len + 1) % c.Count == c.Count - 1 && (len + 2) % c.Count == 0)
                    || (pprev.Radius > 0.01 && len == c.Count - 1 && (len + 1) % c.Count == 0);

                if (!skipDuplicates)
                {
                    // An exact duplicate of the middle element is dropped first. Every removal
                    // resets len to 0, so the whole list is rescanned with its new neighbours.
                    if (cur == prev || prev == pprev)
                    {
                        c.RemoveAt((len + 1) % c.Count);
                        len = 0;
                        continue;
                    }
                    if (cur.ToPoint3D().DistanceTo(prev.ToPoint3D()) < Base.Param.MacroPrecision)
                    {
                        // When cur and prev coincide, the chamfered element is kept. An
                        // unchamfered cur is dropped unless it is the last element and the element
                        // before it is an arc. When neither has a chamfer prev goes, and when both
                        // have one nothing is removed.
                        if (cur.HasChamfer() && !prev.HasChamfer())
                        {
                            c.RemoveAt((len + 1) % c.Count);
                            len = 0;
                            continue;
                        }
                        if (!cur.HasChamfer() && prev.HasChamfer())
                        {
                            var before = c[(len - 1 + c.Count) % c.Count];
                            if (len < c.Count - 1 || (len == c.Count - 1 && Math.Abs(before.Radius) < 0.01))
                            {
                                c.RemoveAt(len);
                                len = 0;
                                continue;
                            }
                        }
                        else if (!cur.HasChamfer() && !prev.HasChamfer())
                        {
                            c.RemoveAt((len + 1) % c.Count);
                            len = 0;
                            continue;
                        }
                    }
                    else if (prev.ToPoint3D().DistanceTo(pprev.ToPoint3D()) < 0.1)
                    {
                        if (pprev.HasChamfer() && !prev.HasChamfer())
                        {
                            c.RemoveAt((len + 1) % c.Count);
                            len = 0;
                            continue;
                        }
                        if (!pprev.HasChamfer() && prev.HasChamfer())
                        {
                            c.RemoveAt((len + 2) % c.Count);
                            len = 0;
                            continue;
                        }
                        if (!pprev.HasChamfer() && !prev.HasChamfer())
                        {
                            c.RemoveAt((len + 2) % c.Count);
                            len = 0;
                            continue;
                        }
                    }
                }

                // With len at Count - 2, pprev is c[0] and next is c[1]. If cur and c[1] are arcs
                // on the same circle (radius and centre within 0.1) joined through a duplicated
                // straight element, c[0] is removed.
                if (prev == pprev && cur.Radius > 0.01 && c.Count > 4 && len > 1 && len == c.Count - 2)
                {
                    var next = c[(len + 3) % c.Count];
                    if (cur.Radius > 0.01 && Math.Abs(cur.Radius - next.Radius) < 0.1 && prev.Radius < 0.01
                        && Point3D.Distance(new Point3D(cur.X, cur.Y, cur.Z), new Point3D(next.X, next.Y, next.Z), 8) < 0.1)
                    {
                        c.RemoveAt((len + 2) % c.Count);
                        len = 0;
                        continue;
                    }
                }

                // For three straight points, the middle one is removed when both steps are
                // colinear within epsilon and Chamfer and V0 to V3 all match. Levels 0 and
                // AME_ARRIERE are tested in the XY plane, the others in XZ. For example, (0,0),
                // (1,0), (2,0) give steps (1,0) and (1,0), so (1,0) goes.
                if (cur.Radius < 0.01 && prev.Radius < 0.01 && pprev.Radius < 0.01)
                {
                    Vector2D v1, v2;
                    if (cur.niv == 0 || cur.niv == Niveau.AME_ARRIERE)
                    {
                        v1 = new Vector2D(new Point2D(prev.X, prev.Y) - new Point2D(cur.X, cur.Y));
                        v2 = new Vector2D(new Point2D(pprev.X, pprev.Y) - new Point2D(prev.X, prev.Y));
                    }
                    else
                    {
                        v1 = new Vector2D(new Point2D(prev.X, prev.Z) - new Point2D(cur.X, cur.Z));
                        v2 = new Vector2D(new Point2D(pprev.X, pprev.Z) - new Point2D(prev.X, prev.Z));
                    }

                    if (Vector2D.AreColinear(v1, v2, epsilon) && prev.Chamfer == cur.Chamfer && prev.Chamfer == pprev.Chamfer
                        && Math.Abs(prev.V0 - cur.V0) < 0.01 && Math.Abs(prev.V0 - pprev.V0) < 0.01
                        && Math.Abs(prev.V1 - cur.V1) < 0.01 && Math.Abs(prev.V1 - pprev.V1) < 0.01
                        && Math.Abs(prev.V2 - cur.V2) < 0.01 && Math.Abs(prev.V2 - pprev.V2) < 0.01
                        && Math.Abs(prev.V3 - cur.V3) < 0.01 && Math.Abs(prev.V3 - pprev.V3) < 0.01)
                    {
                        c.RemoveAt((len + 1) % c.Count);
                        len = 0;
                        continue;
                    }
                }
                else if (cur.Radius > 0.01 && Math.Abs(cur.Radius - pprev.Radius) < 0.1
                    && prev.Radius < 0.01 && Point3D.Distance(new Point3D(cur.X, cur.Y, cur.Z),
                    new Point3D(pprev.X, pprev.Y, pprev.Z), 8) < 0.1)
                {
                    // Two arcs on the same circle separated by one straight point are merged into
                    // cur, and prev and pprev are both removed. If cur ends where pprev starts,
                    // cur takes pprev's end angle; if cur starts where pprev ends, it takes
                    // pprev's start angle.
                    bool ok = false;
                    if (Math.Abs((cur.EndAngle % 360) - (pprev.StartAngle % 360)) < 0.1)
                    {
                        cur.EndAngle = pprev.EndAngle;
                        c.RemoveAt((len + 1) % c.Count);
                        c.Remove(pprev);
                        // When the removals leave len at or beyond the new count, with len > 1 and
                        // more than three items left, a clone of the first element is appended.
                        if (len > 1 && c.Count > 3 && len >= c.Count)
                            c.Add((CamContour)c[0].Clone());
                        ok = true;
                    }
                    else if (Math.Abs((cur.StartAngle % 360) - (pprev.EndAngle % 360)) < 0.1)
                    {
                        cur.StartAngle = pprev.StartAngle;
                        c.Remove(prev);
                        c.Remove(pprev);
                        if (len > 1 && c.Count > 3 && len >= c.Count)
                            c.Add((CamContour)c[0].Clone());
                        ok = true;
                    }
                    // If the merged arc now forms a full circle and only three elements remain,
                    // the other two must be coincident straight points. Both are then moved to
                    // (cur.X + Radius, cur.Y, cur.Z), the point at angle 0 on the circle, and the
                    // arc is set to run from 0 to 360.
                    if (Math.Abs(cur.EndAngle - cur.StartAngle) < 0.1
                        || (cur.StartAngle < 0.1 && Math.Abs(360 - cur.EndAngle) < 0.1)
                        || (Math.Abs(cur.StartAngle) + Math.Abs(cur.EndAngle)) % 360 == 0)
                    {
                        if (c.Count == 3)
                        {
                            prev = c[(len + 1) % c.Count];
                            pprev = c[(len + 2) % c.Count];
                            if (prev == pprev || Point3D.Distance(new Point3D(prev.X, prev.Y, prev.Z), new Point3D(pprev.X, pprev.Y, pprev.Z), 8) < 0.1)
                            {
                                if (prev.Radius < 0.01 && pprev.Radius < 0.001)
                                {
                                    pprev.X = cur.X + cur.Radius;
                                    pprev.Y = cur.Y;
                                    pprev.Z = cur.Z;
                                    prev.X = cur.X + cur.Radius;
                                    prev.Y = cur.Y;
                                    prev.Z = cur.Z;
                                    cur.StartAngle = 0;
                                    cur.EndAngle = 360;
                                    ok = true;
                                }
                            }
                        }
                    }
                    // If no merge or rebuild happened, the window falls through to the flatness
                    // test.
                    if (ok)
                    {
                        len = 0;
                        continue;
                    }
                }

                // An arc whose sagitta R*(1 - cos(sweep/2)) is under 0.01 is dropped as nearly
                // straight; arcAngle*π/360 is half the sweep in radians. For example, R = 10 with
                // a 5 degree sweep gives about 0.0095, so the arc goes, while a full circle gives
                // 2R and stays.
                if (prev.Radius > 0)
                {
                    double arcAngle = prev.EndAngle - prev.StartAngle;
                    while (arcAngle <= 0)
                        arcAngle += 360;
                    if (prev.Radius * (1 - Math.Cos(arcAngle * Math.PI / 360)) < 0.01)
                    {
                        c.RemoveAt((len + 1) % c.Count);
                        len = 0;
                        continue;
                    }
                }
                // No rule fired for this window. The loop ends only after a full pass with no
                // change.
                len++;
            }
        }

        /// <summary>
        /// Rotates coordinates by -angRot radians about (cx, cy) when rotate is set, and reduces
        /// arc angles by the same amount in degrees. Straight elements extend the box by their
        /// point. Arcs extend it only by the points at 0, 90, 180 or 270 degrees that their sweep
        /// covers. The first element seeds the box, so an empty list yields all zeros.
        /// </summary>
        private static BoundingBox2D GetBoundingBox(List<CamContour> c, bool rotate, double angRot = 0, double cx = 0, double cy = 0)
        {
            int i = 0;
            double max_x = 0, max_y = 0, min_x = 0, min_y = 0;
            double x = 0, y = 0;
            double start, end;
            for (i = 0; i < c.Count; i++)
            {
                var cont = c[i];

                if (rotate)
                {
                    x = (cont.X - cx) * Math.Cos(angRot) + (cont.Y - cy) * Math.Sin(angRot);
                    y = (cont.Y - cy) * Math.Cos(angRot) - (cont.X - cx) * Math.Sin(angRot);
                }
                else
                {
                    x = cont.X;
                    y = cont.Y;
                }

                if (i == 0)
                {
                    min_x = max_x = x;
                    min_y = max_y = y;
                }
                if (cont.Radius == 0)
                {
                    if (x < min_x)
                        min_x = x;
                    if (y < min_y)
                        min_y = y;
                    if (x > max_x)
                        max_x = x;
                    if (y > max_y)
                        max_y = y;
                    continue;
                }
                if (rotate)
                {
                    start = CCam.modulo360(cont.StartAngle - angRot * 180 / Math.PI);
                    end = CCam.modulo360(cont.EndAngle - angRot * 180 / Math.PI);
                }
                else
                {
                    start = CCam.modulo360(cont.StartAngle);
                    end = CCam.modulo360(cont.EndAngle);
                }
                // An end of 0 is read as 360, so an arc ending at angle 0 still covers that
                // direction.
                if (end == 0)
                    end = 360;
                bool swap = false;
                // A sweep crossing 0 degrees is swapped, and each test below is inverted by the
                // XOR. For example, 350 to 10 becomes 10..350 with swap set: 0 lies outside that
                // range, so max_x grows by the radius, while 90 lies inside, so max_y does not.
                if (end < start)
                {
                    swap = true;
                    double tmp = start;
                    start = end;
                    end = tmp;
                }
                if ((90 >= start && 90 <= end) ^ swap)
                {
                    if (y + cont.Radius > max_y)
                        max_y = y + cont.Radius;
                }
                if ((270 >= start && 270 <= end) ^ swap)
                {
                    if (y - cont.Radius < min_y)
                        min_y = y - cont.Radius;
                }
                if ((0 >= start && 0 <= end) ^ swap)
                {
                    if (x + cont.Radius > max_x)
                        max_x = x + cont.Radius;
                }
                if ((180 >= start && 180 <= end) ^ swap)
                {
                    if (x - cont.Radius < min_x)
                        min_x = x - cont.Radius;
                }
            }
            return new BoundingBox2D(min_x, min_y, max_x, max_y);
        }

        // remove contour par niveau
        public static void RemoveByLevel(List<CamContour> contourList, Niveau level)
        {
            // Matches are collected first and removed afterwards, because removing from
            // contourList inside its own foreach would throw InvalidOperationException.
            List<CamContour> camList = new List<CamContour>();
            foreach (var camContr in contourList)
            {
                if (camContr.niv == level)
                {
                    camList.Add(camContr);
                }
            }
            foreach (var cam in camList)
            {
                contourList.Remove(cam);
            }
        }
    }
}
#pragma warning restore CS0660 
#pragma warning restore CS0661
#pragma warning restore IDE1006 // Styles d'affectation de noms
