/*
 * Replaces runs of short, equal-length straight segments in a CAM contour with fitted arc entries,
 * and rewrites the caller's list in place. The point list is cut into groups. A group ends at a
 * point flagged End, at a change of level, or at the last point. Each group is either copied
 * unchanged or scanned with a sliding window of three points: candidate arc points gather in one
 * list, finished geometry goes into a second, and each group's result is added to an accumulator
 * that finally replaces the input. Points on the AME and AME_ARRIERE levels are handled in the X–Y
 * plane and all other levels in the X–Z plane. A fitted arc is written as a start point, then an
 * arc entry holding center, radius and start and end angles, then an end point.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CAnalyse
    {
        //Depolyg quadratique CAM
        public void De_Polygonisation(List<CamContour> line, double iNb, bool inlineContour, Profile_Category cat, double angleTolerance = 3)
        {
            // ctr1, c0, c1 and c2 are scratch copies reused across every stage, so their meaning
            // changes from block to block; read each use against the assignment just above it.
            CamContour ctr1 = null;
            // ce accumulates the finished output of every processed group and replaces the
            // contents of line at the end.
            List<CamContour> ce = new List<CamContour>();
            // aligr holds the points of the arc run currently being built, in contour order.
            List<CamContour> aligr = new List<CamContour>();
            // contour3D holds the output of the group being processed and is moved into ce once
            // the group is done.
            List<CamContour> contour3D = new List<CamContour>();
            // Set when a group counts as long; such a group is copied unchanged instead of being
            // scanned for arcs.
            bool b_long = false;
            CamContour c0 = null, c1 = null, c2 = null;
            double dist1 = 0, dist2 = 0;
            int nb;

            // depolyg_pre bounds how much two consecutive segment lengths may differ for their
            // points to join a run. chordal_error bounds how far a candidate point or a chord
            // midpoint may lie from the fitted circle.
            double depolyg_pre = VMacro.depolyg_pre;
            double chordal_error = VMacro.chordal_error;
            // A line with fewer than iNb points is left untouched.
            if (line.Count < iNb)
                return;

            // nv is the level of the group being processed, and it selects the working plane for
            // every distance, center and angle.
            Niveau nv;
            // b_arc marks a group that became a single full circle; it changes how the arc is
            // written and suppresses the direction swap.
            bool b_arc = false;
            // alig collects the points of the current group, up to and including the point that
            // closes it.
            List<CamContour> alig = new List<CamContour>();
            // start grows by one per point and drops to 0 on a point with a positive radius, so at
            // a group's closing point it tells how far that point lies past the last such point.
            int start = 1;
            for (int index = 0; index < line.Count; index++)
            {
                b_arc = false;
                // Re-marks the last emitted entry as the end of its group before the next input
                // point is read.
                if (ce.Count > 0)
                    ce.Last<CamContour>().End = true;

                ctr1 = new CamContour(line[index]);
                // c0 is the following point, wrapping to the first at the last index. Here it only
                // detects a level change, and it is also the point appended to a rotated group
                // whose new first point carries a radius.
                c0 = new CamContour(line[(index + 1) % line.Count]);
                start += 1;
                if (ctr1.Radius > 0) { start = 0; }

                // A point stays in the current group while it is not flagged End, the next point
                // has the same level, and it is not the last point; otherwise it closes the group
                // and the group is processed.
                if (ctr1.End == false && ctr1.niv == c0.niv && index < line.Count - 1) { ctr1.End = false; alig.Add(ctr1); }
                else
                {
                    ctr1.End = true;
                    alig.Add(ctr1);
                    nv = ctr1.niv;
                    // Example: with iNb = 10, twelve straight points closing a group give
                    // alig.Count 12 > 10 and start well above 3, so the group is marked long and
                    // passes through unchanged.
                    if (alig.Count > iNb && start >= 3)
                    { b_long = true; } // on ajoute un check sur le nb de points alignés
                    if (b_long == false)
                    {
                        // nb counts the points of the current arc run, with 1 meaning no run. opti
                        // is set once a run is ready to be fitted.
                        nb = 1;
                        bool opti = false;
                        // When a closed group repeats its first point at the end (X, Y and Z
                        // within 0.001), one copy is dropped so the ring is not counted twice.
                        // Without chamfers, the first copy goes if the second point is straight;
                        // otherwise the last goes if the point before it is straight. With a
                        // chamfer on one side only, the copy without the chamfer is dropped. With
                        // chamfers on both sides, both copies stay.
                        if (alig.Count > 1 && Math.Abs(alig[0].X - ctr1.X) < 0.001 && Math.Abs(alig[0].Y - ctr1.Y) < 0.001 && Math.Abs(alig[0].Z - ctr1.Z) < 0.001)
                        {
                            if (alig[0].Chamfer == ContourChamfer.None && ctr1.Chamfer == ContourChamfer.None)
                            {
                                if (Math.Abs(alig[1].Radius) < 0.01)
                                    alig.RemoveAt(0);
                                else if (Math.Abs(alig[alig.Count - 2].Radius) < 0.01)
                                { alig.RemoveAt(alig.Count - 1); }
                            }
                            else if (alig[0].Chamfer == ContourChamfer.None)
                                alig.RemoveAt(0);
                            else if (ctr1.Chamfer == ContourChamfer.None)
                                alig.RemoveAt(alig.Count - 1);
                        }
                        // alignes is a working copy used to rotate the group, and alig2 receives
                        // the rotated sequence.
                        var alignes = new List<CamContour>();
                        var alig2 = new List<CamContour>();
                        for (int i = 0; i < alig.Count; i++)
                            alignes.Add(new CamContour(alig[i]));

                        int iStart = 0;
                        bool b_done = false;
                        double ymin = 0;
                        // With a Cam object present, the group is rotated to begin at the first
                        // point matching the value coin_bas returns for its level, within 0.01. Y
                        // is compared on AME levels and Z on the others.
                        if (this.Cam != null)
                            if (alignes.Count() > 0)
                            {
                                ymin = this.Cam.coin_bas(alignes[0].niv);
                                // The search stops at the first matching point through b_done; if
                                // no point matches, alig2 stays empty and the group keeps its
                                // order.
                                while (iStart < alignes.Count && b_done == false)
                                {
                                    bool bOK = false;
                                    ctr1 = new CamContour(alignes[iStart % alignes.Count]);
                                    if (ctr1.niv == Niveau.AME_ARRIERE || ctr1.niv == Niveau.AME)
                                    {
                                        if (Math.Abs(ctr1.Y - ymin) < 0.01)
                                            bOK = true;
                                    }
                                    else if (Math.Abs(ctr1.Z - ymin) < 0.01)
                                        bOK = true;
                                    if (bOK)
                                    {
                                        b_done = true;
                                        // Copies the group once, starting at iStart and wrapping
                                        // with the modulo, so the order is kept but the list
                                        // begins at the matched point.
                                        for (int c = iStart; c < alignes.Count + iStart; c++)
                                        {
                                            CamContour cn = new CamContour(alignes[c % alignes.Count]);
                                            if (alig2.Count == 0 || cn != alig2.Last<CamContour>())
                                                alig2.Add(cn);
                                        }
                                        // If the new first point carries a radius, c0 is appended
                                        // after the sequence, which makes alig2 differ in length
                                        // from alig unless entries were skipped.
                                        if (ctr1.Radius > 0.01)
                                            alig2.Add(c0);
                                    }
                                    iStart += 1;
                                }
                                // The rotated sequence is only adopted when it has exactly as many
                                // entries as alig, and only its last entry keeps End set.
                                if (alig.Count == alig2.Count)
                                {
                                    alig.Clear();
                                    for (int j = 0; j < alig2.Count; j++)
                                    {
                                        CamContour cnt = new CamContour(alig2[j]);
                                        cnt.End = j == alig2.Count - 1;
                                        alig.Add(cnt);
                                    }
                                }
                            }

                        alignes.Clear();
                        alig2.Clear();
                        // angl is the current triple's angle in degrees. lastAngle carries the
                        // previous value, so a run only grows while the angle changes by less than
                        // angleTolerance.
                        double angl = 0, lastAngle = double.MinValue;
                        // Sliding window over the group: ctr1, c0 and c1 are the points at j, j+1
                        // and j+2, wrapping at the end so a closed group is scanned across its
                        // seam. j can also be advanced inside the body when an arc takes in
                        // following points.
                        for (int j = 0; j < alig.Count; j++)
                        {
                            ctr1 = new CamContour(alig[j % alig.Count]);
                            c0 = new CamContour(alig[(j + 1) % alig.Count]);
                            c1 = new CamContour(alig[(j + 2) % alig.Count]);
                            bool chamfer = true;
                            // For Z-category profiles, a triple only qualifies when all three
                            // points share the chamfer type and their V0 to V3 values differ by
                            // less than 1. Other categories skip this check.
                            if (cat == Profile_Category.Z)
                                chamfer = (ctr1.Chamfer == c0.Chamfer && ctr1.Chamfer == c1.Chamfer && Math.Abs(ctr1.V0 - c0.V0) < 1 && Math.Abs(ctr1.V0 - c1.V0) < 1 && Math.Abs(ctr1.V1 - c0.V1) < 1 && Math.Abs(ctr1.V1 - c1.V1) < 1 && Math.Abs(ctr1.V2 - c0.V2) < 1 && Math.Abs(ctr1.V2 - c1.V2) < 1 && Math.Abs(ctr1.V3 - c0.V3) < 1 && Math.Abs(ctr1.V3 - c1.V3) < 1);

                            // A triple can extend a run only when all three points are straight
                            // (radius below 0.01) and TestAlignement with tolerance 0.0001 returns
                            // false for them.
                            if (chamfer && TestAlignement(ctr1, c0, c1, 0.0001) == false && ctr1.Radius < 0.01 && c0.Radius < 0.01 && c1.Radius < 0.01)
                            {
                                // Segment lengths use X and Y on the AME levels and X and Z
                                // elsewhere.
                                if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                {
                                    dist1 = Math.Sqrt(Math.Pow(ctr1.X - c0.X, 2) + Math.Pow(ctr1.Y - c0.Y, 2));
                                    dist2 = Math.Sqrt(Math.Pow(c0.X - c1.X, 2) + Math.Pow(c0.Y - c1.Y, 2));
                                }
                                else
                                {
                                    dist1 = Math.Sqrt(Math.Pow(ctr1.X - c0.X, 2) + Math.Pow(ctr1.Z - c0.Z, 2));
                                    dist2 = Math.Sqrt(Math.Pow(c0.X - c1.X, 2) + Math.Pow(c0.Z - c1.Z, 2));
                                }
                                // Angle3Points returns radians, converted here to degrees for the
                                // tolerance tests below.
                                angl = Angle3Points(ctr1, c1, c0, nv) / Math.PI * 180;
                                // The run grows when four conditions hold. The angle is more than
                                // 1 degree away from 90. The two segment lengths differ by at most
                                // depolyg_pre. ctr1 is not the group's end. Either this is the
                                // run's first triple or the angle changed by less than
                                // angleTolerance. Example: lengths 5.00 and 5.02 with depolyg_pre
                                // 0.05, and angles 170.2 then 170.9 with the default tolerance 3,
                                // keep the run growing.
                                if ((Math.Abs(angl - 90) > 1 || Math.Abs(angl - 90) < -1)
                                    && Math.Abs(dist1 - dist2) <= depolyg_pre && ((ctr1.End == false && nb > 1 && Math.Abs(angl - lastAngle) < angleTolerance) || (ctr1.End == false && nb <= 1)))
                                {
                                    nb += 1;
                                    aligr.Add(ctr1);
                                    // On the group's last window the run must be settled now.
                                    // Three or more points are fitted, and a run covering the
                                    // whole group becomes a full circle; shorter runs are written
                                    // back as plain points.
                                    if (j == alig.Count - 1)
                                    {
                                        if (nb >= 3)
                                        {
                                            opti = true;
                                            if (nb >= alig.Count)
                                                b_arc = true;
                                        }
                                        else if (nb != 1)
                                        {
                                            // When the entry before the last output point is an
                                            // arc on the same level, nb is lowered by one, so the
                                            // earliest run point is not written after that arc's
                                            // end point.
                                            if (contour3D.Count > 2 && contour3D[contour3D.Count - 2].Radius > 0 && contour3D[contour3D.Count - 2].niv == ctr1.niv)
                                                nb -= 1;
                                            // Copies the nb points ending at j back from alig as
                                            // plain points.
                                            for (int i = j - nb + 1; i < j + 1; i++)
                                                contour3D.Add(new CamContour(alig[i]));
                                        }
                                        else
                                            contour3D.Add(ctr1);
                                    }
                                }
                                else if (nb >= 3)
                                {
                                    // The triple broke the run, but the run already holds three or
                                    // more points, so it is closed with ctr1 and c0 and fitted
                                    // below. On a full circle nothing more is added.
                                    opti = true;
                                    if (!b_arc)
                                    {
                                        if (!aligr.Contains(ctr1)) aligr.Add(ctr1);
                                        aligr.Add(c0);
                                    }
                                }
                                else
                                {
                                    // A run of fewer than three points is not turned into an arc;
                                    // its points are written back unchanged and the run is reset.
                                    if (nb != 1)
                                    {
                                        if (contour3D.Count > 2 && contour3D[contour3D.Count - 2].Radius > 0 && contour3D[contour3D.Count - 2].niv == ctr1.niv)
                                            nb -= 1;
                                        for (int i = j - nb + 1; i < j + 1; i++)
                                            contour3D.Add(new CamContour(alig[i]));
                                    }
                                    else
                                    {
                                        // A lone point is copied so that End can be set on it only
                                        // at the group's last window position.
                                        CamContour ctrx = new CamContour(ctr1);
                                        ctrx.End = j == alig.Count - 1;
                                        contour3D.Add(ctrx);
                                    }
                                    nb = 1;
                                    aligr.Clear();
                                    opti = false;
                                }
                            }
                            else
                            {
                                // A straight, radius-carrying or chamfer-mismatched triple ends
                                // the run. With two or more points already collected, the run is
                                // closed with whichever of ctr1 and c0 are straight, then fitted.
                                if (nb >= 2)
                                {
                                    opti = true;
                                    if (ctr1.Radius < 0.01)
                                        aligr.Add(ctr1);

                                    if (c0.Radius < 0.01)
                                        aligr.Add(c0);
                                }
                                else
                                {
                                    // Otherwise the pending points are written back. When ctr1 is
                                    // itself an arc entry, its following point c0 is written too,
                                    // with End cleared, so the arc keeps its end point in the
                                    // output.
                                    if (nb != 1)
                                    {
                                        for (int i = j - nb + 1; i < j + 1; i++)
                                            contour3D.Add(new CamContour(alig[i]));
                                    }
                                    else
                                        contour3D.Add(ctr1);
                                    if (ctr1.Radius > 0)
                                    {
                                        CamContour ctrx = new CamContour(c0);
                                        ctrx.End = false;
                                        contour3D.Add(ctrx);
                                    }
                                    nb = 1;
                                    aligr.Clear();
                                    opti = false;
                                }
                            }

                            if (opti != false)
                            {
                                CamContour arc = new CamContour();
                                ctr1 = new CamContour(aligr[0]);
                                // The circle is defined by the run's first, middle and last
                                // points; the second-last point only takes part in the chamfer
                                // comparison.
                                c0 = new CamContour(aligr[aligr.Count / 2]);
                                c1 = new CamContour(aligr[aligr.Count - 1]);
                                c2 = new CamContour(aligr[aligr.Count - 2]);
                                bool sameChamfer = ctr1.Chamfer == c0.Chamfer && ctr1.Chamfer == c2.Chamfer && Math.Abs(ctr1.V0 - c0.V0) < 1 && Math.Abs(ctr1.V0 - c2.V0) < 1 && Math.Abs(ctr1.V1 - c0.V1) < 1 && Math.Abs(ctr1.V1 - c2.V1) < 1 && Math.Abs(ctr1.V2 - c0.V2) < 1 && Math.Abs(ctr1.V2 - c2.V2) < 1 && Math.Abs(ctr1.V3 - c0.V3) < 1 && Math.Abs(ctr1.V3 - c2.V3) < 1;
                                // If the run's chamfer data disagree, chamfers are cleared on
                                // every run point and on every point the extensions take in, and
                                // the arc itself gets none.
                                if (!sameChamfer)
                                {
                                    for (int k = 0; k < aligr.Count; k++)
                                    {
                                        aligr[k].Chamfer = ContourChamfer.None;
                                        aligr[k].V0 = aligr[k].V1 = aligr[k].V2 = aligr[k].V3 = 0;
                                    }
                                }
                                double x, y;
                                // x and y are the center in the working plane: y is a Y coordinate
                                // on AME levels and a Z coordinate elsewhere.
                                if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                    Center3Points(ctr1.X, ctr1.Y, c0.X, c0.Y, c1.X, c1.Y, out x, out y);
                                else
                                    Center3Points(ctr1.X, ctr1.Z, c0.X, c0.Z, c1.X, c1.Z, out x, out y);
                                ctr1 = new CamContour(aligr[0]);
                                c0 = new CamContour(aligr[1]);
                                CamContour ctr2, ctr3;
                                double r, r2;
                                // The radius is measured at the first point. r2 is the center's
                                // distance to the midpoint of the first chord, which lies inside
                                // the circle by that chord's sagitta.
                                if ((nv == Niveau.AME_ARRIERE || nv == Niveau.AME))
                                {
                                    arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Y - y, 2));
                                    ctr2 = new CamContour()
                                    {
                                        X = ((c0.X + ctr1.X) / 2),
                                        Y = ((c0.Y + ctr1.Y) / 2),
                                    };
                                    r2 = Math.Sqrt(Math.Pow(ctr2.X - x, 2) + Math.Pow(ctr2.Y - y, 2));
                                }
                                else
                                {
                                    arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Z - y, 2));
                                    // ctr3 uses its Y field to hold the Z midpoint here.
                                    ctr3 = new CamContour()
                                    {
                                        X = ((c0.X + ctr1.X) / 2),
                                        Y = ((c0.Z + ctr1.Z) / 2),
                                    };
                                    r2 = Math.Sqrt(Math.Pow(ctr3.X - x, 2) + Math.Pow(ctr3.Y - y, 2));
                                }
                                // The fit is abandoned when the first chord's sagitta exceeds
                                // chordal_error plus 0.1. The run's points are then written as
                                // plain points and the scan moves on. Example: R = 20 and a chord
                                // of 4 give r2 = sqrt(396) ≈ 19.8997, a deviation of 0.1003; minus
                                // 0.1 leaves 0.0003, below a chordal_error of 0.01, so the fit is
                                // kept.
                                if (Math.Abs(r2 - arc.Radius) - 0.1 > chordal_error)
                                {
                                    opti = false;
                                    contour3D.AddRange(aligr);
                                    aligr.Clear();
                                    nb = 1;
                                    continue;
                                }
                                bool bAngleChange = false;
                                double angl2 = 0;
                                int n = 0;
                                int ii;
                                // angl2 becomes the mean angle over the run's consecutive triples,
                                // in degrees, and is the reference for every point the extensions
                                // take in. With fewer than three run points, n stays 0 and the
                                // division yields NaN, so neither extension loop can accept a
                                // point.
                                for (ii = 0; ii < aligr.Count - 2; ii++)
                                {
                                    angl2 += Angle3Points(aligr[ii], aligr[ii + 2], aligr[ii + 1], aligr[ii].niv);
                                    n++;
                                }

                                angl2 /= n;
                                angl2 = angl2 / Math.PI * 180;
                                double dbTest = 0;
                                double rMid = 0;

                                // Extends the arc backwards, one point per pass, while the run is
                                // still shorter than the group.
                                while (aligr.Count < alig.Count)
                                {
                                    // The candidate index lies aligr.Count - 1 places before j. A
                                    // negative value wraps to the group's end and notes that the
                                    // group must be rotated if the point is accepted.
                                    int ii2 = j - (aligr.Count - 1);
                                    bool bGetFin = false;

                                    if (ii2 < 0)
                                    {
                                        ii2 += alig.Count();
                                        bGetFin = true;
                                    }
                                    ctr1 = new CamContour(alig[(ii2)]);
                                    if (sameChamfer == false)
                                    {
                                        ctr1.Chamfer = ContourChamfer.None;
                                        ctr1.V0 = ctr1.V1 = ctr1.V2 = ctr1.V3 = 0;
                                    }

                                    // Once the group has output, extending backwards needs three
                                    // things: more than two output entries, a straight entry
                                    // before the last one, and a candidate more than 0.01 from the
                                    // last output point in the working plane.
                                    bool bValAngle = true;
                                    if (contour3D.Count > 0)
                                    {
                                        bValAngle = false;
                                        if (contour3D.Count > 2)
                                            // revalidation angle sur suppression
                                            if (contour3D[contour3D.Count - 2].Radius < 0.01)
                                            {
                                                c0 = contour3D[contour3D.Count - 1];
                                                if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                                    bValAngle = Math.Sqrt(Math.Pow(ctr1.X - c0.X, 2) + Math.Pow(ctr1.Y - c0.Y, 2)) > 0.01;
                                                else
                                                    bValAngle = Math.Sqrt(Math.Pow(ctr1.X - c0.X, 2) + Math.Pow(ctr1.Z - c0.Z, 2)) > 0.01;
                                            }
                                    }
                                    if (bValAngle == false)
                                        break;
                                    // r is the candidate's distance to the center. rMid is the
                                    // distance of the midpoint between the candidate and aligr's
                                    // first point, which tests the new chord's sagitta.
                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                    {
                                        ctr2 = new CamContour();
                                        ctr2.X = (ctr1.X + aligr.First<CamContour>().X) / 2;
                                        ctr2.Y = (ctr1.Y + aligr.First<CamContour>().Y) / 2;
                                        r = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Y - y, 2));
                                        rMid = Math.Sqrt(Math.Pow(ctr2.X - x, 2) + Math.Pow(ctr2.Y - y, 2));
                                    }
                                    else
                                    {
                                        ctr3 = new CamContour();
                                        ctr3.X = (ctr1.X + aligr.First<CamContour>().X) / 2;
                                        ctr3.Z = (ctr1.Z + aligr.First<CamContour>().Z) / 2;
                                        r = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Z - y, 2));
                                        rMid = Math.Sqrt(Math.Pow(ctr3.X - x, 2) + Math.Pow(ctr3.Z - y, 2));
                                    }
                                    c1 = aligr[0];
                                    c2 = aligr[1];
                                    // dbTest measures the triple formed by the candidate, aligr[0]
                                    // and aligr[1] the same way angl2 measures run triples, and it
                                    // must stay within 5 degrees of angl2.
                                    dbTest = Angle3Points(ctr1, c2, c1, c1.niv) / Math.PI * 180;
                                    // Failing any of the three tests ends the backwards extension.
                                    if (!(Math.Abs(rMid - arc.Radius) < chordal_error)) break;
                                    if (!(Math.Abs(r - arc.Radius) < chordal_error)) break;
                                    if (!(Math.Abs(angl2 - dbTest) < 5)) break;

                                    aligr.Insert(0, ctr1);
                                    nb += 1;
                                    bAngleChange = true;
                                    // When the candidate came from the group's end, alig is
                                    // rotated by one so the candidate moves to the front and End
                                    // sits only on the new last entry. j is incremented so it
                                    // still points at the same point after the shift.
                                    if (bGetFin)
                                    {
                                        alig.RemoveAt(alig.Count - 1);
                                        alig.Insert(0, new CamContour(ctr1));
                                        alig[0].End = false;
                                        alig[alig.Count - 1].End = true;
                                        j += 1;
                                    }
                                    // If Contains finds the candidate as the last output entry and
                                    // the entry before it is straight, that output point is
                                    // removed, since the arc now covers it.
                                    if (contour3D.Count > 1)
                                    {
                                        if (contour3D.Contains(ctr1))
                                            if (contour3D.IndexOf(ctr1) == contour3D.Count - 1)
                                                if (Math.Abs(contour3D[contour3D.Count - 2].Radius) < 0.01)
                                                    contour3D.RemoveAt(contour3D.Count - 1);
                                    }

                                    // The center and radius are recomputed from the new first,
                                    // middle and last points, so later candidates are tested
                                    // against the widened circle.
                                    ctr1 = new CamContour(aligr[0]);
                                    ctr2 = new CamContour(aligr[aligr.Count / 2]);
                                    ctr3 = new CamContour(aligr[aligr.Count - 1]);
                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                        Center3Points(ctr1.X, ctr1.Y, ctr2.X, ctr2.Y, ctr3.X, ctr3.Y, out x, out y);
                                    else
                                        Center3Points(ctr1.X, ctr1.Z, ctr2.X, ctr2.Z, ctr3.X, ctr3.Z, out x, out y);

                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                    {
                                        arc.X = x;
                                        arc.Y = y;
                                        arc.Z = ctr1.Z;
                                        arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Y - y, 2));
                                        arc.niv = nv;
                                    }
                                    else
                                    {
                                        arc.X = x;
                                        arc.Y = ctr1.Y;
                                        arc.Z = y;
                                        arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Z - y, 2));
                                        arc.niv = nv;
                                    }
                                }

                                // Extends the arc forwards with the point after the run's end,
                                // using the same tests. Each accepted point also advances j, so
                                // the outer scan resumes after the arc and the modulo keeps the
                                // index valid.
                                while (aligr.Count < alig.Count)
                                {
                                    ctr1 = new CamContour(alig[(j + 2) % alig.Count]);
                                    if (sameChamfer == false)
                                    {
                                        ctr1.Chamfer = ContourChamfer.None;
                                        ctr1.V0 = ctr1.V1 = ctr1.V2 = ctr1.V3 = 0;
                                    }
                                    bool bValAngle2 = true;
                                    // On the group's last window, forward extension stops when the
                                    // output already has more than two entries and its second
                                    // entry is an arc.
                                    if (contour3D.Count > 2 && j == alig.Count - 1)
                                        if (contour3D[1].Radius > 0d)
                                            bValAngle2 = false;
                                    if (bValAngle2 == false)
                                        break;

                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                    {
                                        ctr2 = new CamContour();
                                        ctr2.X = (ctr1.X + aligr.Last<CamContour>().X) / 2;
                                        ctr2.Y = (ctr1.Y + aligr.Last<CamContour>().Y) / 2;
                                        r = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Y - y, 2));
                                        rMid = Math.Sqrt(Math.Pow(ctr2.X - x, 2) + Math.Pow(ctr2.Y - y, 2));
                                    }
                                    else
                                    {
                                        ctr3 = new CamContour();
                                        ctr3.X = (ctr1.X + aligr.Last<CamContour>().X) / 2;
                                        ctr3.Z = (ctr1.Z + aligr.Last<CamContour>().Z) / 2;
                                        r = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Z - y, 2));
                                        rMid = Math.Sqrt(Math.Pow(ctr3.X - x, 2) + Math.Pow(ctr3.Z - y, 2));
                                    }
                                    c1 = aligr[aligr.Count - 1];
                                    c2 = aligr[aligr.Count - 2];
                                    dbTest = Angle3Points(ctr1, c2, c1, c1.niv) / Math.PI * 180;
                                    if (!(Math.Abs(rMid - arc.Radius) < chordal_error)) break;
                                    if (!(Math.Abs(r - arc.Radius) < chordal_error)) break;
                                    if (!(Math.Abs(angl2 - dbTest) < 5)) break;

                                    aligr.Add(ctr1);
                                    nb++;
                                    j++;

                                    // If the candidate is found at index 1 of the output and that
                                    // entry is straight, the first output entry is removed.
                                    if (contour3D.Count > 1)
                                    {
                                        if (contour3D.Contains(ctr1))
                                            if (contour3D.IndexOf(ctr1) == 1)
                                                if (Math.Abs(contour3D[1].Radius) < 0.01)
                                                    contour3D.RemoveAt(0);
                                    }
                                    bAngleChange = true;

                                    ctr1 = new CamContour(aligr[0]);
                                    ctr2 = new CamContour(aligr[aligr.Count / 2]);
                                    ctr3 = new CamContour(aligr[aligr.Count - 1]);
                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                        Center3Points(ctr1.X, ctr1.Y, ctr2.X, ctr2.Y, ctr3.X, ctr3.Y, out x, out y);
                                    else
                                        Center3Points(ctr1.X, ctr1.Z, ctr2.X, ctr2.Z, ctr3.X, ctr3.Z, out x, out y);
                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                    {
                                        arc.X = x;
                                        arc.Y = y;
                                        arc.Z = ctr1.Z;
                                        arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Y - y, 2));
                                        arc.niv = nv;
                                    }
                                    else
                                    {
                                        arc.X = x;
                                        arc.Y = ctr1.Y;
                                        arc.Z = y;
                                        arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Z - y, 2));
                                        arc.niv = nv;
                                    }
                                }

                                // A run that took in the whole group and whose first and last
                                // points coincide within 0.01 in the working plane is a full
                                // circle. j jumps to the last index so the scan ends after this
                                // arc. The test names the AME levels and AILE_SUP/AILE_INF
                                // explicitly, so other levels never qualify.
                                if (aligr.Count == alig.Count)
                                {
                                    ctr1 = aligr[0].Clone() as CamContour;
                                    ctr2 = aligr[aligr.Count - 1].Clone() as CamContour;
                                    if (((nv == Niveau.AME_ARRIERE || nv == Niveau.AME) && Math.Sqrt(Math.Pow(ctr1.X - ctr2.X, 2) + Math.Pow(ctr1.Y - ctr2.Y, 2)) < 0.01)
                                        || ((nv == Niveau.AILE_SUP || nv == Niveau.AILE_INF) && Math.Sqrt(Math.Pow(ctr1.X - ctr2.X, 2) + Math.Pow(ctr1.Z - ctr2.Z, 2)) < 0.01))
                                    {
                                        b_arc = true;
                                        j = alig.Count - 1;
                                    }
                                }
                                // After any extension the center is taken once more from the final
                                // first, middle and last points.
                                if (bAngleChange)
                                {
                                    ctr1 = new CamContour(aligr[0]);
                                    ctr2 = new CamContour(aligr[aligr.Count / 2]);
                                    ctr3 = new CamContour(aligr[aligr.Count - 1]);
                                    if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                        Center3Points(ctr1.X, ctr1.Y, ctr2.X, ctr2.Y, ctr3.X, ctr3.Y, out x, out y);
                                    else
                                        Center3Points(ctr1.X, ctr1.Z, ctr2.X, ctr2.Z, ctr3.X, ctr3.Z, out x, out y);
                                }
                                // generation de l'arc
                                ctr1 = new CamContour(aligr[0]);
                                ctr3 = new CamContour(aligr[aligr.Count - 1]);
                                // The arc entry stores the center in X/Y, with Z from the first
                                // point, on AME levels, and in X/Z, with Y from the first point,
                                // elsewhere. Start and end angles come from Angle2Point for the
                                // first and last run points.
                                if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                {
                                    arc.X = x;
                                    arc.Y = y;
                                    arc.Z = ctr1.Z;
                                    arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Y - y, 2));
                                    arc.StartAngle = Angle2Point(ctr1.X, ctr1.Y, x, y, nv);
                                    arc.EndAngle = Angle2Point(ctr3.X, ctr3.Y, x, y, nv);
                                    arc.niv = nv;
                                    if (sameChamfer == true)
                                    {
                                        arc.Chamfer = ctr1.Chamfer;
                                        arc.V0 = ctr1.V0;
                                        arc.V1 = ctr1.V1;
                                        arc.V2 = ctr1.V2;
                                        arc.V3 = ctr1.V3;
                                    }
                                }
                                else
                                {
                                    arc.X = x;
                                    arc.Y = ctr1.Y;
                                    arc.Z = y;
                                    arc.Radius = Math.Sqrt(Math.Pow(ctr1.X - x, 2) + Math.Pow(ctr1.Z - y, 2));
                                    arc.StartAngle = Angle2Point(ctr1.X, ctr1.Z, x, y, nv);
                                    arc.EndAngle = Angle2Point(ctr3.X, ctr3.Z, x, y, nv);
                                    arc.niv = nv;
                                    if (sameChamfer == true)
                                    {
                                        arc.Chamfer = ctr1.Chamfer;
                                        arc.V0 = ctr1.V0;
                                        arc.V1 = ctr1.V1;
                                        arc.V2 = ctr1.V2;
                                        arc.V3 = ctr1.V3;
                                    }
                                }
                                // Both angles are brought into [0, 360). If the end then lies
                                // below the start, 360 is added to it so the span reads as
                                // increasing.
                                while (arc.StartAngle >= 360)
                                    arc.StartAngle -= 360;
                                while (arc.StartAngle < 0)
                                    arc.StartAngle += 360;
                                while (arc.EndAngle >= 360)
                                    arc.EndAngle -= 360;
                                while (arc.EndAngle < 0)
                                    arc.EndAngle += 360;
                                bool isAdded = false;
                                if (arc.EndAngle < arc.StartAngle)
                                {
                                    isAdded = true;
                                    arc.EndAngle += 360;
                                }
                                // The middle run point decides direction: its angle gets the same
                                // 360 shift, and if it falls outside [start, end] the arc runs the
                                // other way, so the angles are swapped. Example: start 10, end 90
                                // and middle 200 give start 90 and end 10. Start 350 and end 10
                                // become end 370, and a middle at 0 becomes 360, which is inside,
                                // so there is no swap.
                                c0 = new CamContour(aligr[aligr.Count / 2]);
                                double ang = 0;
                                if (nv == Niveau.AME_ARRIERE || nv == Niveau.AME)
                                    ang = Angle2Point(c0.X, c0.Y, x, y, nv);
                                else
                                    ang = Angle2Point(c0.X, c0.Z, x, y, nv);
                                if (ang < arc.StartAngle && isAdded)
                                    ang += 360d;
                                if (b_arc == false && (ang < arc.StartAngle || ang > arc.EndAngle))
                                {
                                    double angsav = arc.StartAngle;
                                    arc.StartAngle = arc.EndAngle;
                                    arc.EndAngle = angsav;
                                }
                                // Angles above 360 left by the shift are folded back; exactly 360
                                // stays.
                                while (arc.StartAngle > 360)
                                    arc.StartAngle -= 360;
                                while (arc.EndAngle > 360)
                                    arc.EndAngle -= 360;
                                // On AME_ARRIERE both angles are negated and exchanged; for
                                // example 30 to 120 becomes -120 to -30.
                                if (nv == Niveau.AME_ARRIERE)
                                {
                                    double angTour = -arc.StartAngle;
                                    arc.StartAngle = -arc.EndAngle;
                                    arc.EndAngle = angTour;
                                }
                                // A full circle is written as five entries: the point at center X
                                // plus radius, a half arc from 0 to 180, the point at center X
                                // minus radius, a half arc from 180 to 360, and the first point
                                // again with End set. The points take Y and Z from the arc entry.
                                if (b_arc == true)
                                {
                                    ctr1.X = arc.X + arc.Radius;
                                    ctr1.Y = arc.Y;
                                    ctr1.Z = arc.Z;
                                    ctr1.End = false;
                                    contour3D.Add(new CamContour(ctr1));
                                    arc.StartAngle = 0;
                                    arc.EndAngle = 180;
                                    arc.End = false;
                                    contour3D.Add(new CamContour(arc));
                                    ctr1.X = arc.X - arc.Radius;
                                    ctr1.Y = arc.Y;
                                    contour3D.Add(new CamContour(ctr1));
                                    arc.StartAngle = 180;
                                    arc.EndAngle = 360;
                                    contour3D.Add(new CamContour(arc));
                                    ctr1.X = arc.X + arc.Radius;
                                    ctr1.Y = arc.Y;
                                    ctr1.End = true;
                                    contour3D.Add(new CamContour(ctr1));
                                }
                                else if (contour3D.Count != 0)
                                {
                                    // A new arc reuses the last output point as its start when
                                    // they coincide within 0.01 on X, Y and Z; otherwise the run's
                                    // first point is written before the arc.
                                    CamContour r3 = new CamContour(contour3D[contour3D.Count - 1]);
                                    CamContour ctrS;
                                    ctrS = new CamContour(aligr[0]);
                                    if (!(Math.Abs(r3.X - ctrS.X) < 0.01 && Math.Abs(r3.Y - ctrS.Y) < 0.01 && Math.Abs(r3.Z - ctrS.Z) < 0.01))
                                    {
                                        ctrS.End = false;
                                        contour3D.Add(new CamContour(ctrS));
                                    }
                                    contour3D.Add(new CamContour(arc)); // on ajoute l'arc trouvé
                                    CamContour end = new CamContour(aligr[aligr.Count - 1]);
                                    // The end point closes the group only when the scan has
                                    // reached the group's last window.
                                    end.End = j == alig.Count - 1;
                                    contour3D.Add(end); // on continue le contour
                                }
                                else
                                {
                                    // With no output yet, the arc is written as start point, arc
                                    // entry and end point.
                                    c1 = new CamContour(aligr[0]);
                                    c1.End = false;
                                    contour3D.Add(c1);
                                    contour3D.Add(new CamContour(arc));
                                    CamContour end = new CamContour(aligr[aligr.Count - 1]);
                                    end.End = j == alig.Count - 1;
                                    contour3D.Add(end);
                                }
                                // The run is reset so the next window can start a new one.
                                nb = 1;
                                aligr.Clear();
                                opti = false;
                            }
                            // angl is only recomputed when the window reached the angle
                            // computation; otherwise the previous value carries over.
                            lastAngle = angl;
                        }
                        // Unless a full circle was written, which sets End itself, the group's
                        // last output entry is marked as its end.
                        if (b_arc == false)
                            contour3D[contour3D.Count - 1].End = true;
                        alig.Clear();
                        aligr.Clear();
                        b_long = false;
                        b_arc = false;
                        // Per-group state is reset for the next group, and start goes back to 1.
                        start = 1;
                    }
                    else
                    {
                        // Long groups are copied point by point without any fitting.
                        for (int i = 0; i < alig.Count; i++)
                        {
                            ctr1 = new CamContour(alig[i]);
                            contour3D.Add(ctr1);
                        }
                        alig.Clear();
                        b_long = false;
                    }
                    // The group's output is appended to the accumulated result.
                    ce.AddRange(contour3D);
                    contour3D.Clear();
                }
            }

            // The caller's list is rewritten with new CamContour objects built from the
            // accumulated entries, so the result is returned through line.
            line.Clear();
            aligr.Clear();
            for (int i3 = 0; i3 < ce.Count; i3++)
            {
                ctr1 = new CamContour(ce[i3]);
                line.Add(ctr1);
            }
            contour3D.Clear();
            aligr.Clear();
            ce.Clear();
        }
    }
}
