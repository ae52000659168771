/*
 * Cuts a six-sided opening in the front web centred at (A, B), rotates it by ALFA degrees about
 * that centre and, when R is not zero, rounds every corner with a radius R arc. The corners start
 * unrotated, with the left and right tips D apart on the centre line and the top and bottom edges
 * E long and C apart. They are rotated in a list and copied back into the locals. Each fillet is
 * found from a corner and its two neighbours, and the outline alternates fillets with the lines
 * between them.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F29")]
    internal sealed class G3F29 : MacroManagerBase
    {
        //N3=Izrez na web-u
        protected override void Draw2D()
        {
            Point2D point2D;
            Point2D point2D1;
            Point2D topLeft;
            Point2D topLeft2D;
            Point2D point2D2;
            Point2D point2D3;
            MacroRegion webM;
            List<Point2D> p2ds;
            Arc2D flange12;
            Arc2D web;
            Arc2D flange11;
            Arc2D flange121;
            Arc2D arc2D;
            Arc2D webM1;

            webM = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            point2D = new Point2D(A - E / 2, B - C / 2);
            point2D1 = new Point2D(A + E / 2, B - C / 2);
            point2D2 = new Point2D(A + D / 2, B);
            point2D3 = new Point2D(A + E / 2, B + C / 2);
            topLeft = new Point2D(A - E / 2, B + C / 2);
            topLeft2D = new Point2D(A - D / 2, B);
            p2ds = new List<Point2D>
            {
                point2D,
                point2D1,
                point2D2,
                point2D3,
                topLeft,
                topLeft2D
            };

            // This is a counterclockwise rotation about (A, B), with ALFA converted from degrees
            // to radians; with the centre at the origin and ALFA 90, the corner (5, -3) moves to
            // (3, 5).
            for (int i = 0; i < p2ds.Count; i++)
            {
                p2ds[i] = new Point2D(
                    ((p2ds[i].X - A) * Math.Cos(ALFA * Math.PI / 180.0)) - ((p2ds[i].Y - B) *
                    Math.Sin(ALFA * Math.PI / 180.0)) + A,
                    ((p2ds[i].X - A) * Math.Sin(ALFA * Math.PI / 180.0)) +
                    ((p2ds[i].Y - B) * Math.Cos(ALFA * Math.PI / 180.0)) + B);
            }

            // The loop replaced the list entries with new points, so the locals still hold the
            // unrotated corners until they are reassigned here, and the fillets below need the
            // rotated ones.
            point2D = p2ds[0];
            point2D1 = p2ds[1];
            point2D2 = p2ds[2];
            point2D3 = p2ds[3];
            topLeft = p2ds[4];
            topLeft2D = p2ds[5];
            // Each call gets the previous corner, the corner itself and the next corner, so
            // flange12 rounds the first corner, web the second, and so on around to flange121 at
            // the sixth.
            flange12 = MacroRegion.GetArcFromLines(topLeft2D, point2D, point2D1, R);
            web = MacroRegion.GetArcFromLines(point2D, point2D1, point2D2, R);
            flange11 = MacroRegion.GetArcFromLines(point2D1, point2D2, point2D3, R);
            arc2D = MacroRegion.GetArcFromLines(point2D2, point2D3, topLeft, R);
            webM1 = MacroRegion.GetArcFromLines(point2D3, topLeft, topLeft2D, R);
            flange121 = MacroRegion.GetArcFromLines(topLeft, topLeft2D, point2D, R);

            // An exact zero radius draws the sharp hexagon; any other value draws the filleted
            // outline, where each line runs from the end of one corner's arc to the start of the
            // next.
            if (R == 0)
            {
                webM.DrawLine(point2D, point2D1, 0, 0, 0, 0);
                webM.DrawLine(point2D1, point2D2, 0, 0, 0, 0);
                webM.DrawLine(point2D2, point2D3, 0, 0, 0, 0);
                webM.DrawLine(point2D3, topLeft, 0, 0, 0, 0);
                webM.DrawLine(topLeft, topLeft2D, 0, 0, 0, 0);
                webM.DrawLine(topLeft2D, point2D, 0, 0, 0, 0);
            }
            else
            {
                webM.DrawLine(flange12.EndPoint, web.StartPoint, 0, 0, 0, 0);
                webM.DrawArc(web.StartPoint, web.EndPoint, web.Radius, false, 0, 0, 0, 0);
                webM.DrawLine(web.EndPoint, flange11.StartPoint, 0, 0, 0, 0);
                webM.DrawArc(flange11.StartPoint, flange11.EndPoint, flange11.Radius, false, 0, 0, 0, 0);
                webM.DrawLine(flange11.EndPoint, arc2D.StartPoint, 0, 0, 0, 0);
                webM.DrawArc(arc2D.StartPoint, arc2D.EndPoint, arc2D.Radius, false, 0, 0, 0, 0);
                webM.DrawLine(arc2D.EndPoint, webM1.StartPoint, 0, 0, 0, 0);
                webM.DrawArc(webM1.StartPoint, webM1.EndPoint, webM1.Radius, false, 0, 0, 0, 0);
                webM.DrawLine(webM1.EndPoint, flange121.StartPoint, 0, 0, 0, 0);
                webM.DrawArc(flange121.StartPoint, flange121.EndPoint, flange121.Radius, false, 0, 0, 0, 0);
                webM.DrawLine(flange121.EndPoint, flange12.StartPoint, 0, 0, 0, 0);
                webM.DrawArc(flange12.StartPoint, flange12.EndPoint, flange12.Radius, false, 0, 0, 0, 0);
            }

            regions.Add(webM);
        }
    }
}
