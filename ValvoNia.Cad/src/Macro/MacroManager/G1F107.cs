/*
 * Draw2D traces a closed eight-point outline on the front-web region: along the base to pt2, round
 * or across the corner pt3 to pt4, up to pt5, round or across the corner pt6 to pt7, then along
 * the top and down the y axis at x 0 back to the origin. Both corners use the same radius R, and R
 * zero gives sharp corners. The bottom-flange region, built with frontWeb passed in, gets one line
 * at x pt2.X spanning the full flange width. Both regions are then added to regions, front web
 * first.
 */
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace  ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F107")]
    sealed class G1F107 : MacroManagerBase
    {
 
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft)  ;
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);

            Point2D pt1 = new Point2D(0,0); ;
            Point2D pt2 = new Point2D(A,0);
            Point2D pt3 = new Point2D(B, D);
            Point2D pt4 = new Point2D(C, E);
            // pt5 to pt7 are measured down from Height, so with Height 300, J 20 and I 10 pt5 sits
            // at y 280 and pt6 at y 290.
            Point2D pt5 = new Point2D(H, Height - J);
            Point2D pt6 = new Point2D(G, Height - I);
            Point2D pt7 = new Point2D(F, Height);
            Point2D pt8 = new Point2D(0.0d, Height);

            // Both arcs are computed before R is checked, but only their start point, end point
            // and radius are used, and only in the R nonzero branches.
            Arc2D arc1 = MacroRegion.GetArcFromLines(pt2, pt3, pt4, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(pt5, pt6, pt7, R);

            frontWeb.DrawLine(pt1, pt2);
            if (R != 0)
            {
                // In the rounded path pt3 itself is never drawn: the outline runs straight to the
                // arc's start, follows the arc, then continues from its end to pt4.
                frontWeb.DrawLine(pt2 , arc1.StartPoint);
                frontWeb.DrawArc(arc1.StartPoint , arc1.EndPoint, arc1.Radius, false);
                frontWeb.DrawLine( arc1.EndPoint,  pt4);
            }
            else
            {
                frontWeb.DrawLine(pt2,  pt3);
                frontWeb.DrawLine(pt3,  pt4);
            }
            frontWeb.DrawLine(pt4,  pt5);

            if (R != 0)
            {
                frontWeb.DrawLine(pt5 , arc2.StartPoint);
                frontWeb.DrawArc(arc2.StartPoint, arc2.EndPoint , arc2.Radius, false);
                frontWeb.DrawLine(arc2.EndPoint ,  pt7);
            }
            else
            {
                frontWeb.DrawLine(pt5,  pt6);
                frontWeb.DrawLine(pt6,  pt7); 
            }
            frontWeb.DrawLine(pt7 ,  pt8); 

            frontWeb.DrawLine(pt8,  pt1);

            bottomFlange.DrawLine(pt2.X, 0.0d, pt2.X, BottomFlangeWidth);
             
            regions.Add(frontWeb);
            regions.Add(bottomFlange);
        }
   
  
  
}
}
