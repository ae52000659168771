/*
 * Builds the G1F117 macro drawing: Draw2D computes corner points from the inherited dimensions,
 * draws them into fourteen MacroRegion objects and adds all of them to the inherited regions list.
 * Region0 receives a closed outline, regions 2, 4, 6 and 8 small four-sided shapes, region10 a
 * six-sided profile and the rest single lines. Several regions take an earlier region as a third
 * constructor argument.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F117")]
    internal sealed class G1F117 : MacroManagerBase
    {
        /// <summary>
        /// Angles such as ALFA, BETA, O and N are multiplied by PI/180 before Math.Tan, so they are
        /// read in degrees.
        /// </summary>
        protected override void Draw2D()
        {
            // Anima
            MacroRegion region0 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region0);
            MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region2);
            MacroRegion region4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region4);
            MacroRegion region6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region6);
            MacroRegion region8 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region9 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region8);
            MacroRegion region10 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion region11 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region10);
            MacroRegion region12 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region13 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D a1 = new Point2D(0, 0);
            // With h = BottomFlangeThickness - H - G, a2 sits h·tan(ALFA) right of A and a3 at (A,
            // h), so a2–a3 leans ALFA degrees from the Y axis; A = 10, h = 5, ALFA = 45 gives a2 =
            // (15, 0).
            Point2D a2 = new Point2D(A + (BottomFlangeThickness - H - G) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D a3 = new Point2D(A, BottomFlangeThickness - H - G);
            Point2D a4 = new Point2D(A, B);
            Point2D a5 = new Point2D(E, B);
            Point2D a6 = new Point2D(0, B + F);
            Point2D a7 = new Point2D(0, Height - D - L);
            Point2D a8 = new Point2D(K, Height - D);
            Point2D a9 = new Point2D(C, Height - D);
            Point2D a10 = new Point2D(C, Height - BottomFlangeThickness + J + I);
            Point2D a11 = new Point2D(C + (BottomFlangeThickness - J - I) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D a12 = new Point2D(0, Height);
            // a13 to a18 span a band WebThickness wide centred on TopFlangeWidth / 2; a14's X uses
            // the rise from a13 to a15, so a14–a15 leans O degrees from the Y axis, and a17 does
            // the same with rise P and angle N.
            Point2D a13 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
            Point2D a14 = new Point2D((WebThickness - P - Q) * Math.Tan(O * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            Point2D a15 = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2 - P - Q);
            Point2D a16 = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2 - P);
            Point2D a17 = new Point2D(P * Math.Tan(N * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            Point2D a18 = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);
            Point2D a19 = new Point2D(A - 0.2, BottomFlangeThickness - H);
            Point2D a20 = new Point2D(A + H * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            Point2D a21 = new Point2D(A + H * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness + WebRadius);
            Point2D a22 = new Point2D(A - 0.2, BottomFlangeThickness + WebRadius);
            // a23 to a26 mirror a19 to a22 near the top, using J measured down from Height.
            Point2D a23 = new Point2D(C - 0.2, Height - BottomFlangeThickness + J);
            Point2D a24 = new Point2D(C + J * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D a25 = new Point2D(C + J * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - WebRadius);
            Point2D a26 = new Point2D(C - 0.2, Height - BottomFlangeThickness - WebRadius);

            region0.DrawLine(a1, a2);
            region0.DrawLine(a2, a3);
            region0.DrawLine(a3, a4);
            region0.DrawLine(a4, a5);
            region0.DrawLine(a5, a6);
            region0.DrawLine(a6, a7);
            region0.DrawLine(a7, a8);
            region0.DrawLine(a8, a9);
            region0.DrawLine(a9, a10);
            region0.DrawLine(a10, a11);
            region0.DrawLine(a11, a12);
            region0.DrawLine(a12, a1);

            region2.DrawLine(a19, a20);
            region2.DrawLine(a20, a21);
            region2.DrawLine(a21, a22);
            region2.DrawLine(a22, a19);

            region6.DrawLine(a23, a24);
            region6.DrawLine(a24, a25);
            region6.DrawLine(a25, a26);
            region6.DrawLine(a26, a23);

            // region4 gets the same four segments as region2, and region8 the same as region6.
            region4.DrawLine(a19, a20);
            region4.DrawLine(a20, a21);
            region4.DrawLine(a21, a22);
            region4.DrawLine(a22, a19);

            region8.DrawLine(a23, a24);
            region8.DrawLine(a24, a25);
            region8.DrawLine(a25, a26);
            region8.DrawLine(a26, a23);

            region10.DrawLine(a13, a14);
            region10.DrawLine(a14, a15);
            region10.DrawLine(a15, a16);
            region10.DrawLine(a16, a17);
            region10.DrawLine(a17, a18);
            region10.DrawLine(a18, a13);

            // With B + F = 20 and Height - D - L = 100 this line runs from (0, -18) to (0, 66).
            region11.DrawLine(0, -a6.Y + 2, 0, a7.Y - 2 * a6.Y + 6);
            region1.DrawLine(a2.X, 0, a2.X, BottomFlangeWidth);
            // These four short lines leave a gap WebThickness wide around BottomFlangeWidth / 2;
            // with widths 200 and 10 they cover 0–95 and 200–105.
            region3.DrawLine(a20.X, 0, a20.X, BottomFlangeWidth / 2 - WebThickness / 2);
            region7.DrawLine(a24.X, 0, a24.X, BottomFlangeWidth / 2 - WebThickness / 2);
            region5.DrawLine(a20.X, BottomFlangeWidth, a20.X, BottomFlangeWidth / 2 + WebThickness / 2);
            region9.DrawLine(a24.X, BottomFlangeWidth, a24.X, BottomFlangeWidth / 2 + WebThickness / 2);
            // region12 runs along y = B from a4 to 30 short of a5, and region13 along y = Height -
            // D from 30 before a8 to a9.
            region12.DrawLine(a4.X, a4.Y, a5.X - 30, a5.Y, M, N, 0, WebThickness / 2);
            region13.DrawLine(a8.X - 30, a8.Y, a9.X, a9.Y, M, N, 0, WebThickness / 2);

            // Regions built without a third constructor argument, plus region11, go first; the
            // bottom-flange regions built with one follow.
            regions.Add(region0);
            regions.Add(region2);
            regions.Add(region6);
            regions.Add(region4);
            regions.Add(region8);
            regions.Add(region10);
            regions.Add(region11);
            regions.Add(region12);
            regions.Add(region13);
            regions.Add(region1);
            regions.Add(region3);
            regions.Add(region7);
            regions.Add(region5);
            regions.Add(region9);
        }
    }
}
