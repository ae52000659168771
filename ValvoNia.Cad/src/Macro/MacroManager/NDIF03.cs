/*
 * Draws six closed outlines with no size checks, so every outline is added even when its sizes are
 * zero. Two are on the top-flange plane and four on the front-web plane, with one of each shape at
 * each end of the part. Left-end shapes are measured from x = 0 and right-end ones back from
 * Length. Each region has its own corner origin and joins points built just before it. All six are
 * appended at the end in the order T, S, 1P, 3P, R, Q.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDIF03")]
    internal sealed class NDIF03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionT = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft);
            MacroRegion regionS = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopRight);
            MacroRegion region1P = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.TopLeft);
            MacroRegion region3P = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
            MacroRegion regionR = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.TopRight);
            MacroRegion regionQ = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomRight);

            // TOP FLANGE
            {
                #region Points
                Point2D p1 = new Point2D(0, 0);
                // Seven-corner left-end outline: with G = 10, C = 30, A = 20, B = 5, D = 15 the
                // top runs to x = 60, slants to (40,-5), drops to (40,-15), steps back to (10,-15)
                // and falls to -TopFlangeWidth + TopFlangeThickness.
                Point2D p2 = new Point2D(A + C + G, 0);
                Point2D p3 = new Point2D(G + C, -B);
                Point2D p4 = new Point2D(G + C, -D);
                Point2D p5 = new Point2D(G, -D);
                Point2D p6 = new Point2D(G, -TopFlangeWidth + TopFlangeThickness);
                Point2D p7 = new Point2D(0, -TopFlangeWidth + TopFlangeThickness);
                #endregion

                regionT.DrawLine(p1, p2);
                regionT.DrawLine(p2, p3);
                regionT.DrawLine(p3, p4);
                regionT.DrawLine(p4, p5);
                regionT.DrawLine(p5, p6);
                regionT.DrawLine(p6, p7);
                regionT.DrawLine(p7, p1);

                #region Points
                Point2D p8 = new Point2D(Length, 0);
                // Right-end mirror of the same outline, with K, M, Q, L, N in place of A, C, G, B,
                // D: with Length = 1000, Q = 10, M = 30, K = 20 the top edge reaches back to x =
                // 940.
                Point2D p9 = new Point2D(Length - K - Q - M, 0);
                Point2D p10 = new Point2D(Length - Q - M, -L);
                Point2D p11 = new Point2D(Length - Q - M, -N);
                Point2D p12 = new Point2D(Length - Q, -N);
                Point2D p13 = new Point2D(Length - Q, -TopFlangeWidth + TopFlangeThickness);
                Point2D p14 = new Point2D(Length, -TopFlangeWidth + TopFlangeThickness);
                #endregion

                regionS.DrawLine(p8, p9);
                regionS.DrawLine(p9, p10);
                regionS.DrawLine(p10, p11);
                regionS.DrawLine(p11, p12);
                regionS.DrawLine(p12, p13);
                regionS.DrawLine(p13, p14);
                regionS.DrawLine(p14, p8);
            }

            // FRONT PLATE
            {
                #region Points
                Point2D p15 = new Point2D(0, 0);
                // Triangle hanging from the TopLeft origin: (0,0), (G,0), (0,-H).
                Point2D p16 = new Point2D(G, 0);
                Point2D p17 = new Point2D(0, -H);
                #endregion

                region1P.DrawLine(p15, p16);
                region1P.DrawLine(p16, p17);
                region1P.DrawLine(p17, p15);

                #region Points
                Point2D p18 = new Point2D(0, 0);
                // Pentagon from the BottomLeft origin: bottom edge to I + E, slant in to (I,F), up
                // to (I,J), then back to x = 0.
                Point2D p19 = new Point2D(I + E, 0);
                Point2D p20 = new Point2D(I, F);
                Point2D p21 = new Point2D(I, J);
                Point2D p22 = new Point2D(0, J);
                #endregion

                region3P.DrawLine(p18, p19);
                region3P.DrawLine(p19, p20);
                region3P.DrawLine(p20, p21);
                region3P.DrawLine(p21, p22);
                region3P.DrawLine(p22, p18);

                #region Points
                Point2D p23 = new Point2D(Length, 0);
                Point2D p24 = new Point2D(Length - Q, 0);
                Point2D p25 = new Point2D(Length, -R);
                #endregion

                regionR.DrawLine(p23, p24);
                regionR.DrawLine(p24, p25);
                regionR.DrawLine(p25, p23);

                #region Points
                Point2D p26 = new Point2D(Length, 0);
                // Right-end pentagon: with Length = 1000, O = 10, S = 30, P = 8, T = 20 it goes
                // (1000,0), (960,0), (970,8), (970,20), (1000,20).
                Point2D p27 = new Point2D(Length - O - S, 0);
                Point2D p28 = new Point2D(Length - S, P);
                Point2D p29 = new Point2D(Length - S, T);
                Point2D p30 = new Point2D(Length, T);
                #endregion

                regionQ.DrawLine(p26, p27);
                regionQ.DrawLine(p27, p28);
                regionQ.DrawLine(p28, p29);
                regionQ.DrawLine(p29, p30);
                regionQ.DrawLine(p30, p26);
            }

            regions.Add(regionT);
            regions.Add(regionS);
            regions.Add(region1P);
            regions.Add(region3P);
            regions.Add(regionR);
            regions.Add(regionQ);
        }
    }
}
