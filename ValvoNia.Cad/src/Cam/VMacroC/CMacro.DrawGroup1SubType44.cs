/*
 * Two private CMacro methods turn the current macro's numeric values and the Cam shape's H and E
 * into contour points, each passed to un_point in drawing order. Both read and change the shared
 * fields edge, y and sgn: DrawGroup1SubType44 always swaps to the opposite edge partway through,
 * while DrawGroup1SubType49 swaps only when type is 0. The swapped state stays in place for
 * whatever runs next. Each method ends by writing angle values into either the Deb or the Fin
 * fields of face[1] and face[2]. The choice between the two depends on which edge it finished on.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.MacroManager;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam.VMacroC
{
    [System.Reflection.Obfuscation(Exclude = true, Feature = "controlflow")]
    internal partial class CMacro
    {
        private void DrawGroup1SubType44(CCam Cam, int type)
        {
            /// macro C   subType 44
            int objtype1;

            // The two branches emit the same two point runs, one at x = macro.c and one at x =
            // macro.a + macro.b, in opposite order. The arc angles in each branch use opposite
            // signs of a3.
            if (type == 0)
            {
                // Worked values: H=100, d=20, E=10, c=70 give a1=1. With a+b=50, a2 =
                // 1/(1+1)·(20−10+50) = 30, b1 = 20−30/1 = −10, and a3 = π/4, which is 45°.
                a1 = (Cam.Shape.H - macro.d - Cam.Shape.E) / macro.c;
                a2 = (a1 / ((1.0 + a1 * a1)) * (macro.d - Cam.Shape.E + a1 * (macro.a + macro.b)));
                b1 = macro.d - a2 / a1;
                a3 = Math.Atan(a1);
                // ad and aa are set only for edge 0 or 1 here, and only for 2 or 3 after the swap.
                // Any other edge value leaves the previous ad and aa in place.
                objtype1 = edge;
                if (0 == objtype1)
                {
                    // For the 45° example on edge 0 this gives ad=225 and aa=0.
                    ad = 180 + (a3 * 180) / Math.PI;
                    aa = 0;
                }
                else if (1 == objtype1)
                {
                    ad = 180;
                    aa = -(a3 * 180) / Math.PI;
                }
                // The x offset uses |alpha| converted from degrees, so only the size of alpha
                // matters here. For example, alpha=45 and E=10 give x = c+10.
                un_point((Niveau)niv, edge, macro.c + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c + macro.r, y + sgn * (Cam.Shape.E + 0.001), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // This call repeats the coordinates of the second point but adds radius macro.r
                // and the angle pair ad, aa. It is the only call in the run with a nonzero radius.
                un_point((Niveau)niv, edge, macro.c, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c - macro.r * Math.Cos(a3),
                 y + sgn * (Cam.Shape.E + (macro.r * Math.Sin(a3))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // 3 − edge maps 0↔3 and 1↔2. y then moves to the opposite side (H for edges 2 and
                // 3, otherwise 0), and sgn flips so that offsets point back into the part.
                edge = 3 - edge;
                if (edge >= 2)
                    y = Cam.Shape.H;
                else
                    y = 0;
                sgn = (sgn * -1);
                objtype1 = edge;
                if (2 == objtype1)
                {
                    // After the swap, edge 2 or 3 can only have come from a start on edge 1 or 0.
                    // Each case pairs with the matching first-half angles with ad and aa
                    // exchanged.
                    ad = -(a3 * 180) / Math.PI;
                    aa = 180;
                }
                if (3 == objtype1)
                {
                    ad = 0;
                    aa = 180 + (a3 * 180) / Math.PI;
                }
                un_point((Niveau)niv, edge, macro.a + macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180),
                    y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b + macro.r, y + sgn * (Cam.Shape.E + 0.001), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b - macro.r * Math.Cos(a3), y + sgn * (Cam.Shape.E - (macro.r * Math.Sin(a3))), 0,
                 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // (a2, b1) is the point computed at the top of the method. It sits between the
                // arc's end and the final point at x = 0, y + sgn·d.
                un_point((Niveau)niv, edge, a2, y + sgn * b1, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                // This repeats the type 0 calculation exactly. Only the emission order and the
                // angle signs differ below.
                a1 = (Cam.Shape.H - macro.d - Cam.Shape.E) / macro.c;
                a2 = (a1 / ((1.0 + a1 * a1))) * (macro.d - Cam.Shape.E + a1 * (macro.a + macro.b));
                b1 = macro.d - a2 / a1;
                a3 = Math.Atan(a1);
                objtype1 = edge;
                if (0 == objtype1)
                {
                    ad = 180 - (a3 * 180) / Math.PI;
                    aa = 0;
                }
                else if (1 == objtype1)
                {
                    ad = 180;
                    aa = (a3 * 180) / Math.PI;
                }
                un_point((Niveau)niv, edge, macro.a + macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180),
                y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b + macro.r, y + sgn * (Cam.Shape.E + 0.001), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.b - macro.r * Math.Cos(a3),
                 y + sgn * (Cam.Shape.E - (macro.r * Math.Sin(a3))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, a2, y + sgn * b1, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                edge = 3 - edge;
                if (edge >= 2)
                    y = Cam.Shape.H;
                else
                    y = 0;
                sgn = (sgn * -1);
                objtype1 = edge;
                if (2 == objtype1)
                {
                    ad = (a3 * 180) / Math.PI;
                    aa = 180;
                }
                if (3 == objtype1)
                {
                    ad = 0;
                    aa = 180 - (a3 * 180) / Math.PI;
                }
                un_point((Niveau)niv, edge, macro.c + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180),
                y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c + macro.r, y + sgn * (Cam.Shape.E + 0.001), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c - macro.r * Math.Cos(a3),
                     y + sgn * (Cam.Shape.E + (macro.r * Math.Sin(a3))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            int objtype2;
            // objtype2 is nonzero only when edge is 0, so the test below amounts to "final edge is
            // 0 or 3".
            if (edge != 0)
                objtype2 = 0;
            else
                objtype2 = 1;
            if (((objtype2 != 0)) || (edge == 3))
            {
                // usi fields receive 1 only when alpha is strictly positive, so zero or negative
                // alpha gives 0. The v0 fields always receive alpha itself, sign included.
                face[1].usiDeb = Convert.ToInt32(macro.alpha > 0);
                face[1].v0Deb = macro.alpha;
                face[2].usiDeb = Convert.ToInt32(macro.alpha > 0);
                face[2].v0Deb = macro.alpha;
                return;
            }
            // Reached when the method ends on edge 1 or 2. These values go to the Fin fields
            // instead of the Deb fields.
            face[1].usiFin = Convert.ToInt32(macro.alpha > 0);
            face[1].v0Fin = macro.alpha;
            face[2].usiFin = Convert.ToInt32(macro.alpha > 0);
            face[2].v0Fin = macro.alpha;
        }

        private void DrawGroup1SubType49(CCam Cam, int type)
        {
            /// macro C   subType 49
            SortedDictionary<int, Point2DCMacro> dpts1;
            Point2DCMacro pt;
            Point2D pc;
            Arc2D arc2d;

            double tga, esp, tgh, radi9;
            double dri;
            bool rad;
            Point2DCMacro pti0, pti1;
            Point2DCMacro pti, ptj, pti3;
            double angInA, angInB, angInC, ang09;
            Point2DCMacro pti5, pti10, pti11;
            int objtype2;

            // Each guard also returns when the value is NaN, because every comparison with NaN is
            // false.
            if ((macro.c > 0) == false)
                return;
            if ((macro.a > 0) == false)
                return;
            if ((macro.b > 0) == false)
                return;
            // Once the guard on macro.c has passed, this condition is always true, so al3 =
            // atan(a/b) in radians. For example, a=30 and b=40 give tan(al3)=0.75.
            double al3 = macro.c != 0 ? Math.Atan(macro.a / macro.b) : 0;

            // All four values scale one length by the same tangent. With c=20 and the example
            // above, tga = 15.
            tga = macro.c * Math.Tan(al3);
            esp = macro.e * Math.Tan(al3);
            tgh = macro.h * Math.Tan(al3);
            radi9 = macro.g * Math.Tan(al3);
            // The SortedDictionary keys set the output order, because the later loops walk keys 1
            // to 15. Key 7 is added after 8 and 9 because its position is built from them.
            dpts1 = new SortedDictionary<int, Point2DCMacro>();
            pt = new Point2DCMacro();

            pt.X = macro.a;
            pt.Y = y;
            dpts1.Add(1, pt);
            pt = new Point2DCMacro();

            pt.X = 0;
            pt.Y = y + sgn * macro.b;
            dpts1.Add(2, pt);
            pt = new Point2DCMacro();

            pt.X = macro.c;
            pt.Y = y + sgn * (macro.b + tga);
            dpts1.Add(3, pt);
            Point2DCMacro pti9 = (Point2DCMacro)(dpts1[3].Clone());
            pc = pti9.Point2D;
            // The offset is passed perpendicular to the line from point 2 to point 3, with
            // distance d/sin(al3). pt then takes pti9, the clone whose Point2D was handed to
            // CadPolar.
            CadPolar(ref pc, Point2D.GetAngle(dpts1[2], dpts1[3]) - 90, macro.d / Math.Sin(al3));
            pt = pti9;

            dpts1.Add(4, pt);
            pt = (Point2DCMacro)(dpts1[4].Clone());
            // Moving e in X and sgn·e·tan(al3) in Y keeps point 5 on a line at angle al3 from
            // point 4.
            pt.X += macro.e;
            pt.Y += sgn * esp;

            dpts1.Add(5, pt);
            Point2DCMacro pti0_clone = (Point2DCMacro)(pt.Clone());
            pc = pti0_clone.Point2D;
            CadPolar(ref pc, Point2D.GetAngle(dpts1[4], dpts1[5]) - 90, macro.f);
            pt = (Point2DCMacro)(pti0_clone.Clone());
            dpts1.Add(6, pt);
            pt = (Point2DCMacro)(dpts1[5].Clone());

            pt.X += macro.g;
            // Y is set absolutely rather than offset. Point 8 lies tgh short of the far side H,
            // and point 9 lies exactly on it.
            pt.Y = y + sgn * (Cam.Shape.H - tgh);
            dpts1.Add(8, pt);
            pt = (Point2DCMacro)(pt.Clone());

            pt.X += macro.h;
            pt.Y = y + sgn * Cam.Shape.H;
            dpts1.Add(9, pt);
            // dri is the Y gap between point 8 and point 5 (shifted by radi9), scaled by cos(al3)
            // and then lengthened by f. Point 7 is offset by this distance perpendicular to the
            // line from point 9 to point 8.
            dri = Math.Abs(dpts1[8].Y - (dpts1[5].Y + sgn * radi9)) * Math.Cos(al3) + macro.f;

            pt = (Point2DCMacro)(dpts1[8].Clone());
            pc = pt.Point2D;
            CadPolar(ref pc, Point2D.GetAngle(dpts1[9], dpts1[8]) + 90, dri);
            dpts1.Add(7, pt);

            rad = false;
            // Rounding is applied only when r exceeds 0.001 and points 6 and 7 are more than 2r
            // apart. Below that, the two r-sized corners would not fit.
            if ((macro.r > 0.001) && (Point2D.Distance(dpts1[6], dpts1[7], 8) > macro.r * 2))
            {
                rad = true;

                // Around each of the two corners (6 and 7), three points are built: one offset r
                // perpendicular to the next segment, one further point that carries Radius r and
                // an angle Domain, and one offset r backwards along the segment.
                pti = (Point2DCMacro)(dpts1[6].Clone());
                pc = pti.Point2D;
                CadPolar(ref pc, Point2D.GetAngle(dpts1[6], dpts1[7]) + 90, macro.r);
                ptj = (Point2DCMacro)(pti.Clone());

                pc = ptj.Point2D;
                CadPolar(ref pc, Point2D.GetAngle(pti, dpts1[6]) + 90, macro.r);
                pti3 = (Point2DCMacro)(dpts1[6].Clone());
                pc = pti3.Point2D;

                CadPolar(ref pc, Point2D.GetAngle(dpts1[6], dpts1[7]) + 180, macro.r);
                ptj.Radius = macro.r;
                angInA = 360 - Angle_2_Points(pti.X, pti.Y, ptj.X, ptj.Y);
                angInB = 360 - Angle_2_Points(pti3.X, pti3.Y, ptj.X, ptj.Y);

                // The arc's domain ends are 360 minus Angle_2_Points from the arc point ptj to
                // each neighbour, taken as pti first and pti3 second.
                ptj.Domain = new AngleInDegreesInterval(angInA, angInB);
                pti5 = (Point2DCMacro)(dpts1[7].Clone());
                pc = pti5.Point2D;
                CadPolar(ref pc, Point2D.GetAngle(dpts1[7], dpts1[8]) + 90, macro.r);

                pti11 = (Point2DCMacro)(pti5.Clone());
                pc = pti11.Point2D;
                CadPolar(ref pc, Point2D.GetAngle(pti5, dpts1[7]) + 90, macro.r);
                pti10 = (Point2DCMacro)(dpts1[7].Clone());

                pc = pti10.Point2D;
                CadPolar(ref pc, Point2D.GetAngle(dpts1[7], dpts1[8]) + 180, macro.r);
                pti11.Radius = macro.r;
                angInC = 360 - Angle_2_Points(pti5.X, pti5.Y, pti11.X, pti11.Y);

                ang09 = 360 - Angle_2_Points(pti10.X, pti10.Y, pti11.X, pti11.Y);
                pti11.Domain = new AngleInDegreesInterval(angInC, ang09);
                pti0 = dpts1[8];
                pti1 = dpts1[9];

                // SortedDictionary.Add throws on an existing key, so keys 8, 9, 6 and 7 are
                // removed before being reused. The resulting order is 1–5, pti, ptj arc, pti3,
                // pti5, pti11 arc, pti10, old 8 as 12 and old 9 as 13.
                dpts1.Remove(8);
                dpts1.Remove(9);
                dpts1.Add(12, pti0);
                dpts1.Add(13, pti1);

                dpts1.Remove(6);
                dpts1.Remove(7);
                dpts1.Add(6, pti);
                dpts1.Add(7, ptj);

                dpts1.Add(8, pti3);
                dpts1.Add(9, pti5);
                dpts1.Add(10, pti11);
                dpts1.Add(11, pti10);
            }

            if (type == 0)
            {
                // For type 0 the edge swap happens before any output, and every stored point is
                // then reflected across the shape height.
                edge = 3 - edge;
                if (edge < 2)
                    y = 0;
                else
                    y = Cam.Shape.H;
                sgn = sgn * -1;
                // Keys 14 and 15 are never filled, and keys 10–13 exist only when rounding was
                // applied. TryGetValue skips every missing key.
                for (objtype2 = 1; objtype2 <= 15; objtype2++)
                {
                    if (!dpts1.TryGetValue(objtype2, out pt))
                        continue;
                    if (pt.IsArc())
                    {
                        arc2d = pt.ToArc2D();
                        // Arcs are rebuilt from arc2d after CadMirrorArc, so their radius and
                        // domain go through the arc mirror. Plain points only have Y replaced by H
                        // − Y.
                        CadMirrorArc(pt.ToArc2D(), false, Cam.Shape.H, arc2d, false);
                        pt = new Point2DCMacro(arc2d);
                    }
                    else
                        pt.Y = Cam.Shape.H - pt.Y;
                    // Assigning through the indexer is allowed here because the loop runs over
                    // integers and does not enumerate the dictionary.
                    dpts1[objtype2] = pt;
                }
            }

            // The opening point goes on the opposite edge (3 − edge) at the x of the last contour
            // point, which is key 13 after rounding and key 9 otherwise.
            if (rad)
                un_point((Niveau)niv, 3 - edge, dpts1[13].X, y + sgn * Cam.Shape.H, 0,
                  0, 0, ContourChamfer.None, 0, 0, 0, 0);
            else
                un_point((Niveau)niv, 3 - edge, dpts1[9].X, y + sgn * Cam.Shape.H, 0,
                  0, 0, ContourChamfer.None, 0, 0, 0, 0);

            for (objtype2 = 1; objtype2 <= 15; objtype2++)
            {
                if (!dpts1.TryGetValue(objtype2, out pt))
                    continue;
                // Points without a Domain are sent with zero radius and zero angles. Arc points
                // send their Radius and Domain.
                if (pt.Domain == null)
                    un_point((Niveau)niv, edge, pt.X, pt.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                else if ((edge == 0) || (edge == 3))
                    un_point((Niveau)niv, edge, pt.X, pt.Y, pt.Radius, pt.Domain.T0,
                             pt.Domain.T1, ContourChamfer.None, 0, 0, 0, 0);
                else
                    un_point((Niveau)niv, edge, pt.X, pt.Y, pt.Radius, 180 - pt.Domain.T1, 180 - pt.Domain.T0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Edges 0 and 3 write the Deb fields and the other edges write the Fin fields.
            if ((edge == 0) || (edge == 3))
            {
                if (macro.h > 0)
                {
                    face[1].usiDeb = 1;
                    if (rad)
                        face[1].v0Deb = Point2D.GetAngle(dpts1[12], dpts1[13]);
                    else
                        face[1].v0Deb = Point2D.GetAngle(dpts1[8], dpts1[9]);
                }
                if (macro.a > 0)
                {
                    face[2].usiDeb = 1;
                    // face[2] takes al3 in degrees; for a=30, b=40 this is about 36.87°.
                    face[2].v0Deb = Math.Atan(macro.a / macro.b) * 180 / Math.PI;
                }
                if (type == 0)
                {
                    // For type 0, whose points were mirrored above, face[1] and face[2] exchange
                    // their usi and v0 values.
                    SPSwapVar(ref face[1].usiDeb, ref face[2].usiDeb);
                    SPSwapVar(ref face[1].v0Deb, ref face[2].v0Deb);
                }
                return;
            }
            if (macro.h > 0)
            {
                face[1].usiFin = 1;
                if (rad)
                    face[1].v0Fin = Point2D.GetAngle(dpts1[12], dpts1[13]);
                else
                    face[1].v0Fin = Point2D.GetAngle(dpts1[8], dpts1[9]);
            }
            if (macro.a > 0)
            {
                face[2].usiFin = 1;
                // This mirrors the Deb branch: face[2] receives atan(a/b) in degrees as its Fin
                // angle.
                face[2].v0Fin = Math.Atan(macro.a / macro.b) * 180 / Math.PI;
            }
            if (type == 0)
            {
                // As in the Deb branch, type 0 exchanges face[1] and face[2] values after they are
                // set.
                SPSwapVar(ref face[1].usiFin, ref face[2].usiFin);
                SPSwapVar(ref face[1].v0Fin, ref face[2].v0Fin);
            }
        }

    }
}
