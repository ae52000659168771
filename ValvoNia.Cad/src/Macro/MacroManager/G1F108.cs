/*
 * Draw2D outlines a single four-sided region on the bottom flange and adds it to regions. The
 * outline runs from the origin to (B, 0), then by a slanted line or an arc up to (A,
 * BottomFlangeWidth), then back along the top and down the y axis.
 */
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace  ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F108")]
    sealed class G1F108 : MacroManagerBase
    {
 
        protected override void Draw2D()
        {
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height)  ;

            Point2D pt1 = new Point2D(0,0); ;
            Point2D pt2 = new Point2D(B, 0);
            Point2D pt3 = new Point2D(A, BottomFlangeWidth);;
            Point2D pt4 = new Point2D(0, BottomFlangeWidth);  ;

            bottomFlange.DrawLine(pt1 , pt2);
            if (R != 0)
            { 
                // With R nonzero, an arc of radius R takes the place of the straight side between
                // pt2 and pt3.
                bottomFlange.DrawArc(pt2, pt3 , R, false);
            }
            else
            {
                bottomFlange.DrawLine(pt2,  pt3);
            }
            bottomFlange.DrawLine(pt3 ,  pt4); 
            
            bottomFlange.DrawLine(pt4,  pt1);

            regions.Add(bottomFlange);
        }
   
  
  
}
}
