/*
 * Builds the 2D macro geometry for the G1F140 profile by overriding Draw2D from MacroManagerBase.
 * Draw2D creates ten MacroRegion objects on the FrontWeb, BottomFlange and TopFlange planes, four
 * of them built with another region as a third constructor argument. It then computes 42 points
 * from inherited dimensions. Each closed contour is drawn edge by edge back to its first point,
 * and rounded corners become arcs only when their radius is non-zero. Two regions get a single
 * line instead, and all regions are appended to the inherited regions list.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Macro Manager per il profilo di Tipo G1F140
    /// </summary>
    [MacroModeler(RobotName = "G1F140")]
    internal sealed class G1F140 : MacroManagerBase
    {
        /// <summary>
        /// Costruzione delle geometrie da rendere. Ogni regione riempita si costruisce descrivendo la sequenza dei punti che compongono il contorno, sia esso esterno al profilo
        /// oppure interno di tagli o fori
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region2;
            MacroRegion region3;
            MacroRegion region4;
            MacroRegion region5;
            MacroRegion region6;
            MacroRegion region7;
            MacroRegion region8;
            MacroRegion region9;
            MacroRegion region10;
            Point2D point1, point2, point3, point4, point5, point6, point7, point8, point9, point10, point11, point12, point13, point14, point15, point16, point17, point18, point19, point20, point21;
            Point2D point22, point23, point24, point25, point26, point27, point28, point29, point30, point31, point32, point33, point34, point35, point36, point37, point38, point39, point40, point41, point42;

            // region2 takes region1, region4 takes region3, region7 takes region6 and region10
            // takes region9. Each referenced region is created before the region that takes it.
            region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region1);
            region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region3);
            region5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region6);
            region8 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region9 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region10 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region9);

            // point1 to point6 outline a six-sided shape spanning 0..BottomFlangeWidth vertically
            // with its right edge at x = B. The corners are cut so the bottom reaches B + F and
            // the top B + D, set back by G and E along that edge.
            point1 = new Point2D(0, 0);
            point2 = new Point2D(B + F, 0d);
            point3 = new Point2D(B, G);
            point4 = new Point2D(B, BottomFlangeWidth - E);
            point5 = new Point2D(B + D, BottomFlangeWidth);
            point6 = new Point2D(0d, BottomFlangeWidth);
            // point7 to point10 outline a strip of height H centred on BottomFlangeWidth / 2 and
            // reaching x = A. With BottomFlangeWidth = 200 and H = 40, it spans y = 80 to 120.
            point7 = new Point2D(0d, BottomFlangeWidth / 2.0 - H / 2.0);
            point8 = new Point2D(A, BottomFlangeWidth / 2.0 - H / 2.0);
            point9 = new Point2D(A, BottomFlangeWidth / 2.0 + H / 2.0);
            point10 = new Point2D(0d, BottomFlangeWidth / 2.0 + H / 2.0);
            point11 = new Point2D(0, 0);
            // point11 to point16 repeat the point1 to point6 outline with C, I, J, L and K.
            point12 = new Point2D(C + I, 0d);
            point13 = new Point2D(C, J);
            point14 = new Point2D(C, BottomFlangeWidth - L);
            point15 = new Point2D(C + K, BottomFlangeWidth);
            point16 = new Point2D(0d, BottomFlangeWidth);
            point17 = new Point2D(0d, BottomFlangeWidth / 2.0 - H / 2.0);
            point18 = new Point2D(A, BottomFlangeWidth / 2.0 - H / 2.0);
            point19 = new Point2D(A, BottomFlangeWidth / 2.0 + H / 2.0);
            point20 = new Point2D(0d, BottomFlangeWidth / 2.0 + H / 2.0);
            // point21 to point26 outline the band between BottomFlangeThickness and Height −
            // TopFlangeThickness, ending at x = A with corners rounded by R. When R is zero,
            // point22 equals point23 and point24 equals point25.
            point21 = new Point2D(0d, BottomFlangeThickness);
            point22 = new Point2D(A + R, BottomFlangeThickness);
            point23 = new Point2D(A, BottomFlangeThickness + R);
            point24 = new Point2D(A, Height - TopFlangeThickness - R);
            point25 = new Point2D(A + R, Height - TopFlangeThickness);
            point26 = new Point2D(0d, Height - TopFlangeThickness);
            point27 = new Point2D(0, 0);
            // The bevel adds (BottomFlangeThickness − P)·tan(O) to x. BottomFlangeThickness = 20,
            // P = 5 and O = 45 add 15, so point28.X = B + D + 15. The B + D edge lines up with
            // point5.X.
            point28 = new Point2D(B + D + (BottomFlangeThickness - P) * Math.Tan(O * Math.PI / 180.0), 0d);
            point29 = new Point2D(B + D, BottomFlangeThickness - P);
            point30 = new Point2D(B + D, BottomFlangeThickness);
            point31 = new Point2D(0d, BottomFlangeThickness);
            point32 = new Point2D(0d, Height);
            point33 = new Point2D(C + I + (BottomFlangeThickness - P) * Math.Tan(O * Math.PI / 180.0), Height);
            point34 = new Point2D(C + I, Height - BottomFlangeThickness + P);
            point35 = new Point2D(C + I, Height - BottomFlangeThickness);
            point36 = new Point2D(0d, Height - BottomFlangeThickness);
            // point37 to point42 outline a WebThickness band centred on BottomFlangeWidth / 2 that
            // reaches past x = A. BETA slants the lower end over WebThickness − N − M, and ALFA
            // slants the upper corner over M.
            point37 = new Point2D(A, BottomFlangeWidth / 2.0 - WebThickness / 2.0);
            point38 = new Point2D(A + (WebThickness - N - M) * Math.Tan(BETA * Math.PI / 180.0), BottomFlangeWidth / 2.0 - WebThickness / 2.0);
            point39 = new Point2D(A, BottomFlangeWidth / 2.0 + WebThickness / 2.0 - M - N);
            point40 = new Point2D(A, BottomFlangeWidth / 2.0 + WebThickness / 2.0 - M);
            point41 = new Point2D(A + M * Math.Tan(ALFA * Math.PI / 180.0), BottomFlangeWidth / 2.0 + WebThickness / 2.0);
            point42 = new Point2D(0d, BottomFlangeWidth / 2.0 + WebThickness / 2.0);

            region1.DrawLine(point21, point22);
            // With a zero radius, DrawArc is not called, and the fallback joins two coincident
            // points.
            if (R != 0.0)
            {
                region1.DrawArc(point22, point23, R, false);
            }
            else
            {
                region1.DrawLine(point22, point23);
            }
            region1.DrawLine(point23, point24);
            if (R != 0.0)
            {
                region1.DrawArc(point24, point25, R, false);
            }
            else
            {
                region1.DrawLine(point24, point25);
            }
            region1.DrawLine(point25, point26);
            region1.DrawLine(point26, point21);

            // The line sits at x = A + R and spans WebThickness / 2 + WebRadius on each side of
            // BottomFlangeWidth / 2. BottomFlangeWidth = 200, WebThickness = 10 and WebRadius = 15
            // give y = 80 to 120.
            region2.DrawLine(point22.X, BottomFlangeWidth / 2.0 - WebThickness / 2.0 - WebRadius, point22.X, BottomFlangeWidth / 2.0 + WebThickness / 2.0 + WebRadius);

            region4.DrawLine(point1, point2);
            region4.DrawLine(point2, point3);
            region4.DrawLine(point3, point4);
            region4.DrawLine(point4, point5);
            region4.DrawLine(point5, point6);
            region4.DrawLine(point6, point1);

            region5.DrawLine(point7, point8);
            // The same zero-radius guard applies here to the strip end rounded by S.
            if (S != 0.0)
            {
                region5.DrawArc(point8, point9, S, false);
            }
            else
            {
                region5.DrawLine(point8, point9);
            }
            region5.DrawLine(point9, point10);
            region5.DrawLine(point10, point7);

            region7.DrawLine(point11, point12);
            region7.DrawLine(point12, point13);
            region7.DrawLine(point13, point14);
            region7.DrawLine(point14, point15);
            region7.DrawLine(point15, point16);
            region7.DrawLine(point16, point11);

            region8.DrawLine(point17, point18);
            if (S != 0.0)
            {
                region8.DrawArc(point18, point19, S, false);
            }
            else
            {
                region8.DrawLine(point18, point19);
            }
            region8.DrawLine(point19, point20);
            region8.DrawLine(point20, point17);

            region3.DrawLine(point27, point28);
            region3.DrawLine(point28, point29);
            region3.DrawLine(point29, point30);
            region3.DrawLine(point30, point31);
            region3.DrawLine(point31, point27);

            region6.DrawLine(point32, point33);
            region6.DrawLine(point33, point34);
            region6.DrawLine(point34, point35);
            region6.DrawLine(point35, point36);
            region6.DrawLine(point36, point32);

            region9.DrawLine(point37, point38);
            region9.DrawLine(point38, point39);
            region9.DrawLine(point39, point40);
            region9.DrawLine(point40, point41);
            region9.DrawLine(point41, point42);
            region9.DrawLine(point42, point37);

            // The line sits at point38.X and runs from −(BottomFlangeThickness + R) to Height −
            // TopFlangeThickness − R − J.
            region10.DrawLine(point38.X, -point23.Y, point38.X, point24.Y - point13.Y);

            // region3 and region6 are created early but appended after region7 and region8.
            regions.Add(region1);
            regions.Add(region2);
            regions.Add(region4);
            regions.Add(region5);
            regions.Add(region7);
            regions.Add(region8);
            regions.Add(region3);
            regions.Add(region6);
            regions.Add(region9);
            regions.Add(region10);
        }
    }
}
