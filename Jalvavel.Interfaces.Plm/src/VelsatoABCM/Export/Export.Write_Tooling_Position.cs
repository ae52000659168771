/*
 * Turns tool paths into a sequence of calls to but, each taking an ih.ffq result and an argument
 * array, while keeping shared state in bsw, bsy, bsx, bsz and bta. Write_Tooling_Position reads
 * the X ends of the curves in bty[btt] and hands a centre and a span to Write_Position, which
 * sends positioning calls and records the position it sent in bsw. Getpath2 takes a path of
 * relative points and makes it absolute. It then splits wide arcs, offsets the path, trims it to a
 * height band, adds bridge and clamping points, adds a lead-in for closed shapes and makes the
 * points relative again. Write_Line_2_File walks such a relative path, adds each step's x to bsw,
 * toggles bsy and bsx from m values 90 to 93, and empties the path at the end.
 */
using ValvoNia.Cad.Cam3D;
using System;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export
    {
        private void Write_Tooling_Position()
        {
            // The X span of element btt runs from the start of its first curve to the end of its
            // last curve; the previous element's start is read so that an unchanged start can skip
            // repositioning.
            double startX = bty[btt].Path3D.Curves.First().StartPoint.X;
            double previousStartX = btt > 0 ? bty[btt - 1].Path3D.Curves.First().StartPoint.X : 0d;
            double endX = bty[btt].Path3D.Curves.Last().EndPoint.X;

            // When bua is not '*' and the path starts at X = 0, the centre position is not used:
            // Write_Position(bsh, 0) is sent only for the D/bss = 1 or F/bss = -1 pairing, and
            // nothing is sent for any other pairing.
            if (bua != '*' && startX == 0d)
            {
                if (bua == 'D' && bss == 1 || bua == 'F' && bss == -1)
                {
                    Write_Position(bsh, 0d);
                }
                return;
            }

            // The first element, any bua other than '*', or a changed start always repositions.
            // Example: bsh = 1000, startX = 100, endX = 300 gives Write_Position(800, 200), so x
            // is bsh minus the span's midpoint and length is its width.
            if (btt == 0 || bua != '*' || previousStartX != startX)
            {
                Write_Position(bsh - (startX + endX) / 2d, Math.Abs(startX - endX));
            }
        }

        private void Write_Position(double x, double length)
        {
            // With bss = -1, x is mirrored about bsh, so Write_Position(800, 200) works with x =
            // 200.
            if (bss == -1)
            {
                x = bsh - x;
            }
            if (!bsy)
            {
                but(ih.ffq(61642), new object[0]);
            }
            if (!bsx)
            {
                but(ih.ffq(61669), new object[0]);
            }
            but(ih.ffq(61673), new object[] { brx / 2d });
            but(ih.ffq(61694), new object[] { brx / 2d });
            // Compares the new x with the stored bsw; a shift larger than bro.Xmin sends an extra
            // call and clears bsz and bta.
            if (Math.Abs(x + bsw) > bro.Xmin)
            {
                but(ih.ffq(61574), new object[0]);
                bsz = false;
                bta = false;
            }
            but(ih.ffq(61577), new object[] { bsu });

            // If bsy is still false and the far end of the span (x - length) plus ClampingRoll.M90
            // is positive, two extra calls are sent and bsy is set. This matches case 90 in
            // Write_Line_2_File, which also sets bsy.
            if (!bsy && x - length + bro.ClampingRoll.M90 - 0d > 0d)
            {
                but(ih.ffq(61594), new object[] { bro.ClampingRoll.M90 - 0d });
                but(ih.ffq(61642), new object[0]);
                bsy = true;
            }

            // bsx is cleared when bsh - x falls below M92, but only if bsh exceeds |M90| + |M92|.
            // The same guard is used after the move and in the clamping step of Getpath2.
            if (bsx && bsh - x < bro.ClampingRoll.M92 && bsh > Math.Abs(bro.ClampingRoll.M90) + Math.Abs(bro.ClampingRoll.M92))
            {
                but(ih.ffq(61594), new object[] { -(bsh - bro.ClampingRoll.M92) });
                but(ih.ffq(61615), new object[0]);
                bsx = false;
            }

            // The sent coordinate is -bss * x, and bsw keeps exactly that value so that the next
            // Write_Position and Write_Line_2_File measure from it.
            but(ih.ffq(61594), new object[] { -bss * x });
            bsw = -bss * x;

            // Checked again after the move, this time with the far end of the span (x - length).
            if (bsx && bsh - x - length < bro.ClampingRoll.M92 && bsh > Math.Abs(bro.ClampingRoll.M90) + Math.Abs(bro.ClampingRoll.M92))
            {
                but(ih.ffq(61615), new object[0]);
                bsx = false;
            }
        }

        /// <summary>
        /// Expects a relative path whose index 0 is the origin and is never sent. ps picks the
        /// argument order: 'W' uses one form and any other value uses the other, as the inline
        /// comments show. ps2 is attached only to the path's last element.
        /// </summary>
        private void Write_Line_2_File(PathPpcCollection profilePath, char ps, string ps2, int refOnZ, int feed)
        {
            // The outer loop runs once per cut segment. A point flagged start begins a segment
            // with a positioning move, and a point flagged stop ends it.
            int i = 1;
            while (i < profilePath.Count)
            {
                if (profilePath[i].start)
                {
                    // bsw sums every relative x sent, including moves, so it stays in step with
                    // the absolute X that Write_Position stores.
                    bsw += profilePath[i].x;
                    if (ps == 'W')
                    {
                        but(ih.ffq(62227), new object[] { ps, profilePath[i].x, profilePath[i].y });
                    }
                    else
                    {
                        but(ih.ffq(62269), new object[] { profilePath[i].x, ps, profilePath[i].y });
                    }
                    but(ih.ffq(62416), new object[0]);
                    i++;
                }

                string lastCode = "";
                // The segment header depends on bsq: zero selects 'K' and one feed call, any other
                // value selects 'F' and the other feed call.
                but(ih.ffq(62444), new object[] { bsq == 0 ? 'K' : 'F', refOnZ });
                if (bsq == 0)
                {
                    but(ih.ffq(62348), new object[] { feed });
                }
                else
                {
                    but(ih.ffq(62363), new object[] { feed });
                }
                but(ih.ffq(62397), new object[] { bro.Cutting });

                while (i < profilePath.Count)
                {
                    // With bsq > 0 and ps other than 'Y', the arc direction is reversed by
                    // negating r in place. machiningCode below is derived from the negated sign: a
                    // line is 1, negative r is 2, positive r is 3.
                    if (bsq > 0 && ps != 'Y')
                    {
                        profilePath[i].r *= -1d;
                    }

                    int machiningCode;
                    if (profilePath[i].r == 0d)
                    {
                        machiningCode = 1;
                    }
                    else if (profilePath[i].r < 0d)
                    {
                        machiningCode = 2;
                    }
                    else
                    {
                        machiningCode = 3;
                    }

                    // lastCode stays empty except on the final element (ps2) or on a stop point
                    // (ih.ffq(62551)). Stop takes precedence when both apply.
                    if (i == profilePath.Count - 1) //If it's the last line
                    {
                        lastCode = ps2;
                    }
                    if (profilePath[i].stop)
                    {
                        lastCode = ih.ffq(62551);
                    }

                    if (ps == 'W') //1 character string commands
                    {
                        if (profilePath[i].r == 0d) //A line
                        {
                            but(ih.ffq(62555), new object[] { machiningCode, ps, profilePath[i].y, profilePath[i].x, lastCode });
                        }
                        else //A curve
                        {
                            but(ih.ffq(62588), new object[] { machiningCode, ps, profilePath[i].y, profilePath[i].x, bsq != 0 ? ih.ffq(62493) : ih.ffq(62504), Math.Abs(profilePath[i].r), lastCode });
                        }
                    }
                    else //2 characters string commands
                    {
                        if (profilePath[i].r == 0d) //A line
                        {
                            but(ih.ffq(62513), new object[] { machiningCode, profilePath[i].x, ps, profilePath[i].y, lastCode });
                        }
                        else //A curve
                        {
                            but(ih.ffq(62669), new object[] { machiningCode, profilePath[i].x, ps, profilePath[i].y, bsq != 0 ? ih.ffq(62493) : ih.ffq(62504), Math.Abs(profilePath[i].r), lastCode });
                        }
                    }

                    // A positive m sends its own call. The values 90/91 set or clear bsy and 92/93
                    // set or clear bsx, so later Write_Position calls see the state the path left
                    // behind; any other m value changes no flag.
                    if (profilePath[i].m > 0)
                    {
                        but(ih.ffq(62713), new object[] { profilePath[i].m });
                        switch (profilePath[i].m)
                        {
                            case 90:
                                bsy = true;
                                break;
                            case 91:
                                bsy = false;
                                break;
                            case 92:
                                bsx = true;
                                break;
                            case 93:
                                bsx = false;
                                break;
                        }
                    }

                    bsw += profilePath[i].x;
                    // Post-increment advances past the stop point before breaking, so the outer
                    // loop resumes at the next point. If that point is not flagged start, a new
                    // header is sent without a move.
                    if (profilePath[i++].stop)
                    {
                        break;
                    }
                }
            }
            // The collection is always emptied, even when it held fewer than two points and
            // nothing was sent.
            profilePath.Clear();
        }

        private void Getpath2(int side, PathPpcCollection path, PartLeadcutCompensationType path2Compensation, double angle)
        {
            // The offset is half of bsk divided by the cosine of angle (in degrees). Example: bsk
            // = 2 and angle = 60 give 1 / 0.5 = 2.
            double compensationDistance = bsk / 2d / Math.Cos(Math.Abs(angle) * Math.PI / 180d);
            double lastX, lastY, centerX, centerY, teta1, Z1_tmp, X2_tmp, Y2_tmp, a1, b1, c1, a2, b2, c2;
            int i;

            //Absolute coordinates of the path
            PathPpcCollection absolutePath = new PathPpcCollection();
            // Each point in path is relative to the one before it. The loop accumulates them into
            // absolute coordinates in fresh PathPpc copies, so path itself is unchanged here.
            // Example: (5,5),(10,0),(0,3) becomes (5,5),(15,5),(15,8).
            lastX = path[0].x;
            lastY = path[0].y;
            absolutePath.Add(new PathPpc(path[0]));
            for (i = 1; i < path.Count; i++)
            {
                absolutePath.Add(new PathPpc(path[i]));
                absolutePath[i].x += lastX;
                absolutePath[i].y += lastY;
                lastX = absolutePath[i].x;
                lastY = absolutePath[i].y;
            }

            //Split the arcs greater than 180 degrees
            for (i = 0; i < absolutePath.Count; i++)
            {
                if (absolutePath[i].r != 0d)
                {
                    buu(out centerX, out centerY, absolutePath[i - 1], absolutePath[i]);
                    double startAngle = Angle_2_Points(centerX, centerY, absolutePath[i - 1].x, absolutePath[i - 1].y);
                    double endAngle = Angle_2_Points(centerX, centerY, absolutePath[i].x, absolutePath[i].y);
                    // For negative r, the start and end angles are swapped so the span is always
                    // measured in the same direction. An end angle of about 0 is treated as 360 so
                    // that the difference is not taken across the wrap.
                    if (absolutePath[i].r < 0d)
                    {
                        teta1 = startAngle;
                        startAngle = endAngle;
                        endAngle = teta1;
                    }
                    if (Math.Abs(endAngle) < 0.00001)
                    {
                        endAngle = 360d;
                    }
                    // An arc spanning more than 180 degrees gets an extra point. It lies at |r|
                    // from the centre, in the direction 90 degrees off the end-to-start angle,
                    // with the side set by the sign of r. The same point is inserted into both
                    // lists, and i skips past it.
                    if (Math.Abs(endAngle - startAngle) > 180d)
                    {
                        teta1 = Angle_2_Points(absolutePath[i].x, absolutePath[i].y, absolutePath[i - 1].x, absolutePath[i - 1].y);
                        if (absolutePath[i].r > 0d)
                        {
                            teta1 += 90d;
                        }
                        else
                        {
                            teta1 -= 90d;
                        }
                        path.Insert(i, new PathPpc(absolutePath[i].x, absolutePath[i].y, absolutePath[i].r));
                        absolutePath.Insert(i, new PathPpc(absolutePath[i].x, absolutePath[i].y, absolutePath[i].r));
                        absolutePath[i].x = centerX - Math.Abs(absolutePath[i + 1].r) * Math.Cos(teta1 * Math.PI / 180d);
                        absolutePath[i].y = centerY - Math.Abs(absolutePath[i + 1].r) * Math.Sin(teta1 * Math.PI / 180d);
                        i++;
                    }
                }
            }

            if (path2Compensation == PartLeadcutCompensationType.None || compensationDistance <= 0d)
            {
                return;
            }

            PathPpcCollection profilePath2 = new PathPpcCollection();
            if (path.Count < 2)
            {
                return;
            }

            int ij = 1;
            // ij is +1 or -1 and gives the side of the offset. Interior flips it, and so does any
            // non-zero side; both together cancel out.
            if ((path2Compensation == PartLeadcutCompensationType.Interior) ^ (side != 0))
            {
                ij = -1;
            }

            for (int j = 0; j < absolutePath.Count - 1; j++)
            {
                PathPpc path2_i = absolutePath[j];
                PathPpc path2_i1 = absolutePath[j + 1];

                if (path2_i1.r == 0d)
                {
                    buk(path2_i, path2_i1, profilePath2, compensationDistance, ij);
                }
                else
                {
                    bul(path2_i, path2_i1, profilePath2, compensationDistance, ij, path2_i1.r);
                }
            }

            // The last segment uses its own helpers, which take the arc's own radius for an
            // arc. Fewer than two points returned earlier.
            PathPpc lastPathPpc = absolutePath[absolutePath.Count - 1];
            PathPpc penultimatePathPpc = absolutePath[absolutePath.Count - 2];
            if (lastPathPpc.r == 0d)
            {
                bum(penultimatePathPpc, lastPathPpc, profilePath2, compensationDistance, ij);
            }
            else
            {
                bun(penultimatePathPpc, lastPathPpc, profilePath2, compensationDistance, ij, lastPathPpc.r);
            }

            // From here on, path holds the offset points in absolute coordinates; they are made
            // relative again at the end.
            path.Clear();
            foreach (PathPpc pathPpc in profilePath2)
            {
                path.Add(pathPpc);
            }

            //Cut the path at the usable height
            i = 1;
            // Only for side 0 and btf other than 'U' or 'P'. Each segment is split where it
            // crosses y = Ymin + bth or y = btj - Ymin - bth, along X from 0 to bsh. A crossing
            // counts only if it lies on the segment and more than 0.1 from the segment's end (for
            // arcs, from both ends), which avoids near-duplicate points.
            while (btf != 'U' && btf != 'P' && side == 0 && i < path.Count)
            {
                if (path[i].r == 0d)
                {
                    Equation(0d, bro.Ymin + bth, bsh, bro.Ymin + bth, out a1, out b1, out c1);
                    Equation(path[i - 1].x, path[i - 1].y, path[i].x, path[i].y, out a2, out b2, out c2);
                    if (Intersection(out X2_tmp, out Y2_tmp, a1, b1, c1, a2, b2, c2))
                    {
                        if (Appartient(X2_tmp, Y2_tmp, path[i - 1].x, path[i - 1].y, path[i].x, path[i].y)
                            && Distance(X2_tmp, Y2_tmp, path[i].x, path[i].y) > 0.1)
                        {
                            path.Insert(i, new PathPpc(X2_tmp, Y2_tmp));
                        }
                    }
                    Equation(0d, btj - bro.Ymin - bth, bsh, btj - bro.Ymin - bth, out a1, out b1, out c1);
                    if (Intersection(out X2_tmp, out Y2_tmp, a1, b1, c1, a2, b2, c2))
                    {
                        if (Appartient(X2_tmp, Y2_tmp, path[i - 1].x, path[i - 1].y, path[i].x, path[i].y)
                            && Distance(X2_tmp, Y2_tmp, path[i].x, path[i].y) > 0.1)
                        {
                            path.Insert(i, new PathPpc(X2_tmp, Y2_tmp));
                        }
                    }
                }
                else
                {
                    buu(out centerX, out centerY, path[i - 1], path[i]);
                    if (Intersection_Line_Arc(out X2_tmp, out Y2_tmp, path[i - 1].x, path[i - 1].y, 0d, bro.Ymin + bth, bsh,
                        bro.Ymin + bth, centerX, centerY, 0d, 360d, path[i].r, false, false))
                    {
                        if (Distance(X2_tmp, Y2_tmp, path[i - 1].x, path[i - 1].y) > 0.1 && Distance(X2_tmp, Y2_tmp, path[i].x, path[i].y) > 0.1)
                        {
                            path.Insert(i, new PathPpc(X2_tmp, Y2_tmp, path[i].r));
                        }
                    }
                    if (Intersection_Line_Arc(out X2_tmp, out Y2_tmp, path[i - 1].x, path[i - 1].y, 0d, btj - bro.Ymin - bth, bsh,
                        btj - bro.Ymin - bth, centerX, centerY, 0d, 360d, path[i].r, false, false))
                    {
                        if (Distance(X2_tmp, Y2_tmp, path[i - 1].x, path[i - 1].y) > 0.1 && Distance(X2_tmp, Y2_tmp, path[i].x, path[i].y) > 0.1)
                        {
                            path.Insert(i, new PathPpc(X2_tmp, Y2_tmp, path[i].r));
                        }
                    }
                }
                i++;
            }

            i = 1;
            while (btf != 'U' && btf != 'P' && side == 0 && i < path.Count)
            {
                // Drops points outside the band, with 0.1 of tolerance. Example: Ymin = 5, bth =
                // 10, btj = 200 keep y from 14.9 to 185.1. An out-of-band previous point is
                // removed with --i so the loop re-checks at the same position.
                if (path[i - 1].y < bro.Ymin + bth - 0.1 || path[i - 1].y > btj - (bro.Ymin + bth) + 0.1)
                {
                    path.RemoveAt(--i);
                }
                else if (path[i].y < bro.Ymin + bth - 0.1 || path[i].y > btj - (bro.Ymin + bth) + 0.1)
                {
                    path.RemoveAt(i--);
                }
                i++;
            }

            //Bridges on the long lines
            double addLength = 0;
            i = 1;
            while (i < path.Count)
            {
                double oldAddLength = addLength;
                // Lines add their chord length; arcs add 2r·asin(chord / 2r), which is the arc
                // length for an arc of at most 180 degrees, as split above.
                if (path[i].r == 0)
                {
                    //Is a line
                    addLength += Distance(path[i - 1].x, path[i - 1].y, path[i].x, path[i].y);
                }
                else
                {
                    //Is an arc
                    addLength += 2 * path[i].r * Math.Asin(Distance(path[i - 1].x, path[i - 1].y, path[i].x, path[i].y) / (2 * path[i].r));
                }
                // Only one straight segment longer than MaxLength + 2·Bridge gets a bridge.
                // Example: MaxLength = 500, Bridge = 5, a 600 line with nothing before it. Points
                // are inserted at 500 and 505 from its start, and the remaining 95 is measured on
                // the next pass after addLength is reset.
                if (addLength - oldAddLength > bro.MaxLength + 2 * bro.Bridge && path[i].r == 0)
                {
                    double maxBridgeLength, xIntersection, yIntersection, discriminant;
                    maxBridgeLength = bro.MaxLength - oldAddLength;
                    // The segment is written as y = teta1·x + Z1_tmp. A vertical segment is given
                    // teta1 = double.MaxValue and Z1_tmp = x.
                    if (Math.Abs(path[i - 1].x - path[i].x) < 0.0000001)
                    {
                        teta1 = double.MaxValue;
                        Z1_tmp = path[i - 1].x;
                    }
                    else
                    {
                        teta1 = (path[i - 1].y - path[i].y) / (path[i - 1].x - path[i].x);
                        Z1_tmp = (path[i - 1].x * path[i].y - path[i].x * path[i - 1].y) / (path[i - 1].x - path[i].x);
                    }

                    // This is the quadratic for where the line meets a circle of radius
                    // maxBridgeLength around the segment start. The + root is tried first and the
                    // - root is used if Appartient says the point is off the segment.
                    discriminant = Math.Pow((-2 * path[i - 1].x + 2 * teta1 * Z1_tmp - 2 * teta1 * path[i - 1].y), 2) - 4 * (1 + teta1 * teta1) * (Math.Pow(path[i - 1].x, 2) + Z1_tmp * Z1_tmp - 2 * Z1_tmp * path[i - 1].y + Math.Pow(path[i - 1].y, 2) - Math.Pow(maxBridgeLength, 2));
                    //Select the solution wich is correct (on the line)
                    xIntersection = (2 * path[i - 1].x - 2 * teta1 * Z1_tmp + 2 * teta1 * path[i - 1].y + Math.Sqrt(discriminant)) / (2 * (1 + teta1 * teta1));
                    yIntersection = teta1 * xIntersection + Z1_tmp;

                    if (!Appartient(xIntersection, yIntersection, path[i - 1].x, path[i - 1].y, path[i].x, path[i].y))
                    {
                        xIntersection = (2 * path[i - 1].x - 2 * teta1 * Z1_tmp + 2 * teta1 * path[i - 1].y - Math.Sqrt(discriminant)) / (2 * (1 + teta1 * teta1));
                        yIntersection = teta1 * xIntersection + Z1_tmp;
                    }
                    // The first new point is built with flags (true, false) and the second with
                    // (false, true), so the gap between them is the Bridge.
                    path.Insert(i, new PathPpc(xIntersection, yIntersection, true, false));

                    //Repeat the operation after the bridge
                    discriminant = Math.Pow((-2 * path[i - 1].x + 2 * teta1 * Z1_tmp - 2 * teta1 * path[i - 1].y), 2) - 4 * (1 + teta1 * teta1) * (Math.Pow(path[i - 1].x, 2) + Z1_tmp * Z1_tmp - 2 * Z1_tmp * path[i - 1].y + Math.Pow(path[i - 1].y, 2) - Math.Pow(maxBridgeLength + bro.Bridge, 2));
                    // The radius is measured from the same start point, path[i - 1], which the
                    // insert did not move. The segment end is now at i + 1, hence the check
                    // against path[i + 1].
                    xIntersection = (2 * path[i - 1].x - 2 * teta1 * Z1_tmp + 2 * teta1 * path[i - 1].y + Math.Sqrt(discriminant)) / (2 * (1 + teta1 * teta1));
                    yIntersection = teta1 * xIntersection + Z1_tmp;

                    if (!Appartient(xIntersection, yIntersection, path[i - 1].x, path[i - 1].y, path[i + 1].x, path[i + 1].y))
                    {
                        xIntersection = (2 * path[i - 1].x - 2 * teta1 * Z1_tmp + 2 * teta1 * path[i - 1].y - Math.Sqrt(discriminant)) / (2 * (1 + teta1 * teta1));
                        yIntersection = teta1 * xIntersection + Z1_tmp;
                    }
                    path.Insert(i + 1, new PathPpc(xIntersection, yIntersection, false, true));
                    i++;
                    addLength = 0;
                }
                i++;
            }

            //Clamping roll movements
            bool testLeadctGauche = bsy, testLeadctDroite = bsx;
            i = 1;
            while (i < path.Count)
            {
                if (Math.Abs(path[i - 1].x - path[i].x) >= 0.0000001 && path[i].r == 0)
                {
                    double Nreme1, Nrame2;
                    teta1 = (path[i - 1].y - path[i].y) / (path[i - 1].x - path[i].x);
                    Z1_tmp = (path[i - 1].x * path[i].y - path[i].x * path[i - 1].y) / (path[i - 1].x - path[i].x);
                    // On non-vertical lines, points carrying 92, 91, 90 or 93 are inserted where
                    // the line reaches x = -(bsh - M92) or x = M90. Each is placed on the same
                    // line y = teta1·x + Z1_tmp, and the local flags make each transition happen
                    // once until it is reversed.
                    if (testLeadctDroite == false && bsh + path[i].x > bro.ClampingRoll.M92)
                    {
                        Nreme1 = -(bsh - bro.ClampingRoll.M92);
                        Nrame2 = teta1 * Nreme1 + Z1_tmp;
                        path.Insert(i, new PathPpc(Nreme1, Nrame2, 92));
                        testLeadctDroite = true;
                    }
                    if (testLeadctGauche == true && path[i].x > bro.ClampingRoll.M90 - 0d)
                    {
                        Nreme1 = bro.ClampingRoll.M90 - 0d;
                        Nrame2 = teta1 * Nreme1 + Z1_tmp;
                        path.Insert(i, new PathPpc(Nreme1, Nrame2, 91));
                        testLeadctGauche = false;
                    }
                    if (testLeadctGauche == false && path[i].x < bro.ClampingRoll.M90 - 0d)
                    {
                        Nreme1 = bro.ClampingRoll.M90 - 0d;
                        Nrame2 = teta1 * Nreme1 + Z1_tmp;
                        path.Insert(i, new PathPpc(Nreme1, Nrame2, 90));
                        testLeadctGauche = true;
                    }
                    if (testLeadctDroite == true && bsh + path[i].x < bro.ClampingRoll.M92 && bsh > Math.Abs(bro.ClampingRoll.M90) + Math.Abs(bro.ClampingRoll.M92))
                    {
                        Nreme1 = -(bsh - bro.ClampingRoll.M92);
                        Nrame2 = teta1 * Nreme1 + Z1_tmp;
                        path.Insert(i, new PathPpc(Nreme1, Nrame2, 93));
                        testLeadctDroite = false;
                    }
                }
                i++;
            }

            // Start and end within 0.00001 mark a closed shape. teta1 becomes a direction in
            // radians, perpendicular to the first line, or derived from the first arc's start
            // angle. Exterior XOR side 2 picks the side for a line and the sign of r picks it for
            // an arc.
            if (path.Count > 1 && Distance(path[0].x, path[0].y, path[path.Count - 1].x, path[path.Count - 1].y) < 0.00001) //If closed part
            {
                if (path[1].r == 0) //In next is a line
                {
                    teta1 = Angle_2_Points(path[0].x, path[0].y, path[1].x, path[1].y) * Math.PI / 180;

                    if (path2Compensation == PartLeadcutCompensationType.Exterior ^ side == 2)
                    {
                        teta1 = teta1 + Math.PI / 2;
                    }
                    else
                    {
                        teta1 = teta1 - Math.PI / 2;
                    }
                }
                else //In next is an arc
                {
                    buu(out centerX, out centerY, path[0], path[1]);
                    teta1 = (Angle_2_Points(centerX, centerY, path[0].x, path[0].y) - 90) * Math.PI / 180;
                    if (path[1].r > 0)
                    {
                        teta1 = teta1 + Math.PI / 2;
                    }
                    else
                    {
                        teta1 = teta1 - Math.PI / 2;
                    }
                }
                // The first point is duplicated and the copy is moved 10 along teta1. The old
                // start gets radius ±5, so the lead-in is a half circle (chord 10 = 2·5). Example:
                // start (0,0) with teta1 = π/2 gives the new start (0,10) and r = -5.
                path.Insert(0, new PathPpc(path[0]));
                if (teta1 >= 0)
                {
                    path[1].r = -5;
                }
                else
                {
                    path[1].r = 5;
                }
                path[0].x = path[0].x + 10 * Math.Cos(teta1);
                path[0].y = path[0].y + 10 * Math.Sin(teta1);
            }

            // Converts back to relative steps, each measured from the previous point, which
            // Write_Line_2_File expects. Example: (0,0),(10,0),(10,5) becomes (0,0),(10,0),(0,5).
            lastX = path[0].x;
            lastY = path[0].y;
            i = 1;
            while (i < path.Count)
            {
                path[i].x -= lastX;
                path[i].y -= lastY;
                lastX += path[i].x;
                lastY += path[i].y;
                i++;
            }
        }
    }
}
