using System;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace  ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Cutting outline for the G1F109 macro: a curved notch across the flange, a rectangular web
    /// cutout, and a short cut on the flange edge.
    /// </summary>
    [MacroModeler(RobotName = "G1F109")]
    sealed class G1F109 : MacroManagerBase
    {
 
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft)  ;
            MacroRegion flangeEdge = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height)  ;

            // S is half the chord length where a circle of radius R crosses the flange edges. For
            // example, width 100 and R 100 give S ≈ 86.6, so the cut starts at 13.4. This needs R
            // ≥ BottomFlangeWidth/2, or Acos gets an argument out of range and returns NaN. When R
            // is zero S is taken as zero and the straight-cut branch is used.
            double S = R == 0 ? 0 : R * Math.Sin(Math.Acos(BottomFlangeWidth/ 2.0d/ R));

            Point2D pt1 = new Point2D(0,0); ;
            Point2D pt2 = new Point2D(R - S, 0); ;
            Point2D pt3 = new Point2D(R - S, BottomFlangeWidth);;
            Point2D pt4 = new Point2D(0, BottomFlangeWidth);

            Point2D pt5 = new Point2D(0, BottomFlangeThickness);
            Point2D pt6 = new Point2D(A, BottomFlangeThickness);
            Point2D pt7 = new Point2D(A, Height - BottomFlangeThickness);
            Point2D pt8 = new Point2D(0, Height - BottomFlangeThickness);

            bottomFlange.DrawLine(pt1 , pt2);
            if (R != 0)
            { 
                // The arc runs from pt3 to pt2, the opposite way round to the line branch.
                bottomFlange.DrawArc(pt3 , pt2 , R, false);
            }
            else
            {
                bottomFlange.DrawLine(pt2,  pt3);
            }
            bottomFlange.DrawLine(pt3 ,  pt4); 
            
            bottomFlange.DrawLine(pt4,  pt1);

            frontWeb.DrawLine(pt5 ,  pt6 );
            frontWeb.DrawLine(pt6 ,  pt7 );
            frontWeb.DrawLine(pt7 ,  pt8 ); 
            frontWeb.DrawLine(pt8 ,  pt5);

            // This edge cut is centred on the flange width and spans the web thickness plus the
            // web radius on each side.
            flangeEdge.DrawLine(pt6.X, BottomFlangeWidth / 2.0d - WebThickness / 2.0d - WebRadius, pt6.X, BottomFlangeWidth / 2.0d + WebThickness / 2.0d + WebRadius);
            
            regions.Add(frontWeb);
            regions.Add(bottomFlange);
            regions.Add(flangeEdge);
        }
    
  
  
    }
}
