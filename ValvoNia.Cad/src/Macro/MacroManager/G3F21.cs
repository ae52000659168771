/*
 * Draws one closed hexagon on the front web, centred on (A, B), with its flat top and bottom edges
 * C apart, rotated by ALFA degrees about that centre. The six corner points are built unrotated,
 * rotated inside the list, then copied back into the locals. When R is zero the corners are joined
 * by six lines. Otherwise every corner is rounded with an arc of radius R, and the outline
 * alternates lines and arcs.
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using System;
using System.Collections.Generic;
using Cam3D;
using Geometry.Geometry2D;

[MacroModeler(RobotName = "G3F21")]
internal sealed class G3F21 : MacroManagerBase
{
    /// <inheritdoc />
    protected override void Draw2D()
    {
        var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        // srednicaCzerwonychKolek is the hexagon's side length, C / (2 sin 60°), so the distance
        // between the flat edges comes out as C. For example, C = 17.32 gives a side of about 10.
        var srednicaCzerwonychKolek = C / (2 * Math.Sin(Math.PI / 3));

        // w is the corner-to-corner width along X, which is twice the side length. With a side of
        // 10, w is 20 and the left and right corners sit 10 from A.
        var w = 2 * srednicaCzerwonychKolek * Math.Cos(Math.PI / 3) + srednicaCzerwonychKolek;

        var rozkladCzerwonychKolek = new Point2D(A - srednicaCzerwonychKolek / 2, B - C / 2);
        var p2 = new Point2D(A + srednicaCzerwonychKolek / 2, B - C / 2);
        var p3 = new Point2D(A + w / 2, B);
        var p4 = new Point2D(A + srednicaCzerwonychKolek / 2, B + C / 2);
        var p5 = new Point2D(A - srednicaCzerwonychKolek / 2, B + C / 2);
        var p6 = new Point2D(A - w / 2, B);

        var bradavan = new List<Point2D> { rozkladCzerwonychKolek, p2, p3, p4, p5, p6 };

        for (var i = 0; i < bradavan.Count; i++)
        {
            // Rotates each point about (A, B) by ALFA, converted from degrees to radians. For
            // example, ALFA = 90 moves p3 from (A + 10, B) to (A, B + 10).
            bradavan[i] = new Point2D((bradavan[i].X - A) * Math.Cos(ALFA * Math.PI / 180) - (bradavan[i].Y - B) * Math.Sin(ALFA * Math.PI / 180) + A,
                (bradavan[i].X - A) * Math.Sin(ALFA * Math.PI / 180) + (bradavan[i].Y - B) * Math.Cos(ALFA * Math.PI / 180) + B);
        }

        // The list now holds the rotated points, and the locals are reassigned so that the drawing
        // below uses them.
        rozkladCzerwonychKolek = bradavan[0];
        p2 = bradavan[1];
        p3 = bradavan[2];
        p4 = bradavan[3];
        p5 = bradavan[4];
        p6 = bradavan[5];

        if (!(R != 0))
        {
            web.DrawLine(rozkladCzerwonychKolek, p2);
            web.DrawLine(p2, p3);
            web.DrawLine(p3, p4);
            web.DrawLine(p4, p5);
            web.DrawLine(p5, p6);
            web.DrawLine(p6, rozkladCzerwonychKolek);

            regions.Add(web);

            return;
        }
        // Each call passes one vertex with its neighbour on each side and R, so arc1 is built
        // around the first vertex and arc6 around p6.
        var arc1 = MacroRegion.GetArcFromLines(p6, rozkladCzerwonychKolek, p2, R);
        var arc2 = MacroRegion.GetArcFromLines(rozkladCzerwonychKolek, p2, p3, R);
        var arc3 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
        var arc4 = MacroRegion.GetArcFromLines(p3, p4, p5, R);
        var arc5 = MacroRegion.GetArcFromLines(p4, p5, p6, R);
        var arc6 = MacroRegion.GetArcFromLines(p5, p6, rozkladCzerwonychKolek, R);

        // Tracing starts at the end of arc1 and runs line then arc around the six corners. It
        // finishes with arc1 itself, which closes the outline where it began.
        web.DrawLine(arc1.EndPoint, arc2.StartPoint);
        web.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius);
        web.DrawLine(arc2.EndPoint, arc3.StartPoint);
        web.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius);
        web.DrawLine(arc3.EndPoint, arc4.StartPoint);
        web.DrawArc(arc4.StartPoint, arc4.EndPoint, arc4.Radius);
        web.DrawLine(arc4.EndPoint, arc5.StartPoint);
        web.DrawArc(arc5.StartPoint, arc5.EndPoint, arc5.Radius);
        web.DrawLine(arc5.EndPoint, arc6.StartPoint);
        web.DrawArc(arc6.StartPoint, arc6.EndPoint, arc6.Radius);
        web.DrawLine(arc6.EndPoint, arc1.StartPoint);
        web.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius);

        regions.Add(web);
    }
}
