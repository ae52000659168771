/*
 * These methods append contour points for one cam outline through un_point, using the macro
 * parameters (macro.a to macro.e, macro.r) and the shape height Cam.Shape.H. A branch picks the
 * orientation: one variant measures heights down from H, the other up from zero.
 * DrawGroup1SubType181 and DrawGroup1SubType182 round the corner where the outline's two sloping
 * sides meet with an arc of radius macro.r. They find its centre and tangent points with
 * GetArcFromIntersectingLines and turn them into aa and ad with Angle_2_Points before emitting the
 * arc point. Each method then records per-face flags and angles on face[1] and face[2], in the Deb
 * fields when edge is 0 or 3 and in the Fin fields otherwise.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Emits five points whose last one uses edge 3 - edge, which swaps 0 with 3 and 1 with 2.
        /// It then stores the slope of the outline's slanted segment, in degrees from vertical, as
        /// the v0 angle of face[1] or face[2]; the type argument is not read.
        /// </summary>
        void DrawGroup1SubType176(CCam Cam, int type)
        {
            double angle1 = default;
            double angle2 = default;
            // The branch depends only on whether sstyp equals the value returned by jm.fwd(88423);
            // the two branches emit the profile flipped top to bottom.
            if (sstyp == jm.fwd(88423))
            {
                // The profile starts at (e, 0) and rises along a slant to (c, d), then steps to
                // height H - b - E before closing at (0, H).
                un_point((Niveau)niv, edge, macro.e, 0, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, edge, macro.c, macro.d, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, edge, macro.a, Cam.Shape.H - macro.b - Cam.Shape.E, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, edge, 0, Cam.Shape.H - macro.b - Cam.Shape.E, 0, 0, 0, ContourChamfer.None);
                // Only the closing point is sent with 3 - edge, so the outline finishes on the
                // edge index paired with the current one.
                un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                // The slant runs from (e, 0) to (c, d), so its angle from vertical is atan(dx /
                // dy). For example, e = 5, c = 3 and d = 2 give atan(1), which is 45 degrees.
                angle1 = System.Math.Atan((macro.e - macro.c) / macro.d) / Math.PI * 180;
                // Edges 0 and 3 write the Deb pair of the face, and edges 1 and 2 write the Fin
                // pair; the same split is used throughout these methods.
                if (edge == 0 || edge == 3)
                {
                    face[1].usiDeb = 1;
                    face[1].v0Deb = angle1;
                }
                else
                {
                    face[1].usiFin = 1;
                    face[1].v0Fin = angle1;
                }
            }
            else
            {
                // In this branch the profile rises from the origin, steps across at height b + E
                // and slants from (c, H - d) to (e, H) at the top.
                un_point((Niveau)niv, edge, 0, 0, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, edge, 0, macro.b + Cam.Shape.E, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, edge, macro.a, macro.b + Cam.Shape.E, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, edge, macro.c, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None);
                un_point((Niveau)niv, 3 - edge, macro.e, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                // The top slant from (c, H - d) to (e, H) has the same dx / dy as the slant in the
                // other branch, so the formula is unchanged but the result goes to face[2].
                angle2 = System.Math.Atan((macro.e - macro.c) / macro.d) / Math.PI * 180;
                if (edge == 0 || edge == 3)
                {
                    face[2].usiDeb = 1;
                    face[2].v0Deb = angle2;
                }
                else
                {
                    face[2].usiFin = 1;
                    face[2].v0Fin = angle2;
                }
            }
        }
        /// <summary>
        /// Builds a V-shaped profile whose vertex sits at x = c + b, with sides climbing to (c, H)
        /// and (c + b + a, H) when type is 0, or descending to height 0 otherwise. When macro.r
        /// &gt; 0, the vertex is replaced by a fillet arc: its tangent points are placed on each
        /// side at the distance r / tan(half the opening angle) from the vertex.
        /// </summary>
        void DrawGroup1SubType181(CCam Cam, int type)
        {
            double radDemiOuv = default;
            double heightO = default;
            double heightB = default;
            double heightFa = default;
            double xInterAv = default;
            double angleAv = default;
            CMacroVar.INTERSECTIONLINES interAv = default;
            CMacroVar.ARCDATA arcAv = default;
            double xInterAr = default;
            CMacroVar.INTERSECTIONLINES interAr = default;
            CMacroVar.ARCDATA arcAr = default;
            // Type 0 measures heights down from Cam.Shape.H, so the vertex is at (c + b, H - d);
            // any other type puts it at (c + b, d).
            if (type == 0)
            {
                heightO = 0;
                heightB = 0;
                heightFa = 0;
                if (macro.c > 0)
                {
                    double heightE = macro.c;
                    double DemiAngErgo = System.Math.Atan(macro.c / Cam.Shape.H) * 180 / Math.PI;
                }
                if (macro.d > 0)
                {
                    // Both side angles are measured from vertical. heightB belongs to the side
                    // toward x = c + b + a, which has slope a / d, and heightFa to the side toward
                    // x = c, which has slope b / d. When d is not positive, both stay 0.
                    heightB = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                    heightFa = System.Math.Atan(macro.b / macro.d) * 180 / Math.PI;
                }
                // The opening angle between the two sides is heightB + heightFa, so angleAv is
                // half of it. For example, a = b = d = 10 give 45 + 45, so angleAv = 45.
                angleAv = (heightB + heightFa) / 2;
                if (angleAv > 0)
                {
                    // The tangent distance from the vertex for a fillet of radius r in that
                    // opening is r / tan(angleAv). With r = 2 and angleAv = 45, this gives 2. If
                    // angleAv is not positive, radDemiOuv stays 0 and both tangent points fall on
                    // the vertex.
                    radDemiOuv = macro.r / System.Math.Tan(angleAv * Math.PI / 180);
                }
                // Each tangent point lies on its side at distance radDemiOuv from the vertex. With
                // radDemiOuv = 2 and 45-degree sides, the x offsets are +1.414 and -1.414.
                xInterAv = macro.b + macro.c + radDemiOuv * System.Math.Sin(heightB * Math.PI / 180);
                xInterAr = macro.b + macro.c - radDemiOuv * System.Math.Sin(heightFa * Math.PI / 180);
                // The height of each tangent point below the side ends is d - radDemiOuv *
                // cos(angle). With d = 10 this gives 8.586, which is later subtracted from H.
                heightO = macro.d - radDemiOuv * System.Math.Cos(heightB * Math.PI / 180);
                heightFa = macro.d - radDemiOuv * System.Math.Cos(heightFa * Math.PI / 180);

                // Both lines pass through the vertex (c + b, H - d). line1 comes from the tangent
                // point on the side toward x = c, and line2 goes to the tangent point on the side
                // toward c + b + a.
                interAv = new CMacroVar.INTERSECTIONLINES();
                interAv.line2.point1.X = macro.c + macro.b;
                interAv.line2.point1.Y = Cam.Shape.H - macro.d;
                interAv.line1.point1.X = xInterAr;
                interAv.line1.point1.Y = Cam.Shape.H - heightFa;

                interAv.line1.point2.X = macro.c + macro.b;
                interAv.line1.point2.Y = Cam.Shape.H - macro.d;
                interAv.line2.point2.X = xInterAv;
                interAv.line2.point2.Y = Cam.Shape.H - heightO;
                interAv.radius = macro.r;
                // GetArcFromIntersectingLines fills arcAv with the centre and the two tangent
                // points for radius interAv.radius; the angles below are taken from it.
                GetArcFromIntersectingLines(Cam, interAv, out arcAv);

                // For edges 0 and 3, each angle is 360 minus the Angle_2_Points value, which
                // reflects it about the horizontal axis; tangentPoint1 feeds ad and tangentPoint2
                // feeds aa.
                if (edge == 0 || edge == 3)
                {
                    ad = 360 - Angle_2_Points(arcAv.tangentPoint1.X, arcAv.tangentPoint1.Y, arcAv.center.X, arcAv.center.Y);
                    aa = 360 - Angle_2_Points(arcAv.tangentPoint2.X, arcAv.tangentPoint2.Y, arcAv.center.X, arcAv.center.Y);
                }
                else
                {
                    // For edges 1 and 2, the angles are rotated by 180 degrees instead, and the
                    // tangent points swap roles: tangentPoint1 feeds aa and tangentPoint2 feeds
                    // ad.
                    aa = 180 + Angle_2_Points(arcAv.tangentPoint1.X, arcAv.tangentPoint1.Y, arcAv.center.X, arcAv.center.Y);
                    ad = 180 + Angle_2_Points(arcAv.tangentPoint2.X, arcAv.tangentPoint2.Y, arcAv.center.X, arcAv.center.Y);
                }

                // The outer corners go out at Niveau.AME, while the fillet points use the level
                // held in niv.
                un_point(Niveau.AME, edge, 0, 0, 0, 0, 0, ContourChamfer.None);
                un_point(Niveau.AME, edge, macro.c, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                // The arc point carries the centre, macro.r and the aa and ad angles, between the
                // two tangent points. Without a radius, a single sharp vertex point is emitted at
                // level AME instead.
                if (macro.r > 0)
                {

                    un_point((Niveau)niv, edge, xInterAr, Cam.Shape.H - heightFa, 0, 0, 0, ContourChamfer.None);
                    un_point((Niveau)niv, edge, arcAv.center.X, arcAv.center.Y, macro.r, aa, ad, ContourChamfer.None);
                    un_point((Niveau)niv, edge, xInterAv, Cam.Shape.H - heightO, 0, 0, 0, ContourChamfer.None);
                }
                else
                {
                    un_point(Niveau.AME, edge, macro.c + macro.b, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None);
                }
                // The closing top corner on the far side is sent with 3 - edge, as in the other
                // methods.
                un_point(Niveau.AME, 3 - edge, macro.c + macro.b + macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                if (edge == 0 || edge == 3)
                {
                    // face[1] gets usi value 2 only when there is an offset c. Its v1 angle is
                    // atan(c / (H - e)) in degrees; for example, c = 3 and H - e = 3 give 45.
                    face[1].usiDeb = (macro.c > 0) ? 2 : 0;
                    face[1].v1Deb = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    // Convert.ToInt32 turns the test a > 0 into 1 or 0, and face[2].v0 takes the
                    // slope angle of the side toward c + b + a.
                    face[2].usiDeb = System.Convert.ToInt32((macro.a > 0));
                    face[2].v0Deb = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
                else
                {
                    face[1].usiFin = (macro.c > 0) ? 2 : 0;
                    face[1].v1Fin = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[2].usiFin = System.Convert.ToInt32((macro.a > 0));
                    // On this end the angle divides by d, as on the start end above.
                    face[2].v0Fin = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
            }
            else
            {
                // This orientation repeats the same angle and tangent-distance arithmetic but
                // measures heights up from zero. It also swaps the roles of face[1] and face[2]
                // when the face data is stored.
                heightO = 0;
                heightB = 0;
                heightFa = 0;
                if (macro.c > 0)
                {
                    double heightE = macro.c;
                    double DemiAngErgo = System.Math.Atan(macro.c) * 180 / Math.PI;
                }

                if (macro.d > 0)
                {
                    heightB = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                    heightFa = System.Math.Atan(macro.b / macro.d) * 180 / Math.PI;
                }

                angleAv = (heightB + heightFa) / 2;
                if (angleAv > 0)
                {
                    radDemiOuv = macro.r / System.Math.Tan(angleAv * Math.PI / 180);
                }

                xInterAv = macro.b + macro.c + radDemiOuv * System.Math.Sin(heightB * Math.PI / 180);
                xInterAr = macro.b + macro.c - radDemiOuv * System.Math.Sin(heightFa * Math.PI / 180);
                heightO = macro.d - radDemiOuv * System.Math.Cos(heightB * Math.PI / 180);
                heightFa = macro.d - radDemiOuv * System.Math.Cos(heightFa * Math.PI / 180);

                // The lines again meet at the vertex (c + b, d). The tangent points now lie below
                // it, at heights heightO and heightFa, because the sides run down toward y = 0.
                interAr = new CMacroVar.INTERSECTIONLINES();
                interAr.line2.point1.X = macro.c + macro.b;
                interAr.line2.point1.Y = macro.d;
                interAr.line1.point1.X = xInterAv;
                interAr.line1.point1.Y = heightO;

                interAr.line1.point2.X = macro.c + macro.b;
                interAr.line1.point2.Y = macro.d;
                interAr.line2.point2.X = xInterAr;
                interAr.line2.point2.Y = heightFa;
                interAr.radius = macro.r;
                GetArcFromIntersectingLines(Cam, interAr, out arcAr);

                if (edge == 0 || edge == 3)
                {
                    ad = 360 - Angle_2_Points(arcAr.tangentPoint1.X, arcAr.tangentPoint1.Y, arcAr.center.X, arcAr.center.Y);
                    aa = 360 - Angle_2_Points(arcAr.tangentPoint2.X, arcAr.tangentPoint2.Y, arcAr.center.X, arcAr.center.Y);
                }
                else
                {
                    aa = 180 + Angle_2_Points(arcAr.tangentPoint1.X, arcAr.tangentPoint1.Y, arcAr.center.X, arcAr.center.Y);
                    ad = 180 + Angle_2_Points(arcAr.tangentPoint2.X, arcAr.tangentPoint2.Y, arcAr.center.X, arcAr.center.Y);
                }

                // Unlike type 0, this outline starts at the far corner (c + b + a, 0), passes the
                // vertex or fillet, and only then returns toward x = c.
                un_point(Niveau.AME, edge, macro.c + macro.b + macro.a, 0, 0, 0, 0, ContourChamfer.None);

                if (macro.r > 0)
                {
                    un_point((Niveau)niv, edge, xInterAv, heightO, 0, 0, 0, ContourChamfer.None);
                    un_point((Niveau)niv, edge, arcAr.center.X, arcAr.center.Y, macro.r, aa, ad, ContourChamfer.None);
                    un_point((Niveau)niv, edge, xInterAr, heightFa, 0, 0, 0, ContourChamfer.None);
                }
                else
                {
                    un_point(Niveau.AME, edge, macro.c + macro.b, macro.d, 0, 0, 0, ContourChamfer.None);
                }
                // After (c, 0), the outline ends at (0, H); both points are sent with edge
                // unchanged, not 3 - edge.
                un_point(Niveau.AME, edge, macro.c, 0, 0, 0, 0, ContourChamfer.None);
                un_point(Niveau.AME, edge, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                // Compared with type 0, the faces are exchanged: face[2] receives the c-based v1
                // angle and flag, and face[1] receives the a-based v0 angle and flag.
                if (edge == 0 || edge == 3)
                {
                    face[2].usiDeb = (macro.c > 0) ? 2 : 0;
                    face[2].v1Deb = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[1].usiDeb = System.Convert.ToInt32((macro.a > 0));
                    face[1].v0Deb = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
                else
                {
                    face[2].usiFin = (macro.c > 0) ? 2 : 0;
                    face[2].v1Fin = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[1].usiFin = System.Convert.ToInt32((macro.a > 0));
                    face[1].v0Fin = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
            }
        }
        /// <summary>
        /// Follows the same fillet construction as DrawGroup1SubType181, but the side toward x = c
        /// ends at height e from the outer line instead of at the outer line itself. That side's
        /// slope, and the second and second-to-last emitted points, use e accordingly.
        /// </summary>
        void DrawGroup1SubType182(CCam Cam, int type)
        {
            double radDemiOuv = default;
            double heightO = default;
            double heightB = default;

            double heightFa = default;
            double xInterAv = default;
            double angleAv = default;
            CMacroVar.INTERSECTIONLINES interAv = default;
            CMacroVar.ARCDATA arcAv = default;
            double xInterAr = default;
            CMacroVar.INTERSECTIONLINES interAr = default;
            CMacroVar.ARCDATA arcAr = default;
            if (type == 0)
            {
                heightO = 0;
                heightB = 0;
                heightFa = 0;
                if (macro.c > 0)
                {
                    double heightE = macro.c;
                    double DemiAngErgo = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                }
                if (macro.d > 0)
                {
                    heightB = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                    // The side from the vertex to (c, H - e) covers a height of d - e, so its
                    // angle is atan(b / (d - e)). For example, b = 4, d = 7 and e = 3 give 45
                    // degrees.
                    heightFa = System.Math.Atan(macro.b / (macro.d - macro.e)) * 180 / Math.PI;
                }
                angleAv = (heightB + heightFa) / 2;
                double heightAg=macro.c;
                double heigthH=macro.e;
                double angleH=System.Math.Tan(heightFa * Math.PI / 180);  

                if (angleAv > 0)
                {
                    radDemiOuv = macro.r / System.Math.Tan(angleAv * Math.PI / 180);
                }
                xInterAv = macro.b + macro.c + radDemiOuv * System.Math.Sin(heightB * Math.PI / 180);
                xInterAr = macro.b + macro.c - radDemiOuv * System.Math.Sin(heightFa * Math.PI / 180);
                heightO = macro.d - radDemiOuv * System.Math.Cos(heightB * Math.PI / 180);
                heightFa = macro.d - radDemiOuv * System.Math.Cos(heightFa * Math.PI / 180);

                interAv = new CMacroVar.INTERSECTIONLINES();
                interAv.line2.point1.X = macro.c + macro.b;
                interAv.line2.point1.Y = Cam.Shape.H - macro.d;
                interAv.line1.point1.X = xInterAr;
                interAv.line1.point1.Y = Cam.Shape.H - heightFa;

                interAv.line1.point2.X = macro.c + macro.b;
                interAv.line1.point2.Y = Cam.Shape.H - macro.d;
                interAv.line2.point2.X = xInterAv;
                interAv.line2.point2.Y = Cam.Shape.H - heightO;
                interAv.radius = macro.r;

                GetArcFromIntersectingLines(Cam, interAv, out arcAv);

                if (edge == 0 || edge == 3)
                {
                    ad = 360 - Angle_2_Points(arcAv.tangentPoint1.X, arcAv.tangentPoint1.Y, arcAv.center.X, arcAv.center.Y);
                    aa = 360 - Angle_2_Points(arcAv.tangentPoint2.X, arcAv.tangentPoint2.Y, arcAv.center.X, arcAv.center.Y);
                }
                else
                {
                    aa = 180 + Angle_2_Points(arcAv.tangentPoint1.X, arcAv.tangentPoint1.Y, arcAv.center.X, arcAv.center.Y);
                    ad = 180 + Angle_2_Points(arcAv.tangentPoint2.X, arcAv.tangentPoint2.Y, arcAv.center.X, arcAv.center.Y);
                }
                un_point(Niveau.AME, edge, 0, 0, 0, 0, 0, ContourChamfer.None);
                // This corner sits at H - e, not at H as in DrawGroup1SubType181, which is what
                // the d - e slope above accounts for.
                un_point(Niveau.AME, edge, macro.c, Cam.Shape.H - macro.e, 0, 0, 0, ContourChamfer.None);

                if (macro.r > 0)
                {

                    un_point((Niveau)niv, edge, xInterAr, Cam.Shape.H - heightFa, 0, 0, 0, ContourChamfer.None);
                    un_point((Niveau)niv, edge, arcAv.center.X, arcAv.center.Y, macro.r, aa, ad, ContourChamfer.None);
                    un_point((Niveau)niv, edge, xInterAv, Cam.Shape.H - heightO, 0, 0, 0, ContourChamfer.None);
                }
                else
                {
                    un_point(Niveau.AME, edge, macro.c + macro.b, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None);
                }
                un_point(Niveau.AME, 3 - edge, macro.c + macro.b + macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                if (edge == 0 || edge == 3)
                {
                    face[1].usiDeb = (macro.c > 0) ? 2 : 0;
                    face[1].v1Deb = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[2].usiDeb = System.Convert.ToInt32((macro.a > 0));
                    face[2].v0Deb = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
                else
                {
                    face[1].usiFin = (macro.c > 0) ? 2 : 0;
                    face[1].v1Fin = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[2].usiFin = System.Convert.ToInt32((macro.a > 0));
                    face[2].v0Fin = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
            }
            else
            {
                heightO = 0;
                heightB = 0;
                heightFa = 0;
                if (macro.c > 0)
                {
                    double heightE = macro.c;
                    double DemiAngErgo = System.Math.Atan(macro.c / macro.e) * 180 / Math.PI;
                }

                if (macro.d > 0)
                {
                    heightB = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                    // In this orientation the side runs from the vertex (c + b, d) down to (c, e),
                    // so the vertical span is again d - e.
                    heightFa = System.Math.Atan(macro.b / (macro.d - macro.e)) * 180 / Math.PI;
                }
                angleAv = (heightB + heightFa) / 2;

                if (angleAv > 0)
                {
                    radDemiOuv = macro.r / System.Math.Tan(angleAv * Math.PI / 180);
                }
                xInterAv = macro.b + macro.c + radDemiOuv * System.Math.Sin(heightB * Math.PI / 180);
                xInterAr = macro.b + macro.c - radDemiOuv * System.Math.Sin(heightFa * Math.PI / 180);
                heightO = macro.d - radDemiOuv * System.Math.Cos(heightB * Math.PI / 180);
                heightFa = macro.d - radDemiOuv * System.Math.Cos(heightFa * Math.PI / 180);

                interAr = new CMacroVar.INTERSECTIONLINES();
                interAr.line2.point1.X = macro.c + macro.b;
                interAr.line2.point1.Y = macro.d;
                interAr.line1.point1.X = xInterAv;
                interAr.line1.point1.Y = heightO;

                interAr.line1.point2.X = macro.c + macro.b;
                interAr.line1.point2.Y = macro.d;
                interAr.line2.point2.X = xInterAr;
                interAr.line2.point2.Y = heightFa;
                interAr.radius = macro.r;
                GetArcFromIntersectingLines(Cam, interAr, out arcAr);

                if (edge == 0 || edge == 3)
                {
                    ad = 360 - Angle_2_Points(arcAr.tangentPoint1.X, arcAr.tangentPoint1.Y, arcAr.center.X, arcAr.center.Y);
                    aa = 360 - Angle_2_Points(arcAr.tangentPoint2.X, arcAr.tangentPoint2.Y, arcAr.center.X, arcAr.center.Y);
                }
                else
                {
                    aa = 180 + Angle_2_Points(arcAr.tangentPoint1.X, arcAr.tangentPoint1.Y, arcAr.center.X, arcAr.center.Y);
                    ad = 180 + Angle_2_Points(arcAr.tangentPoint2.X, arcAr.tangentPoint2.Y, arcAr.center.X, arcAr.center.Y);
                }

                un_point(Niveau.AME, edge, macro.c + macro.b + macro.a, 0, 0, 0, 0, ContourChamfer.None);

                if (macro.r > 0)
                {
                    un_point((Niveau)niv, edge, xInterAv, heightO, 0, 0, 0, ContourChamfer.None);
                    un_point((Niveau)niv, edge, arcAr.center.X, arcAr.center.Y, macro.r, aa, ad, ContourChamfer.None);
                    un_point((Niveau)niv, edge, xInterAr, heightFa, 0, 0, 0, ContourChamfer.None);
                }
                else
                {
                    un_point(Niveau.AME, edge, macro.c + macro.b, macro.d, 0, 0, 0, ContourChamfer.None);
                }

                // This point at (c, e) is the lower end of the shortened side, followed by the
                // closing point (0, H).
                un_point(Niveau.AME, edge, macro.c, macro.e, 0, 0, 0, ContourChamfer.None);
                un_point(Niveau.AME, edge, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
                if (edge == 0 || edge == 3)
                {
                    // The face data matches the non-zero type of DrawGroup1SubType181: face[2]
                    // takes the c-based v1 angle and face[1] takes the a-based v0 angle.
                    face[2].usiDeb = (macro.c > 0) ? 2 : 0;
                    face[2].v1Deb = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[1].usiDeb = System.Convert.ToInt32((macro.a > 0));
                    face[1].v0Deb = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
                else
                {
                    face[2].usiFin = (macro.c > 0) ? 2 : 0;
                    face[2].v1Fin = System.Math.Atan(macro.c / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[1].usiFin = System.Convert.ToInt32((macro.a > 0));
                    face[1].v0Fin = System.Math.Atan(macro.a / macro.d) * 180 / Math.PI;
                }
            }
        }
    }
}
