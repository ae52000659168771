/*
 * Builds the 2D cut outlines for this macro on the part's front web and bottom flange, choosing
 * between two layouts by the profile's section type. Each branch computes its points from the
 * profile dimensions and the macro parameters, converting angle parameters from degrees to radians
 * before taking tangents. It then draws line segments into MacroRegion objects and adds those
 * regions to the inherited regions list. The U-section branch makes three regions and the other
 * branch makes six, and some regions are built with another region passed to their constructor.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F145B")]
    internal sealed class G1F145B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Only SectionType.U takes this branch; every other section type falls through to the
            // six-region layout below.
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                var region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                var region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                var region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region2);

                Point2D p1 = new Point2D(0, 0);
                // p2 lies on the bottom edge, offset by the A slope over Height - 2 *
                // TopFlangeThickness + C plus the ALFA slope over BottomFlangeThickness - C; with
                // A = 45 the first tangent is 1, so Height 200, TopFlangeThickness 10 and C 2 give
                // a first term of 182.
                Point2D p2 = new Point2D((Height - 2 * TopFlangeThickness + C) * Math.Tan(A * Math.PI / 180) + (BottomFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180), 0);
                Point2D p3 = new Point2D((Height - 2 * TopFlangeThickness + C) * Math.Tan(A * Math.PI / 180), BottomFlangeThickness - C);
                Point2D p4 = new Point2D(0, Height - TopFlangeThickness);
                Point2D p5 = new Point2D(0, Height - TopFlangeThickness + B);
                Point2D p6 = new Point2D((TopFlangeThickness - B) * Math.Tan(BETA * Math.PI / 180), Height);
                Point2D p7 = new Point2D(0, Height);
                Point2D p8 = new Point2D((Height - TopFlangeThickness) * Math.Tan(A * Math.PI / 180), BottomFlangeWidth - WebThickness + E);
                Point2D p9 = new Point2D((Height - TopFlangeThickness) * Math.Tan(A * Math.PI / 180) + (WebThickness - E) * Math.Tan(D * Math.PI / 180), BottomFlangeWidth);
                Point2D p10 = new Point2D((Height - TopFlangeThickness) * Math.Tan(A * Math.PI / 180), BottomFlangeWidth);


                // The seven segments close back on p1, so region1 holds one polygon running along
                // the bottom edge, up the A slope to p4, over the B step and BETA bevel, to the
                // top-left corner.
                region1.DrawLine(p1, p2);
                region1.DrawLine(p2, p3);
                region1.DrawLine(p3, p4);
                region1.DrawLine(p4, p5);
                region1.DrawLine(p5, p6);
                region1.DrawLine(p6, p7);
                region1.DrawLine(p7, p1);
                // region2 gets a closed triangle at the far side of the bottom flange, between y =
                // BottomFlangeWidth - WebThickness + E and y = BottomFlangeWidth.
                region2.DrawLine(p8, p9);
                region2.DrawLine(p9, p10);
                region2.DrawLine(p10, p8);
                // region3 holds one open line from its origin to the point p8.X back along x at
                // the height of p4.
                region3.DrawLine(0, 0, -p8.X, p4.Y);
                regions.Add(region1);
                regions.Add(region2);
                regions.Add(region3);

            }
            else
            {
                var region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region1);
                var region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var region4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region3);
                var region5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var region6 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region5);

                Point2D p1 = new Point2D(0, Height);
                Point2D p2 = new Point2D((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan(A * Math.PI / 180) + (BottomFlangeThickness - F - C) * Math.Tan(ALFA * Math.PI / 180), Height);
                Point2D p3 = new Point2D((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan(A * Math.PI / 180), Height - BottomFlangeThickness + F + C);
                Point2D p4 = new Point2D((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan(A * Math.PI / 180), Height - BottomFlangeThickness + F);
                Point2D p5 = new Point2D(0, BottomFlangeThickness - H);
                Point2D p6 = new Point2D(0, BottomFlangeThickness - H - B);
                Point2D p7 = new Point2D((BottomFlangeThickness - B - H) * Math.Tan(BETA * Math.PI / 180), 0);
                Point2D p8 = new Point2D(0, 0);
                Point2D p9 = new Point2D(0, BottomFlangeThickness - F);
                Point2D p10 = new Point2D(F * Math.Tan(G * Math.PI / 180), BottomFlangeThickness);
                Point2D p11 = new Point2D((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan(A * Math.PI / 180) + H * Math.Tan(I * Math.PI / 180), Height - BottomFlangeThickness);
                Point2D p12 = new Point2D((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan(A * Math.PI / 180), Height - TopFlangeThickness + H);
        

                region1.DrawLine(p1, p2);
                region1.DrawLine(p2, p3);
                region1.DrawLine(p3, p4);
                region1.DrawLine(p4, p5);
                region1.DrawLine(p5, p6);
                region1.DrawLine(p6, p7);
                region1.DrawLine(p7, p8);
                region1.DrawLine(p8, p1);
                // region2 gets one line across the whole bottom-flange width at the x of p7, where
                // region1's outline meets the bottom edge.
                region2.DrawLine(p7.X, 0, p7.X, BottomFlangeWidth);
                region3.DrawLine(p9, p10);
                region3.DrawLine(p10, p11);
                region3.DrawLine(p11, p12);
                region3.DrawLine(p12, p9);
                // region5 gets the same four-sided outline as region3, and each is paired with its
                // own bottom-flange region.
                region5.DrawLine(p9, p10);
                region5.DrawLine(p10, p11);
                region5.DrawLine(p11, p12);
                region5.DrawLine(p12, p9);
                // region4 and region6 split the flange width around a WebThickness gap centred in
                // the middle; with BottomFlangeWidth 100 and WebThickness 10 they run from 0 to 45
                // and from 55 to 100, both at x = -p10.X.
                region4.DrawLine(-p10.X, 0, -p10.X, BottomFlangeWidth / 2 - WebThickness / 2);
                region6.DrawLine(-p10.X, BottomFlangeWidth / 2 + WebThickness / 2, -p10.X, BottomFlangeWidth);
                regions.Add(region1);
                regions.Add(region2);
                regions.Add(region3);
                regions.Add(region4);
                regions.Add(region5);
                regions.Add(region6);

            }

  
        }
    }
}
