using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "CUTI01")]
    internal sealed class ESTI515 : MacroManagerBase
    {


        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var web2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point2D p0, p1, p2, p3, p4, p5, p6, p7;
            p0 = new Point2D(0, 0);
            p3 = new Point2D(A+B+C,0);
            p4 = new Point2D(A+B,D);
            p2 = new Point2D(A,D);
            p1 = new Point2D(E+F+G, Height);
            p7 = new Point2D(E + F, Height - H);
            p6 = new Point2D(E, Height -H);
            p5 = new Point2D(0,Height);
            Arc2D arc1,arc2;

            web.DrawLine(p0,p3);
            // If GetArcFromLines returns null, the corner at p4 stays sharp and both segments are
            // drawn directly. Otherwise the straight edges stop at the arc's end points.
            arc1 = MacroRegion.GetArcFromLines(p3,p4,p2,R);
            if(arc1 != null)
            {
                web.DrawLine(p3, arc1.StartPoint);
                web.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                web.DrawLine(arc1.EndPoint, p2);
            }
            else
            {
                web.DrawLine(p3,p4);
                web.DrawLine(p4,p2);
            }
            web.DrawLine(p2,p6);
            arc2 = MacroRegion.GetArcFromLines(p6,p7,p1,S /*raggio*/);
            if(arc2 != null)
            {
                web.DrawLine(p6,arc2.StartPoint);
                web.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius,false);
                web.DrawLine(arc2.EndPoint, p1);
            }
            else
            {
                web.DrawLine(p6,p7);
                web.DrawLine(p7,p1);
            }
            web.DrawLine(p1,p5);
            web.DrawLine(p5,p0);
            if(BETA < 0.0001 && I < 0.0001 && J < 0.0001)
            {
                web2.DrawLine(p6,p2,ALFA,BETA,I,J);
            }
            else
            {
                // angle is the tilt of p2–p6 measured from vertical. E.g. A = 50, E = 30, Height =
                // 200, H = 40 and D = 60 give tan(angle) = 0.2, p10 = (56, 30) and p11 = (26,
                // 180).
                var angle = Math.Atan(Math.Abs(A - E)/ Math.Abs(Height - H - D));
                Point2D p10, p11;
                p10 = new Point2D(p2.X + D/2 * Math.Tan(angle), p2.Y - D/2);
                p11 = new Point2D(p6.X - H / 2 * Math.Tan(angle), p6.Y + H / 2);
                // Position changes only the drawing direction: Initial runs from p10 to p11, and
                // any other position reverses it.
                if(this.macro.GetPosition()==PartMacroPosition.Initial)
                {
                    web2.DrawLine(p10 , p11, ALFA, BETA, I, J);
                }
                else
                {
                    web2.DrawLine(p11, p10, ALFA, BETA, I, J);
                }
            }
            regions.Add(web);
            regions.Add(web2);
        }
    }
}
