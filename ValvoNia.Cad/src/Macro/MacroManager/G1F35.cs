/*
 * Draws this macro's outline in one of two forms, chosen by the macro type. Default gets one
 * closed web outline. Milling gets separate top and bottom web regions, each with an optional
 * flange rectangle. In both forms the flange ends are bevelled by x offsets computed as a length
 * times the tangent of an angle given in degrees, and the inner corners are rounded with R. Each
 * flange region is created with its web region passed in.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F35", MillName = "EST35")]
    sealed class G1F35 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Type == PartMacroType.Default)
            {
                DrawDefaultProfile();
                return;
            }

            // A macro type other than Default or Milling draws nothing and leaves regions
            // unchanged.
            if (macro.Type == PartMacroType.Milling)
            {
                DrawMillingProfile();
            }
        }

        void DrawMillingProfile()
        {
            // Below the top-left origin y is negative. Both arcs are built from three points
            // spaced R apart around (C - R, -TopFlangeThickness - R).
            var circle1 = MacroRegion.GetArcFromLines(C - R, -TopFlangeThickness, C - R, -TopFlangeThickness - R, C, -TopFlangeThickness - R, R);
            var arcAlfa = MacroRegion.GetArcFromLines(C, -TopFlangeThickness - R, C - R, -TopFlangeThickness - R, C - R, -TopFlangeThickness - R * 2, R);
            // For example, TopFlangeThickness=20, I=5, J=5 and BETA=45 give dAlfa = 10 * tan(45°)
            // = 10, while H=0 gives dBeta = 0.
            var dAlfa = (TopFlangeThickness - I - J) * Math.Tan(BETA * Math.PI / 180d);
            var dBeta = J * Math.Tan(H * Math.PI / 180d);
            var topPlane = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            // Without both arcs and a nonzero R, topPlane is still added below but nothing is
            // drawn on it here.
            if (circle1 != null && arcAlfa != null && Math.Abs(R) > 1e-6)
            {
                // The outline runs along the top to dAlfa, then bevels back to the left edge. It
                // drops by I, bevels out to dBeta and crosses to the arcs. From the arcs it
                // returns to the left edge at depth TopFlangeThickness + 2R and finally goes up to
                // the origin.
                topPlane.DrawLine(0.0f, 0.0f, dAlfa, 0.0f);
                topPlane.DrawLine(dAlfa, 0.0f, 0.0f, -TopFlangeThickness + I + J);
                topPlane.DrawLine(0.0f, -TopFlangeThickness + I + J, 0.0f, -TopFlangeThickness + J);
                topPlane.DrawLine(0.0f, -TopFlangeThickness + J, dBeta, -TopFlangeThickness);
                topPlane.DrawLine(dBeta, -TopFlangeThickness, circle1.StartPoint.X, circle1.StartPoint.Y);
                topPlane.DrawArc(circle1.EndPoint, circle1.StartPoint, circle1.Radius, false);
                topPlane.DrawArc(arcAlfa.EndPoint, arcAlfa.StartPoint, arcAlfa.Radius, false);
                topPlane.DrawLine(arcAlfa.EndPoint.X, arcAlfa.EndPoint.Y, 0, -TopFlangeThickness - R * 2);
                topPlane.DrawLine(0.0f, -TopFlangeThickness - R * 2, 0.0f, 0.0f);
            }

            regions.Add(topPlane);

            // The rectangle is added only if either offset is nonzero. It spans x from 0 to dAlfa,
            // and y from +TopFlangeWidth/2 to -TopFlangeWidth/2 (for example, from 50 to -50 for a
            // width of 100).
            if (Math.Abs(dBeta) > 0 || Math.Abs(dAlfa) > 0)
            {
                var topWebRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, topPlane);
                topWebRegion.DrawLine(0.0, TopFlangeWidth / 2, dAlfa, TopFlangeWidth / 2);
                topWebRegion.DrawLine(dAlfa, TopFlangeWidth / 2, dAlfa, - TopFlangeWidth / 2);
                topWebRegion.DrawLine(dAlfa, - TopFlangeWidth / 2, 0.0f, - TopFlangeWidth / 2);
                topWebRegion.DrawLine(0.0f, - TopFlangeWidth / 2, 0.0f, TopFlangeWidth / 2);

                regions.Add(topWebRegion);
            }

            // The bottom half has the same shape with a bottom-left origin and positive y. It uses
            // A, F, G, ALFA and E where the top used C, I, J, BETA and H.
            var bottomRadius1 = MacroRegion.GetArcFromLines(A, BottomFlangeThickness + R, A - R, BottomFlangeThickness + R, A - R, BottomFlangeThickness, R);
            var bottomRadius2 = MacroRegion.GetArcFromLines(A - R, BottomFlangeThickness + R * 2, A - R, BottomFlangeThickness + R, A, BottomFlangeThickness + R, R);
            var dAlfa2 = (BottomFlangeThickness - F - G) * Math.Tan(ALFA * Math.PI / 180d);
            var dBeta2 = G * Math.Tan(E * Math.PI / 180d);
            var bottomPlane = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            if (bottomRadius1 != null && bottomRadius2 != null && Math.Abs(R) > 1e-6)
            {
                // The outline starts on the left edge at BottomFlangeThickness + 2R and runs
                // through both arcs to dBeta2. It then follows the bevels down to the origin and
                // goes back up to close.
                bottomPlane.DrawLine(0.0f, BottomFlangeThickness + R * 2, bottomRadius2.StartPoint.X, bottomRadius2.StartPoint.Y);
                bottomPlane.DrawArc(bottomRadius2.EndPoint, bottomRadius2.StartPoint, bottomRadius2.Radius, false);
                bottomPlane.DrawArc(bottomRadius1.EndPoint, bottomRadius1.StartPoint, bottomRadius1.Radius, false);
                bottomPlane.DrawLine(bottomRadius1.EndPoint.X, bottomRadius1.EndPoint.Y, dBeta2, BottomFlangeThickness);
                bottomPlane.DrawLine(dBeta2, BottomFlangeThickness, 0.0f, BottomFlangeThickness - G);
                bottomPlane.DrawLine(0.0f, BottomFlangeThickness - G, 0.0f, BottomFlangeThickness - G - F);
                bottomPlane.DrawLine(0.0f, BottomFlangeThickness - G - F, dAlfa2, 0.0f);
                bottomPlane.DrawLine(dAlfa2, 0.0f, 0.0f, 0.0f);
                bottomPlane.DrawLine(0.0f, 0.0f, 0.0f, BottomFlangeThickness + R * 2);
            }

            regions.Add(bottomPlane);

            if (Math.Abs(dBeta2) > 0 || Math.Abs(dAlfa2) > 0)
            {
                // This region lies on the bottom flange and spans x from 0 to dAlfa2 across
                // BottomFlangeWidth.
                var topWebRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, bottomPlane);
                topWebRegion.DrawLine(0.0, BottomFlangeWidth / 2, dAlfa2, BottomFlangeWidth / 2);
                topWebRegion.DrawLine(dAlfa2, BottomFlangeWidth / 2, dAlfa2, -BottomFlangeWidth / 2);
                topWebRegion.DrawLine(dAlfa2, -BottomFlangeWidth / 2, 0.0f, -BottomFlangeWidth / 2);
                topWebRegion.DrawLine(0.0f, -BottomFlangeWidth / 2, 0.0f, BottomFlangeWidth / 2);

                regions.Add(topWebRegion);
            }
        }

        /// <summary>
        /// Draws the whole profile as one closed 16-point outline. It starts with the bottom
        /// bevels, then an arc rising 2R at x = A - R and the run from B to D. Next comes an arc up
        /// to the top flange line at x = C - R, followed by the top bevels.
        /// </summary>
        void DrawDefaultProfile()
        {
            var plane = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, plane);
            var p1 = new Point2D(0, 0);
            // For example, BottomFlangeThickness=20, F=4, G=6 and ALFA=30 give 10 * tan(30°) ≈
            // 5.77.
            var p2 = new Point2D((BottomFlangeThickness - F - G ) * Math.Tan(ALFA * Math.PI / 180d), 0.0);
            var p3 = new Point2D(0.0, BottomFlangeThickness - G - F);
            var p4 = new Point2D(0.0, BottomFlangeThickness - G);
            var p5 = new Point2D(G * Math.Tan(E * Math.PI / 180d), BottomFlangeThickness);
            var p6 = new Point2D(A - R, BottomFlangeThickness);
            var p7 = new Point2D(A - R, BottomFlangeThickness + 2 * R);
            var p8 = new Point2D(B, BottomFlangeThickness + 2 * R);
            var p9 = new Point2D(D, Height - TopFlangeThickness - 2 * R);
            var p10 = new Point2D(C - R, Height - TopFlangeThickness - 2 * R);
            var p11 = new Point2D(C - R, Height - TopFlangeThickness);
            var p12 = new Point2D(J * Math.Tan(H * Math.PI / 180d), Height - TopFlangeThickness);
            var p13 = new Point2D(0.0, Height - TopFlangeThickness + J);
            var p14 = new Point2D(0.0, Height - TopFlangeThickness + J + I);
            var p15 = new Point2D((TopFlangeThickness - J - I) * Math.Tan(BETA * Math.PI / 180d), Height);
            var p16 = new Point2D(0.0, Height);

            plane.DrawLine(p1, p2);

            plane.DrawLine(p2, p3);

            plane.DrawLine(p3, p4);

            plane.DrawLine(p4, p5);

            plane.DrawLine(p5, p6);

            // When R is 0, p6 and p7 are both (A, BottomFlangeThickness), so skipping the arc
            // leaves no gap. The same holds for p10 and p11.
            if (R != 0)
            {
                plane.DrawArc(p6, p7, R, false);
            }

            plane.DrawLine(p7, p8);

            plane.DrawLine(p8, p9);

            plane.DrawLine(p9, p10);

            if (R != 0)
            {
                plane.DrawArc(p10, p11, R, false);
            }

            plane.DrawLine(p11, p12);

            plane.DrawLine(p12, p13);

            plane.DrawLine(p13, p14);

            plane.DrawLine(p14, p15);

            plane.DrawLine(p15, p16);

            plane.DrawLine(p16, p1);

            // The flange line sits at the bottom bevel offset p2.X.
            region.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);
            regions.Add(plane);
            regions.Add(region);
        }
    }
}
