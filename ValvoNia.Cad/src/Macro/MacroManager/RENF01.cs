/*
 * Builds front-web and top-flange outlines from two independent conditions. Nonzero A and B give
 * two quadrilaterals split at x = B under a sloped top edge. Nonzero C and D give a corner
 * triangle at the far end of Length, drawn once from the default origin and once from the
 * bottom-left origin. Each web region is paired with a top-flange line.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "RENF01")]
    internal sealed class RENF01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (Math.Abs(A) > 0)
            {
                if (Math.Abs(B) > 0)
                {
                    var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

                    // Points below the top-left origin are negative: the sloped edge drops from
                    // (0,0) to (B,-A), and the bottom edge sits at -Height - 0.1, 0.1 past the
                    // full Height.
                    r1.DrawLine(0, 0, B, -A, 0, 0, 0, 0);
                    r1.DrawLine(B, -A, B, -Height - 0.1, 0, 0, 0, 0);
                    r1.DrawLine(B, -Height - 0.1, 0, -Height - 0.1, 0, 0, 0, 0);
                    r1.DrawLine(0, -Height - 0.1, 0, 0, 0, 0, 0, 0);
                    regions.Add(r1);

                    var r2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r1);
                    r2.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(r2);

                    var r3 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    r3.DrawLine(B, -Height - 0.1, B, -A, 0, 0, 0, 0);
                    // This top edge runs from depth A at x = B to depth C at x = Length, so C is
                    // read here even when it is zero.
                    r3.DrawLine(B, -A, Length, -C, 0, 0, 0, 0);
                    r3.DrawLine(Length, -C, Length, -Height - 0.1, 0, 0, 0, 0);
                    r3.DrawLine(Length, -Height - 0.1, B, -Height - 0.1, 0, 0, 0, 0);
                    regions.Add(r3);

                    var r4 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r3);
                    r4.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(r4);
                }
            }

            if(Math.Abs(C) > 0 && Math.Abs(D) > 0)
            {
                var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

                // With Length 1000, Height 300, D 50 and C 40, the triangle corners are
                // (1000,150), (950,150) and (1000,110) about the default origin.
                r1.DrawLine(Length, Height / 2, Length - D, Height / 2, 0, 0, 0, 0);
                r1.DrawLine(Length - D, Height / 2, Length, Height / 2 - C, 0, 0, 0, 0);
                r1.DrawLine(Length, Height / 2 - C, Length, Height / 2, 0, 0, 0, 0);
                regions.Add(r1);

                var r4 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r1);
                r4.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(r4);

                var r2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var r3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, r2);

                // The same triangle from the bottom-left origin, where the top edge is at Height
                // instead of Height/2.
                var points1 = new Point2D(Length, Height);
                var points2 = new Point2D(Length, Height - C);
                var points3 = new Point2D(Length - D, Height);

                r2.DrawLine(points1, points3, 0);
                r2.DrawLine(points3, points2, 0);
                r2.DrawLine(points2, points1, 0);

                r3.DrawLine(points1.X, 0, points1.X, TopFlangeWidth, 0 ,0, 0, 0);
                regions.Add(r2);
                regions.Add(r3);
            }
        }
    }
}
