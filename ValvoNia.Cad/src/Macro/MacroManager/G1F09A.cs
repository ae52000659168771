using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F09A")]
    internal sealed class G1F09A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I || macro.Part.GetProfile().Type == SectionType.M)
            {

                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);

                // ALFA and BETA are in degrees; angle is the complement of BETA, so
                // Math.Tan(angle) equals the cotangent of BETA.
                double angle = Math.PI / 2 - BETA * Math.PI / 180;
                double alfa = ALFA * Math.PI / 180;
                double x = A * Math.Tan(angle) / (A * Math.Tan(angle) + 1 / Math.Tan(alfa));

                Point2D lp = new Point2D(0, 0);
                Point2D rp = new Point2D(Height * Math.Tan(alfa), 0);
                // p1 lies on y = Height − x/tan(alfa), the same line that runs through rp and (0,
                // Height); with ALFA 45 and Height 100, rp is (100, 0) and p1 is (x, 100 − x).
                Point2D p1 = new Point2D(x, -x / Math.Tan(alfa) + Height);
                Point2D p2 = new Point2D(A, Height);
                Point2D p3 = new Point2D(0.0, Height);

                frontWeb.DrawLine(lp, rp);
                frontWeb.DrawLine(rp, p1);
                frontWeb.DrawLine(p1, p2);
                frontWeb.DrawLine(p2, p3);
                frontWeb.DrawLine(p3, lp);

                // The flange line sits at rp.X, where the inclined web edge meets y 0, and spans
                // the flange from 0 to BottomFlangeWidth.
                bf.DrawLine(rp.X, 0, rp.X, BottomFlangeWidth);

                regions.Add(frontWeb);
                regions.Add(bf);
            }
            if (macro.Part.GetProfile().Type == SectionType.L || macro.Part.GetProfile().Type == SectionType.U)
            {   
                
                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

                Point2D lp = new Point2D(0, 0);
                // Example: ALFA 30 and Height 200 give rp ≈ (115.5, 200), so the triangle's
                // slanted edge runs from the origin to the top edge.
                Point2D rp = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), Height);
                Point2D tp = new Point2D(0, Height);

                frontWeb.DrawLine(lp, rp);
                frontWeb.DrawLine(rp, tp);
                frontWeb.DrawLine(tp, lp);
                regions.Add(frontWeb);
            }
        }
    }
}
