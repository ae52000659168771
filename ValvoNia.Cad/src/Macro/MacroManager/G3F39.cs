/*
 * Builds one closed front-web contour from an eight-point outline that is symmetric about x=F and
 * has its base edge at y=G. The outline is rotated by ALFA degrees about (F, G) and four of its
 * corners are then rounded. The points are rotated inside a list and copied back before any arc is
 * computed, so the arcs follow the rotated corners. The outline is drawn as lines and arcs that
 * link each arc's end points to the next.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// G3F39 modeler
    /// </summary>
    [MacroModeler(RobotName = "G3F39")]
    internal sealed class G3F39 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flangeTopRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb);

            // The base edge P1-P2 is A wide and centred on F. P3 and P8 sit B above it, P4 and P7
            // step in by D at that height, and P5 and P6 step in by H at height C.
            Point2D P1 = new Point2D(this.F - (this.A / 2), this.G);
            Point2D P2 = new Point2D(this.F + (this.A / 2), this.G);
            Point2D P3 = new Point2D(this.F + (this.A / 2), this.G + this.B);
            Point2D P4 = new Point2D(this.F + (this.A / 2) - this.D, this.G + this.B);
            Point2D P5 = new Point2D(this.F + (this.A / 2) - this.H, this.G + this.C);

            Point2D P6 = new Point2D(this.F - (this.A / 2) + this.H, this.G + this.C);
            Point2D P7 = new Point2D(this.F - (this.A / 2) + this.D, this.G + this.B);
            Point2D P8 = new Point2D(this.F - (this.A / 2), this.G + this.B);

            //in questo modo ho sempre tutto partendo da 0

            List<Point2D> vertices = new List<Point2D> ( new Point2D[] { P1, P2, P3, P4, P5, P6, P7, P8, })  ;

            //defining center point
            double cx = this.F;
            double cy = this.G;

            //defining angle in radians
            double angle = ALFA * Math.PI / 180d;

            // Standard rotation about (cx, cy): e.g. ALFA=90 moves P2 from (F+A/2, G) to (F,
            // G+A/2), while the base midpoint (F, G) stays fixed.
            for (int i = 0; i < vertices.Count; i++) 
            {
                //rotating point
                vertices[i] = new Point2D(
                (vertices[i].X - cx) * Math.Cos(angle) - (vertices[i].Y - cy) * Math.Sin(angle) + cx,
                (vertices[i].X - cx) * Math.Sin(angle) + (vertices[i].Y - cy) * Math.Cos(angle) + cy
                );
            }

            P1 = vertices[0];
            P2 = vertices[1];
            P3 = vertices[2];
            P4 = vertices[3];
            P5 = vertices[4];
            P6 = vertices[5];
            P7 = vertices[6];
            P8 = vertices[7];

            // Each arc is built from three consecutive outline points and a radius, with P4, P5,
            // P6 and P7 as the middle points, using E for P4 and P7 and R for P5 and P6. The
            // triples for radius2 and radius3 run backwards, so the path below reaches them at
            // EndPoint and leaves from StartPoint.
            Arc2D radius1 = MacroRegion.GetArcFromLines(P3, P4, P5, E);
            Arc2D radius2 = MacroRegion.GetArcFromLines(P6, P5, P4, R);
            Arc2D radius3 = MacroRegion.GetArcFromLines(P7, P6, P5, R);
            Arc2D radius4 = MacroRegion.GetArcFromLines(P6, P7, P8, E);

            flangeTopRegion.DrawLine(P1, P2);
            flangeTopRegion.DrawLine(P2, P3);
            flangeTopRegion.DrawLine(P3, radius1.StartPoint);
            flangeTopRegion.DrawArc(radius1.StartPoint, radius1.EndPoint, radius1.Radius);
            flangeTopRegion.DrawLine(radius1.EndPoint, radius2.EndPoint);
            flangeTopRegion.DrawArc(radius2.StartPoint, radius2.EndPoint, radius2.Radius);
            flangeTopRegion.DrawLine(radius2.StartPoint, radius3.EndPoint);
            flangeTopRegion.DrawArc(radius3.StartPoint, radius3.EndPoint, radius3.Radius);
            flangeTopRegion.DrawLine(radius3.StartPoint, radius4.StartPoint);
            flangeTopRegion.DrawArc(radius4.StartPoint, radius4.EndPoint, radius4.Radius);
            flangeTopRegion.DrawLine(radius4.EndPoint, P8);
            flangeTopRegion.DrawLine(P8, P1);

            regions.Add(flangeTopRegion);
            return;
        }


    }
}
