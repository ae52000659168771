/*
 * Draw2D draws two closed outlines from straight lines only and adds them to regions in this
 * order: a ten-point outline on the front web and a five-point outline on the bottom flange, whose
 * region is built with frontWeb passed in. The web outline is symmetric about mid-height, with pt7
 * to pt10 mirroring pt4 to pt1. ALFA and BETA are converted from degrees to radians before Tan is
 * applied.
 */
using System;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace  ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F110")]
    sealed class G1F110 : MacroManagerBase
    {
 
        protected override void Draw2D()
        {
            // Example: thickness 20, C 5 and D 3 give an offset of 12, which is the rise from pt2
            // to pt3.
            double offset = BottomFlangeThickness - C - D;

            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft)  ;
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            
            Point2D pt1 = new Point2D(0,0); ;
            // The x shift is offset·tan(ALFA). With offset 12 and ALFA 45 it is 12, so pt2 sits at
            // A + 12 and the edge back to (A, offset) leans 45° from vertical.
            Point2D pt2 = new Point2D(A + offset * System.Math.Tan(ALFA * Math.PI / 180), 0.0d);
            Point2D pt3 = new Point2D(A, offset);
            Point2D pt4 = new Point2D(A, BottomFlangeThickness - D);
            // pt5 and pt6 share the x A + D·tan(BETA), so the edge between them is vertical.
            Point2D pt5 = new Point2D(A + D * System.Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            Point2D pt6 = new Point2D(A + D * System.Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            // pt7 lies D above Height minus the thickness, mirroring pt4, which lies D below the
            // thickness.
            Point2D pt7 = new Point2D(A, Height - BottomFlangeThickness + D);
            Point2D pt8 = new Point2D(A, Height - BottomFlangeThickness + C + D);
            Point2D pt9 = new Point2D(A + offset * System.Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D pt10 = new Point2D(0, Height); 

            Point2D pt11 = new Point2D(0, 0);
            Point2D pt12 = new Point2D(B + offset * System.Math.Tan(ALFA * Math.PI / 180), 0.0d);
            // pt13 sits at mid-width with x offset·tan(ALFA). pt12 is shifted from B and pt14 from
            // A, so the two halves match only when A equals B.
            Point2D pt13 = new Point2D(offset * System.Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2);
            Point2D pt14 = new Point2D(A + offset * System.Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
            Point2D pt15 = new Point2D(0, BottomFlangeWidth);  

            frontWeb.DrawLine(pt1,  pt2);
            frontWeb.DrawLine(pt2, pt3);
            frontWeb.DrawLine(pt3,  pt4);
            frontWeb.DrawLine(pt4,  pt5);
            frontWeb.DrawLine(pt5,  pt6);
            frontWeb.DrawLine(pt6,  pt7);
            frontWeb.DrawLine(pt7,  pt8);
            frontWeb.DrawLine(pt8,  pt9);
            frontWeb.DrawLine(pt9,  pt10);
            frontWeb.DrawLine(pt10, pt1);  

            bottomFlange.DrawLine(pt11,  pt12);
            bottomFlange.DrawLine(pt12,  pt13);
            bottomFlange.DrawLine(pt13,  pt14);
            bottomFlange.DrawLine(pt14,  pt15);
            bottomFlange.DrawLine(pt15,  pt11);

            regions.Add(frontWeb);
            regions.Add(bottomFlange);
        }
    
  
  
}
}
