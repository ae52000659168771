/*
 * Builds the cross-section contour of one profile from the macro parameters (a, b, c, d, e, r,
 * alpha) and the shape's dimensions A, B and H. It does this by passing points in path order to
 * un_point on the AILE_SUP, AILE_INF, AME and niv levels. DrawGroup1SubType183 takes a type: the
 * UPVC value draws a sloped contour starting at Y = 0. Any other value draws the same contour
 * mirrored so that its Y values are measured down from H, and the offsets of the two AILE levels
 * are swapped. DrawGroup1SubType184 draws a filleted step on each AILE level and, if a is large
 * enough, a line on AME. Both methods pick contour ends by edge and 3 - edge, so edge 0 pairs with
 * 3 and edge 1 pairs with 2. They also write ad, aa, a1, a2 and the bInteraction flags, which are
 * declared outside these methods and keep their values after a call.
 */
using ValvoNia.Cad.Cam.Blocs;
using static ValvoNia.Cad.Cam.VMacroC.CMacroVar;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// La classe CMacro de type MC_WING et MC_WINGP décrit le macro-profilage 
    /// d'un profil central et d'un profil persienne. 
    /// Grace aux caractéristiques et paramètres de ces macros, 
    /// on peut décrire les macro-usinages des panneaux latéraux.
    /// </summary>
    partial class CMacro
    {
        /// <summary>
        /// Dessine intérieure multi tubulaire (2 sous types : UPVC et BOIS-UPVC Inversé)
        /// </summary>
        private void DrawGroup1SubType183(CCam Cam, int type)
        {
        
            // Every value of type other than UPVC takes the else branch, which draws the mirrored
            // variant.
            if (type == (int)WingZoneType.UPVC)
            {
    
             // This is the angle in degrees of the run b - d over the rise e, that is, the tilt
             // from the Y axis of the segment from (a+d, 0) to (a+b, e) drawn below. Example: b =
             // 10, d = 5, e = 5 gives 45. If e is 0 and b equals d, the quotient is NaN, both
             // tests below fail and no chamfer is set. If e is 0 otherwise, the angle is ±90.
             double angleA_H = Math.Atan((macro.b - macro.d) / macro.e) / Math.PI * 180;//angle des contours supérieurs

                ContourChamfer chamferTypeA_H = ContourChamfer.None;
                double chamferAngleValueA_H = 0;
                double chamferAngleValueB_H = 0;

                // A dead band of ±0.01 degree treats near-zero tilts as square (None). A negative
                // angle goes into the A value with Type1 and a positive one into the B value with
                // Type2, so at most one of the two values is nonzero.
                if (angleA_H < -0.01)
                {
                    chamferTypeA_H = ContourChamfer.Type1;
                    chamferAngleValueA_H = Math.Abs(angleA_H);
                    chamferAngleValueB_H = 0;
                }
                else if (angleA_H > 0.01)
                {
                    chamferTypeA_H = ContourChamfer.Type2;
                    chamferAngleValueA_H = 0;
                    chamferAngleValueB_H = Math.Abs(angleA_H);
                }

                ContourChamfer chamferTypeA = ContourChamfer.None;
                // This is the tilt of the segment from (a+b, e) to (a, c): the rise c - e over the
                // run b. Its sign rule is the reverse of angleA_H: positive gives Type1 and
                // negative gives Type2. Example: c = 20, e = 10, b = 10 gives 45, Type1 and an A
                // value of 45.
                double angleB_H = Math.Atan((macro.c - macro.e) / macro.b) / Math.PI * 180;//angle des contours inférieurs
                double chamferAngleValueA = 0;
                double chamferAngleValueB = 0;

                if (angleB_H > 0.01)
                {
                    chamferTypeA = ContourChamfer.Type1;
                    chamferAngleValueA = Math.Abs(angleB_H);
                    chamferAngleValueB = 0;
                }
                else if (angleB_H < -0.01)
                {
                    chamferTypeA = ContourChamfer.Type2;
                    chamferAngleValueA = 0;
                    chamferAngleValueB = Math.Abs(angleB_H);
                }
                // SHIFT and shiftA are locals here, while the else branch stores the matching
                // values in a1 and a2, which are declared outside this method.
                double SHIFT = 0;
                double shiftA = 0;
                // Truth table: edge 0 with alpha 5 gives true ^ false = true (first block), edge 1
                // with alpha 5 gives true ^ true = false (second block), and edge 1 with alpha -5
                // gives false ^ true = true. Edges 0, 2 and 3 follow the sign of alpha alone, and
                // alpha = 0 counts as positive.
                if ((macro.alpha >= 0) ^ (edge == 1))//c'est l'une ou l'autre sauf que l'edge 1 est inversé
                {
                    // This is the horizontal offset over half of B - A at the tilt |alpha|.
                    // Example: B = 60, A = 40, alpha = 45 gives 10 * tan 45° = 10. It becomes the
                    // X of the closing point on 3 - edge at Y = H.
                    shiftA = (Cam.Shape.B - Cam.Shape.A) / 2 *
                                Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);

                    // This equals a + d - shiftA, so the AILE_SUP points start shiftA to the left
                    // of the first contour point (a + d, 0). With the numbers above and a + d =
                    // 30, it is 20.
                    SHIFT = macro.a + macro.d - (Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                    // Each AILE level gets two points at Y = ±B/2, one of them offset by B *
                    // tan|alpha|, so the line leans by alpha across the full width B. The AILE_SUP
                    // pair sits around SHIFT and the AILE_INF pair around 0, and only the points
                    // on edge carry the chamfers computed above.
                    un_point(Niveau.AILE_SUP, (3 - edge), SHIFT, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, (edge), SHIFT + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2, 0, 0, 0, chamferTypeA_H, chamferAngleValueA_H, chamferAngleValueB_H, 0, 0);
                    un_point(Niveau.AILE_INF, (edge), 0, Cam.Shape.B / 2, 0, 0, 0, chamferTypeA, chamferAngleValueA, chamferAngleValueB, 0, 0);
                    un_point(Niveau.AILE_INF, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {

                    // This is the same construction with B + A instead of B - A, and the B *
                    // tan|alpha| offset moves to the other point of each pair, so the lean is
                    // mirrored. Example: B = 60, A = 40, alpha = 45 gives shiftA = 50.
                    shiftA = (Cam.Shape.B + Cam.Shape.A) / 2 *
                                Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                    SHIFT = macro.a + macro.d - (Cam.Shape.B / 2 + Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                    un_point(Niveau.AILE_SUP, (3 - edge), SHIFT + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, (edge), SHIFT, -Cam.Shape.B / 2, 0, 0, 0, chamferTypeA_H, chamferAngleValueA_H, chamferAngleValueB_H, 0, 0);
                    un_point(Niveau.AILE_INF, (edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2, 0, 0, 0, chamferTypeA, chamferAngleValueA, chamferAngleValueB, 0, 0);
                    un_point(Niveau.AILE_INF, (3 - edge), 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }


                // Negative alpha on edges 0 or 3, or positive alpha on edges 1 or 2, gives Type1
                // with value C, and the opposite signs give Type2 with value D. An |alpha| of 0.01
                // or less, or an edge outside 0 to 3, leaves None.
                ContourChamfer chamferTypeA1 = ContourChamfer.None;
                double chamferAngleValueC = 0;
                double chamferAngleValueD = 0;

                if ((macro.alpha < -0.01 && (edge == 0 || edge == 3)) ||
                     (macro.alpha > 0.01 && (edge == 1 || edge == 2)))
                {

                    chamferTypeA1 = ContourChamfer.Type1;
                    chamferAngleValueC = Math.Abs(macro.alpha);
                    chamferAngleValueD = 0;
                }
                else if ((macro.alpha > 0.01 && (edge == 0 || edge == 3)) ||
                       (macro.alpha < -0.01 && (edge == 1 || edge == 2)))
                {

                    chamferTypeA1 = ContourChamfer.Type2;
                    chamferAngleValueC = 0;
                    chamferAngleValueD = Math.Abs(macro.alpha);
                }

                // This is the first contour point on niv. The same alpha chamfer is repeated on
                // the point (a, c), so both ends of the sloped contour carry it.
                un_point((Niveau)(niv), edge, macro.a + macro.d, 0, 0, 0, 0, chamferTypeA1, chamferAngleValueC, chamferAngleValueD, 0, 0);

                // With a nonzero radius, the corner at (a+b, e) between the two sloped segments is
                // replaced by a fillet of radius r. Only r exactly 0 emits the sharp corner.
                if (macro.r != 0)//Sous-cas r != 0
                {
                    // line1 runs from the first contour point (a+d, 0) to the corner (a+b, e), and
                    // line2 runs from that corner to (a, c). GetArcFromIntersectingLines fills
                    // arcData with the center and the two tangent points used below.
                    INTERSECTIONLINES intersectionLines = new INTERSECTIONLINES();

                    intersectionLines.line1.point1.X = macro.a + macro.d;

                    intersectionLines.line1.point1.Y = 0;

                    intersectionLines.line1.point2.X = macro.a + macro.b;


                    intersectionLines.line1.point2.Y = macro.e;

                    intersectionLines.line2.point1.X = macro.a + macro.b;

                    intersectionLines.line2.point1.Y = macro.e;

                    intersectionLines.line2.point2.X = macro.a;

                    intersectionLines.line2.point2.Y = macro.c;

                    intersectionLines.radius = macro.r;

                    ARCDATA arcData;

                    GetArcFromIntersectingLines(Cam, intersectionLines, out arcData);


                    // Edges 0 and 3 use the angle x from each tangent point toward the center,
                    // rewritten as 270 + (90 - x) = 360 - x. The other edges use the angle from
                    // the center toward each tangent point. ad comes from tangentPoint2 here but
                    // from tangentPoint1 in the other case.
                    if (edge == 0 || edge == 3)
                    {
                        ad = 270 + (90 - Angle_2_Points(arcData.tangentPoint2.X, arcData.tangentPoint2.Y, arcData.center.X, arcData.center.Y));
                        aa = 270 + (90 - Angle_2_Points(arcData.tangentPoint1.X, arcData.tangentPoint1.Y, arcData.center.X, arcData.center.Y));

                    }
                    else
                    {

                        ad = Angle_2_Points(arcData.center.X, arcData.center.Y,
                                                              arcData.tangentPoint1.X, arcData.tangentPoint1.Y);
                        aa = Angle_2_Points(arcData.center.X, arcData.center.Y,
                                                              arcData.tangentPoint2.X, arcData.tangentPoint2.Y);
                    }
                    // The fillet goes out as three points in path order: the tangent point on
                    // line1, then the center carrying r with ad and aa, then the tangent point on
                    // line2.
                    un_point((Niveau)(niv), edge, arcData.tangentPoint1.X, arcData.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)(niv), edge, arcData.center.X, arcData.center.Y, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)(niv), edge, arcData.tangentPoint2.X, arcData.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                }
                else
                {//SOUS-CAS r==0
                    un_point((Niveau)(niv), edge, macro.a + macro.b, macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                // This is the last point of the sloped contour, with the same alpha chamfer as the
                // first point.
                un_point((Niveau)(niv), edge, macro.a, macro.c, 0, 0, 0, chamferTypeA1, chamferAngleValueC, chamferAngleValueD, 0F, 0.0f);

                // This closes the contour on the opposite end, 3 - edge, at height H with X =
                // shiftA.
                un_point((Niveau)(niv), (3 - edge), shiftA, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // Only edge 0 sets flags 0 and 3; every other edge value, including 3, sets flags
                // 1 and 2.
                if (edge == 0)
                    bInteraction3 = bInteraction0 = true;
                else
                    bInteraction2 = bInteraction1 = true;
            

            }
            else
            {
                // In the mirrored variant, the upper angle uses the same b - d over e as the UPVC
                // branch, while the lower angle below uses d - e instead of c - e.
                double angleA_H = Math.Atan((macro.b - macro.d) / macro.e) / Math.PI * 180;//angle des contours supérieurs

                ContourChamfer chamferTypeA_H = ContourChamfer.None;
                double chamferAngleValueA_H = 0F;
                double chamferAngleValueB_H = 0F;

                if (angleA_H < -0.01)
                {
                    chamferTypeA_H = ContourChamfer.Type1;
                    chamferAngleValueA_H = Math.Abs(angleA_H);
                    chamferAngleValueB_H = 0;

                }
                else if (angleA_H > 0.01)
                {
                    chamferTypeA_H = ContourChamfer.Type2;
                    chamferAngleValueA_H = 0;
                    chamferAngleValueB_H = Math.Abs(angleA_H);
                }

                ContourChamfer chamferTypeA = ContourChamfer.None;
                // This is the rise d - e over the run b, with the same sign rule as the UPVC
                // branch. Example: d = 15, e = 5, b = 10 gives 45 and Type1.
                double angleB_H = Math.Atan((macro.d - macro.e) / macro.b) / Math.PI * 180;//angle des contours inférieurs
                double chamferAngleValueA = 0F;
                double chamferAngleValueB = 0F;

                if (angleB_H > 0.01)
                {
                    chamferTypeA = ContourChamfer.Type1;
                    chamferAngleValueA = Math.Abs(angleB_H);
                    chamferAngleValueB = 0;
                }
                else if (angleB_H < -0.01)
                {
                    chamferTypeA = ContourChamfer.Type2;
                    chamferAngleValueA = 0;
                    chamferAngleValueB = Math.Abs(angleB_H);
                }


                // The alpha and edge selection matches the UPVC branch, but the two AILE levels
                // swap roles. The AILE_SUP points sit around 0 with the chamferTypeA chamfer, and
                // the AILE_INF points sit around a2 with the chamferTypeA_H chamfer.
                if ((macro.alpha >= 0) ^ (edge == 1))//c'est l'une ou l'autre sauf que l'edge 1 est inversé
                    {
                    // a1 matches shiftA of the UPVC branch, and a2 equals a + d - a1. Example: B =
                    // 60, A = 40, alpha = 45, a + d = 30 gives a1 = 10 and a2 = 20.
                    a1 = (Cam.Shape.B - Cam.Shape.A) / 2 *
                                Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);

                    a2 = macro.a + macro.d - (Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                    un_point(Niveau.AILE_SUP, (3 - edge), 0, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, (Cam.Shape.B) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2, 0, 0, 0, chamferTypeA, chamferAngleValueA, chamferAngleValueB, 0, 0);
                    un_point(Niveau.AILE_INF, edge, a2, Cam.Shape.B / 2, 0, 0, 0, chamferTypeA_H, chamferAngleValueA_H, chamferAngleValueB_H, 0, 0);
                    un_point(Niveau.AILE_INF, (3 - edge), a2 + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                       
                }
                else
                {
                    // This is the B + A variant: with the same numbers, a1 = 50 and a2 = -20, and
                    // the B * tan|alpha| offset moves to the other point of each pair.
                    a1 = (Cam.Shape.B + Cam.Shape.A) / 2 *
                                Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                    a2 = macro.a + macro.d - (Cam.Shape.B / 2 + Cam.Shape.A / 2) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180);
                    un_point(Niveau.AILE_SUP, (3 - edge), Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, (edge), 0, -Cam.Shape.B / 2, 0, 0, 0, chamferTypeA, chamferAngleValueA, chamferAngleValueB, 0, 0);
                    un_point(Niveau.AILE_INF, (edge), a2 + Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.B / 2, 0, 0, 0, chamferTypeA_H, chamferAngleValueA_H, chamferAngleValueB_H, 0, 0);
                    un_point(Niveau.AILE_INF, (3 - edge), a2, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                }
                // The alpha chamfer follows the same edge and sign rule as in the UPVC branch.
                ContourChamfer chamferTypeA1 = ContourChamfer.None;
                double chamferAngleValueC = 0;
                double chamferAngleValueD = 0;

                if ((macro.alpha < -0.01 && (edge == 0 || edge == 3)) ||
                     (macro.alpha > 0.01 && (edge == 1 || edge == 2)))
                {

                    chamferTypeA1 = ContourChamfer.Type1;
                    chamferAngleValueC = Math.Abs(macro.alpha);
                    chamferAngleValueD = 0;
                }
                else if ((macro.alpha > 0.01 && (edge == 0 || edge == 3)) ||
                    (macro.alpha < -0.01 && (edge == 1 || edge == 2)))
                {

                    chamferTypeA1 = ContourChamfer.Type2;
                    chamferAngleValueC = 0;
                    chamferAngleValueD = Math.Abs(macro.alpha);
                }

                // The mirrored contour starts at (a1, 0) with the alpha chamfer and then goes to
                // (a, H - c). From there the sloped part runs toward Y = H, the reverse of the
                // UPVC order.
                un_point((Niveau)niv, edge, a1, 0, 0, 0, 0, chamferTypeA1, chamferAngleValueC, chamferAngleValueD, 0, 0);
                un_point((Niveau)niv, edge, macro.a, (Cam.Shape.H - macro.c), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);


                if (macro.r != 0)
                {
                    // These mirror the UPVC lines with each Y replaced by H - Y: line1 runs from
                    // (a+d, H) to (a+b, H - e), and line2 runs from that corner to (a, H - c).
                    INTERSECTIONLINES intersectionLines = new INTERSECTIONLINES();

                    intersectionLines.line1.point1.X = macro.a + macro.d;

                    intersectionLines.line1.point1.Y = Cam.Shape.H;


                    intersectionLines.line1.point2.X = macro.a + macro.b;


                    intersectionLines.line1.point2.Y = Cam.Shape.H - macro.e;

                    intersectionLines.line2.point1.X = macro.a + macro.b;

                    intersectionLines.line2.point1.Y = Cam.Shape.H - macro.e;

                    intersectionLines.line2.point2.X = macro.a;

                    intersectionLines.line2.point2.Y = Cam.Shape.H - macro.c;

                    intersectionLines.radius = macro.r;

                    ARCDATA arcData;
                    GetArcFromIntersectingLines(Cam, intersectionLines, out arcData);



                    // Edges 0 and 3 keep the UPVC formula 360 - x. The other edges use 270 - (90 -
                    // x) = 180 + x, where x is the angle from a tangent point toward the center.
                    if (edge == 0 || edge == 3)
                    {
                        ad = 270 + (90 - Angle_2_Points(arcData.tangentPoint2.X, arcData.tangentPoint2.Y, arcData.center.X, arcData.center.Y));
                        aa = 270 + (90 - Angle_2_Points(arcData.tangentPoint1.X, arcData.tangentPoint1.Y, arcData.center.X, arcData.center.Y));
                    }

                    else
                    {
                        aa = 270 - (90 - Angle_2_Points(arcData.tangentPoint2.X, arcData.tangentPoint2.Y, arcData.center.X, arcData.center.Y));
                        ad = 270 - (90 - Angle_2_Points(arcData.tangentPoint1.X, arcData.tangentPoint1.Y, arcData.center.X, arcData.center.Y));
                    }
                    // Because the path runs the other way here, tangentPoint2 comes first and the
                    // center receives aa before ad. The alpha chamfer goes on tangentPoint1, the
                    // last point of the fillet.
                    un_point((Niveau)(niv), edge, arcData.tangentPoint2.X, arcData.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)(niv), edge, arcData.center.X, arcData.center.Y, macro.r, aa, ad, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)(niv), edge, arcData.tangentPoint1.X, arcData.tangentPoint1.Y, 0, 0, 0, chamferTypeA1, chamferAngleValueC, chamferAngleValueD, 0, 0);
                }
                else
                {
                    // Without a fillet, the sharp corner carries the alpha chamfer instead.
                    un_point((Niveau)(niv), edge, macro.a + macro.b, (Cam.Shape.H - macro.e), 0, 0, 0, chamferTypeA1, chamferAngleValueC, chamferAngleValueD, 0, 0);
                }

                // This closes the contour on 3 - edge at (a + d, H), the mirror of the UPVC start
                // point (a + d, 0).
                un_point((Niveau)(niv), (3 - edge), macro.a + macro.d, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // The flag rule is the same as in the UPVC branch.
                if (edge == 0)
                    bInteraction3 = bInteraction0 = true;
                else
                    bInteraction2 = bInteraction1 = true;
            }
        }


        /// <summary>
        /// Dessine extérieure multi tubulaire (2 sous types : UPVC et BOIS-UPVC Inversé)
        /// </summary>
        private void DrawGroup1SubType184(CCam Cam)
        {
            /*--------1---------*/
            double angleA_H = Math.Atan(macro.a / (Cam.Shape.B / 2 + Cam.Shape.A / 2)) / Math.PI * 180;//angle des contours supérieurs

            // chamferType stays None unless the AME pair is drawn. angleA_H is the angle whose
            // tangent is a over (B + A)/2. Example: a = 10, B = 60, A = 40 gives atan(0.2) ≈ 11.31
            // degrees.
            ContourChamfer chamferType = ContourChamfer.None;

            // These are the arc angles for the fillet on the 3 - edge end of AILE_SUP: 0 to 90 for
            // edges 0 and 3, and 90 to 180 for any other edge.
            if (edge == 0 || edge == 3)
            {
                ad = 0;
                aa = 90;
            }
            else
            {
                ad = 90;
                aa = 180;
            }

            // The step runs on AILE_SUP at end 3 - edge from (a+b, B/2) to (a+b, A/2+c+r). It goes
            // around the center (a+b-r, A/2+c+r), then across to (a, A/2+c), before the edge point
            // (0, -B/2). The fillet is always emitted: with r = 0, its center and both
            // neighbouring points coincide at (a+b, A/2+c).
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.b, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.b, Cam.Shape.A / 2 + macro.c + macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.b - macro.r, Cam.Shape.A / 2 + macro.c + macro.r, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a + macro.b - macro.r, Cam.Shape.A / 2 + macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a, Cam.Shape.A / 2 + macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            /*--------2---------*/

            if (edge == 0 || edge == 3)
            {
                // These are the arc angles for the AILE_INF fillet: 270 to 0 for edges 0 and 3,
                // and 180 to 270 for any other edge.
                ad = 270;
                aa = 0;
            }
            else
            {
                ad = 180;
                aa = 270;
            }

            // This is the same step on AILE_INF with the ends swapped: the step is on edge, and
            // the closing point (0, -B/2) is on 3 - edge.
            un_point(Niveau.AILE_INF, edge, macro.a + macro.b, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.a + macro.b, Cam.Shape.A / 2 + macro.c + macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.a + macro.b - macro.r, Cam.Shape.A / 2 + macro.c + macro.r, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.a + macro.b - macro.r, Cam.Shape.A / 2 + macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.a,          Cam.Shape.A / 2 + macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, (3 - edge),     0, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // The AME pair is drawn only when a exceeds 0.01. For a of 0.01 or less, nothing goes
            // on that level and angleA_H is not used.
            if (macro.a > 0.01)
            {
                chamferType = ContourChamfer.Type1;

                // The point (0, 0) on edge carries a Type1 chamfer with angleA_H as its A value,
                // and (0, H) on 3 - edge closes the level.
                un_point(Niveau.AME, edge, 0, 0, 0, 0, 0, chamferType, angleA_H, 0, 0, 0);
                un_point(Niveau.AME, (3 - edge), 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
        }
    }

}
