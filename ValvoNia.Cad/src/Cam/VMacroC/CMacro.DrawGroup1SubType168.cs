/*
 * Emits contour points for two macro shapes through repeated un_point calls on the flange levels
 * and on a web level. Both methods first set one pair of interaction flags: flags 0 and 3 when
 * edge is 0 or 3, otherwise flags 1 and 2. Each point is tagged with edge or 3 - edge, so 0 pairs
 * with 3 and 1 pairs with 2. DrawGroup1SubType168 draws a cut sized by macro.a and macro.b with up
 * to four optional chamfers, one of which is stored on a face entry instead of a point.
 * DrawGroup1SubType174 draws an inclined web line at angle macro.alpha and up to four rounded
 * corners found by intersecting equal-radius circles.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    using System;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Macro;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Macro.Ini;

    internal partial class CMacro
    {
        /// <summary>
        /// Gives the cut two layouts selected by type. In both, six flange points are emitted,
        /// three on AILE_SUP and three on AILE_INF, followed by two web points. Three chamfer pairs
        /// are attached to points and the fourth goes to a face entry.
        /// </summary>
        private void DrawGroup1SubType168(CCam Cam, int type)
        {
            CMacroVar.st_ValueUsi[] tValue;
            int i;

            // The flags are set before the size check, so they stay set even when the method
            // returns without drawing anything.
            if (edge == 0 || edge == 3)
                bInteraction0 = bInteraction3 = true;
            else
                bInteraction1 = bInteraction2 = true;

            // A zero or negative macro.a or macro.b draws nothing.
            if (macro.a <= 0 || macro.b <= 0)
                return;

            // Depth measured from the far side of the flange. For example, with B = 100 and b =
            // 30, bmajuscule is 70.
            double bmajuscule = Cam.Shape.B - macro.b;

            // Chamfer pairs by slot: 0 is (g,h), 1 is (e,f), 2 is (c,d) and 3 is (i,j). Each
            // starts with chamfer code 3.
            tValue = new CMacroVar.st_ValueUsi[4];
            tValue[0] = new CMacroVar.st_ValueUsi(0, 3, macro.g, macro.h, 0d, 0d);
            tValue[1] = new CMacroVar.st_ValueUsi(1, 3, macro.e, macro.f, 0d, 0d);
            tValue[2] = new CMacroVar.st_ValueUsi(2, 3, macro.c, macro.d, 0d, 0d);
            tValue[3] = new CMacroVar.st_ValueUsi(3, 3, macro.i, macro.j, 0d, 0d);

            for (i = 0; i < 4; i++)
            {
                // A pair is kept only when both of its values are positive. Otherwise its code and
                // both values are reset to 0, so a half-filled pair produces no chamfer.
                if (tValue[i].V0 > 0 && tValue[i].V2 > 0) continue;

                tValue[i].Usi = 0;
                tValue[i].V0 = 0.0;
                tValue[i].V2 = 0.0;
            }

            // Type 0 puts the web points on level niv and sends slot 3 to face[3]. The other type
            // puts the web points on AME_ARRIERE and sends slot 0 to face[0].
            if (type == 0)
            {
                // With B = 100 and b = 30, the flange points sit at y = -100 and y = -70. Slot 1's
                // chamfer is on the top flange and slot 2's is on the bottom flange.
                un_point((Niveau)Niveau.AILE_SUP, edge, 0, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)Niveau.AILE_SUP, edge, 0, -bmajuscule, 0, 0, 0, (ContourChamfer)tValue[1].Usi, (double)tValue[1].V0, 0, (double)tValue[1].V2, 0);
                un_point((Niveau)Niveau.AILE_SUP, 3 - edge, macro.a, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)Niveau.AILE_INF, edge, macro.a, 0, 0, 0, 0, (ContourChamfer)tValue[2].Usi, (double)tValue[2].V0, 0, (double)tValue[2].V2, 0);
                un_point((Niveau)Niveau.AILE_INF, edge, 0, -bmajuscule, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)Niveau.AILE_INF, 3 - edge, 0, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // The second web point is offset from y by H in the direction of sgn. The first
                // web point carries slot 0's chamfer.
                un_point((Niveau)niv, edge, macro.a, 0d, 0d, 0d, 0d, (ContourChamfer)tValue[0].Usi, (double)tValue[0].V0, 0d, (double)tValue[0].V2, 0d);
                un_point((Niveau)niv, 3 - edge, macro.a, y + (sgn * Cam.Shape.H), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // For edges 0 and 3 the chamfer goes into the start fields of face[3]; for edges 1
                // and 2 it goes into the end fields.
                if (edge == 0 || edge == 3)
                {
                    face[3].usiDeb = tValue[3].Usi;
                    face[3].v0Deb = (double)tValue[3].V0;
                    face[3].v2Deb = (double)tValue[3].V2;
                }
                else
                {
                    face[3].usiFin = tValue[3].Usi;
                    face[3].v0Fin = (double)tValue[3].V0;
                    face[3].v2Fin = (double)tValue[3].V2;
                }
            }
            else
            {
                // Here -(B - bmajuscule) reduces to -macro.b. With B = 100 and b = 30 that is y =
                // -30, and the corner points move to x = macro.a.
                un_point((Niveau)Niveau.AILE_SUP, edge, macro.a, -Cam.Shape.B, 0, 0, 0, (ContourChamfer)tValue[1].Usi, (double)tValue[1].V0, 0, (double)tValue[1].V2, 0);
                un_point((Niveau)Niveau.AILE_SUP, edge, 0, -(Cam.Shape.B - bmajuscule), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)Niveau.AILE_SUP, 3 - edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)Niveau.AILE_INF, edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)Niveau.AILE_INF, edge, 0, -(Cam.Shape.B - bmajuscule), 0, 0, 0, (ContourChamfer)tValue[2].Usi, (double)tValue[2].V0, 0, (double)tValue[2].V2, 0);
                un_point((Niveau)Niveau.AILE_INF, 3 - edge, macro.a, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                un_point((Niveau)Niveau.AME_ARRIERE, edge, macro.a, 0d, 0d, 0d, 0d, (ContourChamfer)tValue[3].Usi, (double)tValue[3].V0, 0d, (double)tValue[3].V2, 0d);
                // The offset is -sgn * H, opposite to the type 0 web point.
                un_point((Niveau)Niveau.AME_ARRIERE, 3 - edge, macro.a, y + (-sgn * Cam.Shape.H), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

                // This applies the same start/end choice as face[3] above, but to face[0] using
                // slot 0.
                if (edge == 0 || edge == 3)
                {
                    face[0].usiDeb = tValue[0].Usi;
                    face[0].v0Deb = (double)tValue[0].V0;
                    face[0].v2Deb = (double)tValue[0].V2;
                }
                else
                {
                    face[0].usiFin = tValue[0].Usi;
                    face[0].v0Fin = (double)tValue[0].V0;
                    face[0].v2Fin = (double)tValue[0].V2;
                }

            }

        }

        /// <summary>
        /// Draws the web as a line inclined by macro.alpha degrees. Each flange then gets two
        /// rounded corners, and a corner is emitted only when its two circles cross at exactly two
        /// points. Unlike DrawGroup1SubType168, there is no size check.
        /// </summary>
        private void DrawGroup1SubType174(CCam Cam, int type)
        {
            // A null Cam returns before the interaction flags are set.
            if (Cam == null)
                return;

            // cc shifts the top-flange circles and vffg shifts the bottom-flange circles. Only one
            // of the two becomes nonzero, depending on type.
            double cc = 0d;
            double vffg = 0d;
            if (edge == 0 || edge == 3)
                bInteraction0 = bInteraction3 = true;
            else
                bInteraction1 = bInteraction2 = true;

            ContourChamfer vcc = ContourChamfer.None;
            ContourChamfer vcs = ContourChamfer.None;
            double vghg = 0d;
            double vghs = 0d;
            double vaag = 0d;
            double vaas = 0d;

            if (type == 0)
            {
                un_point((Niveau)niv, edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The horizontal run of the incline is H * tan(alpha). For H = 200 and alpha = 5°,
                // tan is about 0.0875, which gives an offset of about 17.5.
                un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan((macro.alpha * Math.PI) / 180.0), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                vffg = Cam.Shape.H * Math.Tan((macro.alpha * Math.PI) / 180.0);
                // Only a positive angle adds corner chamfers. Type 0 puts the angle in the second
                // angle slot on the top flange and in the first slot on the bottom flange.
                if (macro.alpha > 0)
                {
                    vcc = ContourChamfer.Type2;
                    vghs = macro.alpha;
                    vcs = ContourChamfer.Type1;
                    vaag = macro.alpha;
                }
            }
            else
            {
                un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan((macro.alpha * Math.PI) / 180.0), +y + (0 * Cam.Shape.H), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, 3 - edge, 0, y + (sgn * Cam.Shape.H), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0.0);
                cc = Cam.Shape.H * Math.Tan((macro.alpha * Math.PI) / 180.0);
                if (macro.alpha > 0)
                {
                    // This is the mirror of type 0: the angle moves to the first slot on the top
                    // flange and to the second slot on the bottom flange.
                    vcc = ContourChamfer.Type1;
                    vghg = macro.alpha;
                    vcs = ContourChamfer.Type2;
                    vaas = macro.alpha;
                }
            }

            Circle2D vcg = null;
            Circle2D vds = null;
            Circle2D vcd = null;
            Circle2D vdg = null;
            Point2D pst100 = null;
            Point2D pst101 = null;

            // vds and vcg use radius |s| and vcd and vdg use radius |r|, so the sign of s or r is
            // kept apart to choose the intersection side. vcg and vcd lie on the same vertical
            // line, at B/2 - b and -B/2 + d away from the flange edges.
            vds = new Circle2D(new Point2D(macro.c + cc, -Cam.Shape.B / 2), Math.Abs(macro.s));
            vcg = new Circle2D(new Point2D(cc, (-Cam.Shape.B / 2) + macro.d), Math.Abs(macro.s));
            vcd = new Circle2D(new Point2D(cc, (+Cam.Shape.B / 2) - macro.b), Math.Abs(macro.r));
            vdg = new Circle2D(new Point2D(cc + macro.a, +Cam.Shape.B / 2), Math.Abs(macro.r));

            // If d + b brings the two inner centres together, the notches meet and the top-flange
            // chamfer is dropped.
            if (Point2D.Distance(vcg.Center, vcd.Center, 8) < VMacro.M_PRECISION)
            {
                vcc = ContourChamfer.None;
                vghg = 0d;
                vghs = 0d;
            }

            pst100 = null;
            pst101 = null;

            // Both circles have radius |s|, so two points exist only when the centres are closer
            // than 2|s| and not coincident. In any other case this corner is skipped entirely.
            if (Circle2D.Intersection(vds, vcg, out pst100, out pst101) == CircleIntersectionType.TwoPoints)
            {
                Point2D pt1 = null;

                // A negative s picks the intersection with the smaller X and a positive s picks
                // the larger. For example, with crossings at X = 3 and X = 8, s = -2 picks 3 and s
                // = 2 picks 8.
                switch (macro.s < 0)
                {
                    case true:
                        pt1 = (pst100.X < pst101.X) ? pst100 : pst101;
                        break;
                    default:
                        pt1 = (pst100.X < pst101.X) ? pst101 : pst100;
                        break;
                }

                // pt1 lies on both circles, so it is |s| from each centre, and an arc of radius
                // |s| around pt1 passes through both centres. The sign of s swaps which centre
                // comes first.
                Arc2D rcCnrvgh = new Arc2D(pt1, vds.Center, vcg.Center, 0.01);

                if (macro.s < 0)
                    rcCnrvgh = new Arc2D(pt1, vcg.Center, vds.Center, 0.01);

                // For edges 0 and 3 the arc angles are negated.
                double max = -rcCnrvgh.StartAngleInDegrees;
                double min = -rcCnrvgh.EndAngleInDegrees;

                // For edges 1 and 2 the centre order is reversed and 180 is added to the angles,
                // which mirrors the arc for the opposite end.
                if (edge == 1 || edge == 2)
                {
                    rcCnrvgh = new Arc2D(pt1, vcg.Center, vds.Center, 0.01);
                    if (macro.s < 0)
                        rcCnrvgh = new Arc2D(pt1, vds.Center, vcg.Center, 0.01);

                    max = 180 + rcCnrvgh.StartAngleInDegrees;
                    min = 180 + rcCnrvgh.EndAngleInDegrees;
                }

                // The corner is emitted as: first centre, then pt1 with radius |s| and the two
                // angles, then the second centre. The top-flange chamfer is carried only on the
                // second centre.
                un_point(Niveau.AILE_SUP, edge, vds.Center.X, vds.Center.Y, 0, 0, 0, ContourChamfer.None, 0d, 0d, 0.0, 0.0);
                un_point(Niveau.AILE_SUP, edge, pt1.X, pt1.Y, Math.Abs(macro.s), max, min, ContourChamfer.None, 0d, 0d, 0.0, 0.0);
                un_point(Niveau.AILE_SUP, edge, vcg.Center.X, vcg.Center.Y, 0, 0, 0, vcc, vghg, vghs, 0.0, 0.0);

            }

            Point2D pt2 = null;
            Point2D pt3 = null;

            // The second top-flange corner uses radius |r| and the same selection rules. Its last
            // point is tagged 3 - edge, which closes the flange at the opposite end.
            if (Circle2D.Intersection(vcd, vdg, out pt2, out pt3) == CircleIntersectionType.TwoPoints)
            {
                Point2D pt1 = null;
                switch (macro.r < 0)
                {
                    case true:
                        pt1 = (pt2.X < pt3.X) ? pt2 : pt3;
                        break;
                    default:
                        pt1 = (pt2.X < pt3.X) ? pt3 : pt2;
                        break;
                }

                Arc2D rcCnrvdh = new Arc2D(pt1, vcd.Center, vdg.Center, 0.01);

                if (macro.r < 0)
                    rcCnrvdh = new Arc2D(pt1, vdg.Center, vcd.Center, 0.01);

                double max = -rcCnrvdh.StartAngleInDegrees;
                double min = -rcCnrvdh.EndAngleInDegrees;

                if (edge == 1 || edge == 2)
                {
                    rcCnrvdh = new Arc2D(pt1, vdg.Center, vcd.Center, 0.01);
                    if (macro.r < 0)
                        rcCnrvdh = new Arc2D(pt1, vcd.Center, vdg.Center, 0.01);

                    max = 180 + rcCnrvdh.StartAngleInDegrees;
                    min = 180 + rcCnrvdh.EndAngleInDegrees;
                }

                un_point((Niveau)Niveau.AILE_SUP, edge, vcd.Center.X, vcd.Center.Y, 0d, 0d, 0d, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)Niveau.AILE_SUP, edge, pt1.X, pt1.Y, Math.Abs(macro.r), max, min, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)Niveau.AILE_SUP, 3 - edge, vdg.Center.X, vdg.Center.Y, 0, 0, 0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }

            // The same four circles are rebuilt with the vffg shift for the bottom flange. They
            // are processed in reverse order, vdg/vcd first and then vcg/vds.
            vdg = new Circle2D(new Point2D(vffg + macro.a, +Cam.Shape.B / 2), Math.Abs(macro.r));
            vcd = new Circle2D(new Point2D(vffg, (+Cam.Shape.B / 2) - macro.b), Math.Abs(macro.r));
            vcg = new Circle2D(new Point2D(vffg, (-Cam.Shape.B / 2) + macro.d), Math.Abs(macro.s));
            vds = new Circle2D(new Point2D(vffg + macro.c, -Cam.Shape.B / 2), Math.Abs(macro.s));

            // Coinciding inner centres drop the bottom-flange chamfer, in the same way as on the
            // top flange.
            if (Point2D.Distance(vcd.Center, vcg.Center, 8) < VMacro.M_PRECISION)
            {
                vcs = ContourChamfer.None;
                vaag = 0.0;
                vaas = 0.0;
            }

            pt2 = null;
            pt3 = null;

            if (Circle2D.Intersection(vdg, vcd, out pt2, out pt3) == CircleIntersectionType.TwoPoints)
            {
                Point2D pt1 = null;

                switch (macro.r < 0)
                {
                    case true:
                        pt1 = (pt2.X < pt3.X) ? pt2 : pt3;
                        break;
                    default:
                        pt1 = (pt2.X < pt3.X) ? pt3 : pt2;
                        break;
                }

                Arc2D rcLinvd = new Arc2D(pt1, vdg.Center, vcd.Center, 0.01);

                if (macro.r < 0)
                    rcLinvd = new Arc2D(pt1, vcd.Center, vdg.Center, 0.01);

                // On the bottom flange the angles are not negated for edges 0 and 3. For edges 1
                // and 2 they become 180 minus the angle instead of 180 plus it.
                double max = rcLinvd.StartAngleInDegrees;
                double min = rcLinvd.EndAngleInDegrees;

                if (edge == 1 || edge == 2)
                {
                    rcLinvd = new Arc2D(pt1, vcd.Center, vdg.Center, 0.01);
                    if (macro.r < 0)
                        rcLinvd = new Arc2D(pt1, vdg.Center, vcd.Center, 0.01);

                    max = 180 - rcLinvd.StartAngleInDegrees;
                    min = 180 - rcLinvd.EndAngleInDegrees;
                }


                un_point((Niveau)Niveau.AILE_INF, edge, vdg.Center.X, vdg.Center.Y, 0d, 0d, 0d, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)Niveau.AILE_INF, edge, pt1.X, pt1.Y, Math.Abs(macro.r), max, min, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The bottom-flange chamfer is carried on the vcd centre point.
                un_point((Niveau)Niveau.AILE_INF, edge, vcd.Center.X, vcd.Center.Y, 0, 0, 0, vcs, vaag, vaas, 0.0, 0.0);
            }




            pt2 = null;
            pt3 = null;
            // The last corner joins vcg to vds with radius |s| and closes at the opposite end with
            // vds tagged 3 - edge.
            if (Circle2D.Intersection(vcg, vds, out pt2, out pt3) == CircleIntersectionType.TwoPoints)
            {
                Point2D pt1 = null;

                switch (macro.s < 0)
                {
                    case true:
                        pt1 = (pt2.X < pt3.X) ? pt2 : pt3;
                        break;
                    default:
                        pt1 = (pt2.X < pt3.X) ? pt3 : pt2;
                        break;
                }

                Arc2D rcLingvh = new Arc2D(pt1, vcg.Center, vds.Center, 0.01);

                if (macro.s < 0)
                    rcLingvh = new Arc2D(pt1, vds.Center, vcg.Center, 0.01);

                double max = rcLingvh.StartAngleInDegrees;
                double min = rcLingvh.EndAngleInDegrees;

                if (edge == 1 || edge == 2)
                {
                    rcLingvh = new Arc2D(pt1, vds.Center, vcg.Center, 0.01);
                    if (macro.s < 0)
                        rcLingvh = new Arc2D(pt1, vcg.Center, vds.Center, 0.01);

                    max = 180 - rcLingvh.StartAngleInDegrees;
                    min = 180 - rcLingvh.EndAngleInDegrees;
                }

                un_point((Niveau)Niveau.AILE_INF, edge, vcg.Center.X, vcg.Center.Y, 0d, 0d, 0d, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)Niveau.AILE_INF, edge, pt1.X, pt1.Y, Math.Abs(macro.s), max, min, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)Niveau.AILE_INF, 3 - edge, vds.Center.X, vds.Center.Y, 0, 0, 0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }
    }



}
