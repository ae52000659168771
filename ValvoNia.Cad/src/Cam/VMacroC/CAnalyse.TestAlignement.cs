/*
 * Geometry helpers for CAM contours, all working on `this.Cam` or on the `CCam` passed in. They
 * test whether three points are aligned and measure the angle at a vertex. They find a circle
 * center through three points and the direction between two points in degrees. Others reorder
 * contour loops so each starts at a chosen point, find the X extent of one level, and shift every
 * feature along X. `FindAngleCut` reads the macros, notches, grugeage entries and break cuts of
 * `this.Cam`, then passes the AME outline points to `FindAngleCutBySection` once for each end that
 * is not yet handled.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    using ValvoNia.Base.Tools;
    using Math = System.Math;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    internal partial class CAnalyse
    {

        /// <summary>
        /// Builds the vectors pt1-pt2 and pt2-pt3 and normalizes both, so `prec` compares
        /// directions only and not lengths; for example (0,0,0), (1,0,0), (2,0,0) gives (-1,0,0)
        /// twice and returns true.
        /// </summary>
        private bool TestAlignement(CamContour pt1, CamContour pt2, CamContour pt3, double prec)
        {
            Vector3D vd1new = new Vector3D {
                X = ((double) pt1.X) - ((double) pt2.X),
                Y = ((double) pt1.Y) - ((double) pt2.Y),
                Z = ((double) pt1.Z) - ((double) pt2.Z)
            };
            Vector3D vd2new = new Vector3D {
                X = ((double) pt2.X) - ((double) pt3.X),
                Y = ((double) pt2.Y) - ((double) pt3.Y),
                Z = ((double) pt2.Z) - ((double) pt3.Z)
            };
            vd2new.Normalize();
            vd1new.Normalize();
            // Opposite directions also count, so a third point that folds back along the same line
            // is still reported as aligned.
            return (Vector3D.AreCoincident(vd1new, vd2new, prec) || Vector3D.AreOpposite(vd1new, vd2new, prec));
        }

        /// <summary>
        /// Returns the angle at c, in radians, between the directions to p0 and p1, using the law
        /// of cosines on the side lengths a, b and h. Example: c=(0,0), p0=(1,0), p1=(0,1) gives
        /// a=1, b=1, h=√2 and a cosine of (1+1-2)/2=0, so the result is π/2.
        /// </summary>
        private double Angle3Points(CamContour p0, CamContour p1, CamContour c, Niveau niv)
        {
            double a;
            double b;
            double h;
            double k;
            // AME and AME_ARRIERE points are measured in the X-Y plane; every other level is
            // measured in the X-Z plane.
            if ((niv != Niveau.AME) && (niv != Niveau.AME_ARRIERE))
            {
                a = Math.Sqrt(Math.Pow((double) (((double) c.X) - ((double) p0.X)), 2.0) + Math.Pow((double) (((double) c.Z) - ((double) p0.Z)), 2.0));
                b = Math.Sqrt(Math.Pow((double) (((double) c.X) - ((double) p1.X)), 2.0) + Math.Pow((double) (((double) c.Z) - ((double) p1.Z)), 2.0));
                h = Math.Sqrt(Math.Pow((double) (((double) p1.X) - ((double) p0.X)), 2.0) + Math.Pow((double) (((double) p1.Z) - ((double) p0.Z)), 2.0));
            }
            else
            {
                a = Math.Sqrt(Math.Pow((double) (((double) c.X) - ((double) p0.X)), 2.0) + Math.Pow((double) (((double) c.Y) - ((double) p0.Y)), 2.0));
                b = Math.Sqrt(Math.Pow((double) (((double) c.X) - ((double) p1.X)), 2.0) + Math.Pow((double) (((double) c.Y) - ((double) p1.Y)), 2.0));
                h = Math.Sqrt(Math.Pow((double) (((double) p1.X) - ((double) p0.X)), 2.0) + Math.Pow((double) (((double) p1.Y) - ((double) p0.Y)), 2.0));
            }
            // If c coincides with p0 or p1, then a or b is zero and the division makes Acos return
            // NaN.
            k = Math.Acos((double) ((((b * b) + (a * a)) - (h * h)) / ((2.0 * b) * a)));
            return k;
        }

        /// <summary>
        /// Computes the center of the circle through A(xa,ya), B(xb,yb) and D(xd,yd) by solving the
        /// two perpendicular-bisector equations with Cramer's rule. Example: A(0,0), B(1,1), D(2,0)
        /// gives det=-2, xc=(-1-1)/-2=1 and yc=(1-1)/-2=0, so the center is (1,0) with radius 1.
        /// </summary>
        public static void Center3Points(double xa, double ya, double xb, double yb, double xd, double yd, out double xc, out double yc)
        {
            double det;
            xc = -1.0;
            yc = -1.0;
            det = ((xb - xa) * (yd - yb)) - ((xd - xb) * (yb - ya));
            // Collinear or repeated points make det exactly zero, and the outputs then keep the -1
            // values set above; points that are nearly collinear give very large coordinates
            // instead.
            if (det == 0.0)
            {
                return;
            }
            xc = ((((yd - yb) * ((((xb * xb) - (xa * xa)) + (yb * yb)) - (ya * ya))) / 2.0) - (((yb - ya) * ((((xd * xd) - (xb * xb)) + (yd * yd)) - (yb * yb))) / 2.0)) / det;
            yc = ((((xb - xa) * ((((xd * xd) - (xb * xb)) + (yd * yd)) - (yb * yb))) / 2.0) - (((xd - xb) * ((((xb * xb) - (xa * xa)) + (yb * yb)) - (ya * ya))) / 2.0)) / det;
        }

        /// <summary>
        /// Returns the direction from point 1 to point 0 in degrees, in the range [0,360). When the
        /// X values differ by less than 1e-6, it returns 90 if y1 &lt; y0 and 270 otherwise,
        /// including when the two points are the same.
        /// </summary>
        private double Angle2Point(double x0, double y0, double x1, double y1, Niveau niv)
        {
            double angle;
            if (Math.Abs((double) (x0 - x1)) < 9.9999999999999995E-07)
            {
                if (y1 < y0)
                {
                    angle = 90.0;
                }
                else
                {
                    angle = 270.0;
                }
            }
            else
            {
                angle = (Math.Atan2((double) (y0 - y1), (double) (x0 - x1)) * 180.0) / 3.1415926535897931;
            }
            // AILE_SUP mirrors the angle. Example: (0,0) and (1,1) give Atan2=-135, which becomes
            // 495 here and is reduced to 135 below; without the mirror, -135 becomes 225.
            if (niv == Niveau.AILE_SUP)
            {
                angle = 360.0 - angle;
            }
            while (angle < 0.0)
            {
                angle += 360.0;
            }
            while (angle >= 360.0)
            {
                angle -= 360.0;
            }
            return angle;
        }

        /// <summary>
        /// Splits `cam.Outline` into groups. A group ends at an entry with End set, at the last
        /// entry, or where the next entry has a different niv. Each group is rotated so it starts
        /// at the first point j≥1 where j and j-1 both lie within 0.01 of the reference line and
        /// point j has a radius under 0.01. AME levels test Y and AILE levels test Z. If no point
        /// qualifies, the group keeps its order.
        /// </summary>
        private void OrdonneContour(ref CCam cam)
        {
            int i;
            int first;
            List<CamContour> reordcontour = new List<CamContour>();
            List<CamContour> inside = new List<CamContour>();
            for (i = 0; i < cam.Outline.Count; i++)
            {
                inside.Add(cam.Outline[i]);
                // The modulo only keeps the index in range; at the last entry the `i == Count-1`
                // test has already closed the group.
                if (cam.Outline[i].End || ((i == (cam.Outline.Count - 1)) || (cam.Outline[i].niv != cam.Outline[(i + 1) % cam.Outline.Count].niv)))
                {
                    double yaile = 0.0;
                    // The reference line is 0 except for AILE levels of categories AVC1 and AVC3,
                    // where it is -B/2. It is chosen from the niv of the group's last entry.
                    if ((cat == "AVC1") || (cat == "AVC3"))
                    {
                        if ((cam.Outline[i].niv == Niveau.AILE_SUP) || (cam.Outline[i].niv == Niveau.AILE_INF))
                        {
                            yaile = -cam.Shape.B / 2.0;
                        }
                    }
                    first = 0;
                    for (int j = 1; j < inside.Count; j++)
                    {
                        if (((inside[j].niv == Niveau.AME) || (inside[j].niv == Niveau.AME_ARRIERE)) && ((Math.Abs((double) (inside[j].Y - yaile)) <= 0.01) && (Math.Abs((double) (inside[j - 1].Y - yaile)) <= 0.01)) && (inside[j].Radius < 0.01))
                        {
                            first = j;
                            break;
                        }
                        if (((inside[j].niv == Niveau.AILE_SUP) || (inside[j].niv == Niveau.AILE_INF)) && ((Math.Abs((double) (inside[j].Z - yaile)) <= 0.01) && (Math.Abs((double) (inside[j - 1].Z - yaile)) <= 0.01)) && (inside[j].Radius < 0.01))
                        {
                            first = j;
                            break;
                        }
                    }
                    // Rotates the group and leaves End set only on its new last entry. Example: a
                    // group of 5 with first=2 emits indices 2, 3, 4, 0, 1, and End goes on index
                    // 1.
                    for (int k = first; k < (inside.Count + first); k++)
                    {
                        CamContour c = inside[k % inside.Count];
                        c.End = false;
                        if (k == ((inside.Count + first) - 1))
                        {
                            c.End = true;
                        }
                        reordcontour.Add(c);
                    }
                    inside.Clear();
                }
            }
            // The outline is replaced only when every entry was carried into the reordered list.
            if (reordcontour.Count == cam.Outline.Count)
            {
                cam.Outline.Clear();
                for (i = 0; i < reordcontour.Count; i++)
                {
                    cam.Outline.Add(reordcontour[i]);
                }
            }
        }

        /// <summary>
        /// Gives the smallest and largest X among the entries of level `niv`; both stay 0 when
        /// there is none. The first match seeds both values, so the else-if chain cannot leave xmax
        /// below xmin.
        /// </summary>
        private void Test_Longueur(List<CamContour> line, out double xmin, out double xmax, Niveau niv)
        {
            bool flag = true;
            xmin = 0.0;
            xmax = 0.0;
            int i = 0;
            while (i < line.Count)
            {
                if (line[i].niv == niv)
                {
                    if (flag)
                    {
                        xmax = xmin = line[i].X;
                        flag = false;
                    }
                    else if (xmin > line[i].X)
                    {
                        xmin = line[i].X;
                    }
                    else if (xmax < line[i].X)
                    {
                        xmax = line[i].X;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Adds X to the X of every outline, inline, mark and hole entry, and to both ends of every
        /// fold. Each item is read, shifted and stored back into its list.
        /// </summary>
        private void Translation(ref CCam _Cam, double X)
        {
            int i;
            for (i = 0; i < _Cam.Outline.Count; i++)
            {
                CamContour tmp = _Cam.Outline[i];
                tmp.X += X;
                _Cam.Outline[i] = tmp;
            }
            for (i = 0; i < _Cam.Inline.Count; i++)
            {
                CamContour tmp = _Cam.Inline[i];
                tmp.X += X;
                _Cam.Inline[i] = tmp;
            }
            for (i = 0; i < _Cam.Mark.Count; i++)
            {
                CamMark tmp = _Cam.Mark[i];
                tmp.X += X;
                _Cam.Mark[i] = tmp;
            }
            for (i = 0; i < _Cam.Hole.Count; i++)
            {
                CamHole tmp = _Cam.Hole[i];
                tmp.X += X;
                _Cam.Hole[i] = tmp;
            }
            for (i = 0; i < _Cam.Fold.Count; i++)
            {
                CamFold tmp = _Cam.Fold[i];
                tmp.StartX += X;
                tmp.EndX += X;
                _Cam.Fold[i] = tmp;
            }
        }

        /// <summary>
        /// Direction in degrees from anl[d] to anl[p], from Atan2 in (-180,180] with no wrap to
        /// [0,360); for example, dx=-1 and dy=-1 give -135. Exactly vertical gives 90 or 270, and
        /// equal points give 270.
        /// </summary>
        private double angle_figure(int p, int d)
        {
            double angle;
            double dx = this.anl[p].X - this.anl[d].X;
            double dy = this.anl[p].Y - this.anl[d].Y;
            if (dx != 0.0)
            {
                angle = (Math.Atan2(dy, dx) * 180.0) / 3.1415926535897931;
            }
            else if (dy > 0.0)
            {
                angle = 90.0;
            }
            else
            {
                angle = 270.0;
            }
            // The angle is formatted by `CCam.CamReel` and parsed back, so the result has the
            // precision of that string.
            return ConversionFunctions.StringToDouble(CCam.CamReel(angle));
        }

        /// <summary>
        /// Does nothing unless the outline has more than 3 points. angleFL1 and angleFL2 record
        /// whether each end is already covered; `FindAngleCutBySection` is called with false for
        /// the FL1 end and true for the FL2 end.
        /// </summary>
        private void FindAngleCut()
        {
            bool angleFL1 = false;
            bool angleFL2 = false;
            List<CamContour> outEnd = new List<CamContour>();
            if (this.Cam.Outline.Count > 3)
            {
                int i;
                for (i = 0; i < this.Cam.Macro.Count; i++)
                {
                    // Macro names mark an end as already handled. Note the cross-mapping: FL2US
                    // sets the FL1 flag and FL1US sets the FL2 flag. A match anywhere in the name
                    // counts, including at position 0.
                    if (this.Cam.Macro[i].nom.IndexOf("FL2US") >= 0)
                    {
                        angleFL1 = true;
                    }
                    else if (this.Cam.Macro[i].nom.IndexOf("FL1US") >= 0)
                    {
                        angleFL2 = true;
                    }
                    if ((this.Cam.Macro[i].nom.IndexOf("FL1FX") >= 0) || (this.Cam.Macro[i].nom.IndexOf("FL2FX") >= 0))
                    {
                        angleFL1 = angleFL2 = true;
                    }
                    if (angleFL1 && angleFL2)
                    {
                        break;
                    }
                }
                // Unlike the macro loop, both notch tests run on every name, and there is no FX
                // check.
                for (i = 0; i < this.Cam.Notch.Count; i++)
                {
                    if (this.Cam.Notch[i].nom.IndexOf("FL2US") >= 0)
                    {
                        angleFL1 = true;
                    }
                    if (this.Cam.Notch[i].nom.IndexOf("FL1US") >= 0)
                    {
                        angleFL2 = true;
                    }
                    if (angleFL1 && angleFL2)
                    {
                        break;
                    }
                }
                // A grugeage marked 'D' covers the FL1 end and one marked 'F' covers the FL2 end.
                for (i = 0; i < this.Cam.Grugeage.Count; i++)
                {
                    if (this.Cam.Grugeage[i].debfin == 'D')
                    {
                        angleFL1 = true;
                    }
                    if (this.Cam.Grugeage[i].debfin == 'F')
                    {
                        angleFL2 = true;
                    }
                    if (angleFL1 && angleFL2)
                    {
                        break;
                    }
                }
                for (i = 0; i < this.Cam.Outline.Count; i++)
                {
                    if (this.Cam.Outline[i].niv == Niveau.AME)
                    {
                        outEnd.Add(this.Cam.Outline[i]);
                    }
                }
                // An end is searched only when it is not covered and both break cut values in its
                // column are under 0.01; column 0 is the FL1 end.
                if (!angleFL1 && (Math.Abs(this.Cam.Break.cut[0, 0]) < 0.01))
                {
                    if ((Math.Abs(this.Cam.Break.cut[1, 0]) < 0.01) && (outEnd.Count > 0))
                    {
                        this.FindAngleCutBySection(outEnd, false);
                    }
                }
                // Rebuilt from Cam.Outline so that the second call gets the AME entries as they
                // stand after the first call.
                outEnd.Clear();
                for (i = 0; i < this.Cam.Outline.Count; i++)
                {
                    if (this.Cam.Outline[i].niv == Niveau.AME)
                    {
                        outEnd.Add(this.Cam.Outline[i]);
                    }
                }
                if (!angleFL2 && (Math.Abs(this.Cam.Break.cut[0, 1]) < 0.01))
                {
                    if ((Math.Abs(this.Cam.Break.cut[1, 1]) < 0.01) && (outEnd.Count > 0))
                    {
                        this.FindAngleCutBySection(outEnd, true);
                    }
                }
            }
        }
    }
}
