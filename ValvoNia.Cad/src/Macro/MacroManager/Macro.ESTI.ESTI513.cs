/*
 * Builds the four 2D cut regions of the ESTI513 macro: a rounded corner and a sloped triangle at
 * the bottom of the front web, and a triangular notch at its top plus one flange line placed
 * relative to that notch's region. Each region is created, filled with segments and then appended
 * to regions in a fixed order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "ESTI513")]
    internal sealed class ESTI513 :MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion web = new MacroRegion(PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion web2;
            MacroRegion topFlange2;
            MacroRegion topFlange;
            Point2D p1, p2, p3, p4, p5, p6, p7, p8, p9;
            p1 = new Point2D(0, 0);
            p8 = new Point2D(0, Height);
            topFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, Height);
            p2 = new Point2D(0,WebThickness/2);
            p6 = new Point2D(0, -WebThickness/2);
            p3 =new Point2D(0,R);
            p4 = new Point2D(R,0);
            web2=new MacroRegion(PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            p5 = new Point2D();
            topFlange2 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, web2);

            // ALFA and BETA are in degrees and are converted to radians inline; e.g. ALFA = 45
            // with WebThickness = 10 gives p5 = (10, 5). When ALFA is exactly 0 neither branch
            // runs, and p5 keeps its default-constructed value.
            if (ALFA > 0)
            {
                p5 = new Point2D(WebThickness*Math.Tan(ALFA*Math.PI/180),WebThickness/2);
            }
            
            if (ALFA < 0)
            { 
                p5 = new Point2D(WebThickness*Math.Tan(-ALFA*Math.PI/180), -WebThickness/2);
            }

            p7 = new Point2D(0, Height - TopFlangeThickness);
            // p9 sits on the top edge, offset by TopFlangeThickness times tan(BETA), so p7, p8 and
            // p9 form a closed triangle.
            p9 = new Point2D(TopFlangeThickness*Math.Tan(BETA*Math.PI/180), Height);
            web.DrawLine(p1, p3);
            web.DrawArc(p4, p3, R, false);
            web.DrawLine(p4, p1);
            topFlange.DrawLine(p6, p2);
            topFlange.DrawLine(p2, p5);
            topFlange.DrawLine(p5, p6);
            web2.DrawLine(p7, p8);
            web2.DrawLine(p8, p9);
            web2.DrawLine(p9, p7);
            topFlange2.DrawLine(p9.X, -WebThickness/2, p9.X, TopFlangeWidth);
            regions.Add(web);
            regions.Add(topFlange);
            regions.Add(web2);
            regions.Add(topFlange2);
        }
    }
}
