/*
 * Builds the 2D cut outlines for one macro as MacroRegion objects on the front web, bottom flange
 * and top flange planes, picking one of three independent branches by the profile's section type
 * (I, L or U); any other type adds no region. Every outline is a chain of DrawLine and DrawArc
 * calls in which each segment starts where the previous one ended, so most close back on their
 * first point. The finished regions are appended to the inherited regions list. Angles such as
 * ALFA, M, N, O and P are converted from degrees to radians before Math.Tan.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F105B")]
    internal sealed class G1F105B :
        MacroManagerBase
    {
        protected override void Draw2D()
        {
            // web90 is the horizontal run of a line that leans ALFA degrees off the vertical over
            // the full Height; for example Height 200 and ALFA 45 give about 200, while ALFA 0
            // gives 0 and puts every point built from web90 back on x = 0.
            double web90 = Height * Math.Tan(ALFA * Math.PI / 180);
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion bf_fw = new MacroRegion(PartPlane.FrontWeb,
                    OriginType.BottomLeft);

                MacroRegion bf_bfg = new MacroRegion(PartPlane.BottomFlange,
                    OriginType.BottomLeft,
                    bf_fw);

                // All four flange regions here receive the same BottomFlangeThickness + WebRadius
                // value, including the two on the top flange plane.
                MacroRegion bfg_wg = new MacroRegion(PartPlane.BottomFlange,
                    OriginType.BottomLeft,
                    BottomFlangeThickness + WebRadius);

                MacroRegion bfg_Rounded_2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, WebRadius + BottomFlangeThickness);

                MacroRegion tf_tfg = new MacroRegion(PartPlane.TopFlange,
                    OriginType.BottomLeft,
                    WebRadius + BottomFlangeThickness);

                MacroRegion tfg_Rounded = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, WebRadius + BottomFlangeThickness);

                Point2D wif6 = new Point2D(0, 0);
                // The lower corner uses a pattern that the other three corners repeat: a leg of
                // length BottomFlangeWidth/2 − F leaning N degrees. With BottomFlangeWidth 200, F
                // 20, E 50 and N 45, P9 is (50, 80) and P8 is (130, 0).
                Point2D P8 = new Point2D(E + (((BottomFlangeWidth / 2) - F) * (Math.Tan((N * Math.PI) / 180))), 0);
                Point2D P9 = new Point2D(E, (BottomFlangeWidth / 2) - F);
                Point2D wof10 = new Point2D(0, (BottomFlangeWidth / 2) - F);
                Point2D wof11 = new Point2D(0, (BottomFlangeWidth / 2) + B);
                Point2D wif14 = new Point2D(A, (BottomFlangeWidth / 2) + B);
                // wof3 climbs BottomFlangeWidth/2 − B from wif14 up to the far edge y =
                // BottomFlangeWidth and is shifted sideways by the tangent of M degrees; with
                // BottomFlangeWidth 200, B 20, A 60 and M 30 it lands near (106.2, 200).
                Point2D wof3 = new Point2D(A + ((BottomFlangeWidth / 2) - B) * (Math.Tan((M * Math.PI) / 180)), BottomFlangeWidth);
                Point2D wif1 = new Point2D(0, BottomFlangeWidth);
                // wif6, wif9 and wif11 are all the origin and wif10 equals wif1, so each outline
                // starts from its own copy of the same corner.
                Point2D wif9 = new Point2D(0, 0);

                // The top-flange points repeat the bottom-flange pattern with C, D, O and G, H, P,
                // shifted right by web90.
                Point2D wof1 = new Point2D((web90 + C) + (((BottomFlangeWidth / 2) - D) * (Math.Tan((O * Math.PI) / 180))), 0);
                Point2D wof2 = new Point2D((web90 + C), (BottomFlangeWidth / 2) - D);
                Point2D wifp4 = new Point2D(web90, (BottomFlangeWidth / 2) - D);
                Point2D wifp5 = new Point2D(web90, (BottomFlangeWidth / 2) + H);
                Point2D wif7 = new Point2D(web90 + G, (BottomFlangeWidth / 2) + H);
                Point2D wif8 = new Point2D(web90 + G + ((BottomFlangeWidth / 2) - H) * Math.Tan(P * Math.PI / 180), BottomFlangeWidth);
                Point2D wif10 = new Point2D(0, BottomFlangeWidth);
                Point2D wif11 = new Point2D(0, 0);
                // With wif11 these form the front-web triangle whose slanted side runs from the
                // origin to (web90, Height).
                Point2D wif12 = new Point2D(0, Height);
                Point2D wif13 = new Point2D(web90, Height);

                // Each arc receives the three points of one corner, with the corner itself in the
                // middle (the point the R == 0 branches draw through), plus the radius R; all four
                // are built before the tests below decide which ones are drawn.
                Arc2D arc1 = MacroRegion.GetArcFromLines(P8, P9, wof10, R);
                Arc2D arc2 = MacroRegion.GetArcFromLines(wof11, wif14, wof3, R);
                Arc2D arc3 = MacroRegion.GetArcFromLines(wof1, wof2, wifp4, R);
                Arc2D arc4 = MacroRegion.GetArcFromLines(wifp5, wif7, wif8, R);

                bfg_wg.DrawLine(wif6, P8);
                // Each corner has three forms: when J (then I, K and L for the other corners)
                // equals 1 the corner is cut by one straight line, otherwise a non-zero R draws a
                // rounded corner and R == 0 draws the sharp corner through the middle point.
                if (J == 1)
                {
                    bfg_wg.DrawLine(P8, wof10);
                }
                else
                {
                    if (R != 0)
                    {
                        // The chain goes P8, arc start, arc end, wof10, so it stays connected only
                        // while StartPoint lies on the P8–P9 leg and EndPoint on the P9–wof10 leg.
                        bfg_wg.DrawLine(P8, arc1.StartPoint);
                        bfg_wg.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                        bfg_wg.DrawLine(arc1.EndPoint, wof10);
                    }
                    else
                    {
                        bfg_wg.DrawLine(P8, P9);
                        bfg_wg.DrawLine(P9, wof10);
                    }
                }
                bfg_wg.DrawLine(wof10, wif6);

                if (I == 1)
                {
                    bfg_Rounded_2.DrawLine(wof11, wof3);
                }
                else if (R != 0)
                {
                    bfg_Rounded_2.DrawLine(wof11, arc2.StartPoint);
                    bfg_Rounded_2.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                    bfg_Rounded_2.DrawLine(arc2.EndPoint, wof3);
                }
                else
                {
                    bfg_Rounded_2.DrawLine(wof11, wif14);
                    bfg_Rounded_2.DrawLine(wif14, wof3);
                }
                // The outline closes back along x = 0 through wif1 on the far edge.
                bfg_Rounded_2.DrawLine(wof3, wif1);
                bfg_Rounded_2.DrawLine(wif1, wof11);

                tf_tfg.DrawLine(wif9, wof1);
                if (K == 1)
                {
                    tf_tfg.DrawLine(wof1, wifp4);
                }
                else if (R != 0)
                {
                    tf_tfg.DrawLine(wof1, arc3.StartPoint);
                    tf_tfg.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                    tf_tfg.DrawLine(arc3.EndPoint, wifp4);
                }
                else
                {
                    tf_tfg.DrawLine(wof1, wof2);
                    tf_tfg.DrawLine(wof2, wifp4);
                }
                // The closing edge runs straight from wifp4 at (web90, BottomFlangeWidth/2 − D)
                // back to the origin, so it is diagonal unless web90 is 0.
                tf_tfg.DrawLine(wifp4, wif9);

                if (L == 1)
                {
                    tfg_Rounded.DrawLine(wifp5, wif8);
                }
                else if (R != 0)
                {
                    tfg_Rounded.DrawLine(wifp5, arc4.StartPoint);
                    tfg_Rounded.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius, false);
                    tfg_Rounded.DrawLine(arc4.EndPoint, wif8);
                }
                else
                {
                    tfg_Rounded.DrawLine(wifp5, wif7);
                    tfg_Rounded.DrawLine(wif7, wif8);
                }
                // Likewise this outline returns from (0, BottomFlangeWidth) diagonally to wifp5 at
                // x = web90.
                tfg_Rounded.DrawLine(wif8, wif10);
                tfg_Rounded.DrawLine(wif10, wifp5);

                bf_fw.DrawLine(wif11, wif12);
                bf_fw.DrawLine(wif12, wif13);
                bf_fw.DrawLine(wif13, wif11);
                // bf_bfg gets one open line across the full flange width at the x of wif13, the
                // top end of the triangle's slanted side.
                bf_bfg.DrawLine(wif13.X, 0, wif13.X, BottomFlangeWidth);

                this.regions.Add(bf_fw);
                this.regions.Add(bfg_wg);
                this.regions.Add(tf_tfg);
                this.regions.Add(bfg_Rounded_2);
                this.regions.Add(tfg_Rounded);
                this.regions.Add(bf_bfg);
            }

            if (macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion lf_fw = new MacroRegion(PartPlane.FrontWeb,
                    OriginType.BottomLeft,
                    BottomFlangeWidth);

                MacroRegion tf = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                Point2D lif1 = new Point2D(0, 0);
                Point2D lif3 = new Point2D(0, Height);
                Point2D lofp3 = new Point2D(web90, 0);
                // The flange corner at (A, B) is replaced by two points R away from it along each
                // leg; with A 60, B 20 and R 10, lif2 is (50, 20) and lifp1 is (60, 30). With R ==
                // 0 both fall on (A, B) and the line drawn in place of the arc has zero length.
                Point2D lofp2 = new Point2D(0, B);
                Point2D lif2 = new Point2D(A - R, B);
                Point2D lifp1 = new Point2D(A, B + R);
                Point2D lofp1 = new Point2D(A, BottomFlangeWidth);
                Point2D lof1 = new Point2D(0, BottomFlangeWidth);

                lf_fw.DrawLine(lif1, lif3);
                lf_fw.DrawLine(lif3, lofp3);
                lf_fw.DrawLine(lofp3, lif1);

                tf.DrawLine(lofp2, lif2);
                if (R == 0)
                {
                    tf.DrawLine(lif2, lifp1);
                }
                else
                {
                    tf.DrawArc(lif2, lifp1, R, false);
                }
                tf.DrawLine(lifp1, lofp1);
                tf.DrawLine(lofp1, lof1);
                tf.DrawLine(lof1, lofp2);

                this.regions.Add(lf_fw);
                this.regions.Add(tf);
            }

            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion uf_fw = new MacroRegion(PartPlane.FrontWeb,
                    OriginType.BottomLeft,
                    BottomFlangeWidth);

                MacroRegion tfu = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
                MacroRegion bfu = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                Point2D uif1 = new Point2D(0, 0);
                Point2D uif3 = new Point2D(0, Height);
                Point2D uifp4 = new Point2D(web90, 0);
                Point2D uif8 = new Point2D(0, B);
                Point2D uif2 = new Point2D(A - R, B);
                Point2D uifp1 = new Point2D(A, B + R);
                Point2D uifp3 = new Point2D(A, BottomFlangeWidth);
                Point2D uif5 = new Point2D(0, BottomFlangeWidth);
                // The bottom-flange corner at (web90 + C, BottomFlangeWidth − D) is set back by R
                // along both legs; with BottomFlangeWidth 200, D 30, web90 100, C 40 and R 10,
                // uif7 is (130, 170) and uifp5 is (140, 160).
                Point2D uifp2 = new Point2D(0, BottomFlangeWidth - D);
                Point2D uif7 = new Point2D(web90 + C - R, BottomFlangeWidth - D);
                Point2D uifp5 = new Point2D(web90 + C, BottomFlangeWidth - D - R);
                Point2D uif6 = new Point2D(web90 + C, 0);
                Point2D uif9 = new Point2D(0, 0);

                uf_fw.DrawLine(uif1, uif3);
                uf_fw.DrawLine(uif3, uifp4);
                uf_fw.DrawLine(uifp4, uif1);

                tfu.DrawLine(uif8, uif2);
                if (R == 0)
                {
                    tfu.DrawLine(uif2, uifp1);
                }
                else
                {
                    tfu.DrawArc(uif2, uifp1, R, false);
                }
                tfu.DrawLine(uifp1, uifp3);
                tfu.DrawLine(uifp3, uif5);
                tfu.DrawLine(uif5, uif8);

                bfu.DrawLine(uifp2, uif7);
                if (R != 0)
                {
                    // This arc is passed uifp5 first and uif7 second, the reverse of the order the
                    // chain walks, while the top-flange arc above is passed in chain order; both
                    // use the same false flag.
                    bfu.DrawArc(uifp5, uif7, R, false);
                }
                else
                {
                    bfu.DrawLine(uif7, uifp5);
                }
                bfu.DrawLine(uifp5, uif6);
                bfu.DrawLine(uif6, uif9);
                bfu.DrawLine(uif9, uifp2);

                this.regions.Add(uf_fw);
                this.regions.Add(tfu);
                this.regions.Add(bfu);

            }
        }
    }
}
