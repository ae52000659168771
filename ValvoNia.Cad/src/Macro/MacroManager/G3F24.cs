/*
 * Draws a slot on the front web with a square left end at X = A and a round right end of radius R.
 * It also adds a separate circle region, sized by D, centred on the middle of the square end. Y
 * values are taken down from Height, so B is the depth of the slot's centre line below the top.
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using Cam3D;
using Geometry.Geometry2D;

[MacroModeler(RobotName = "G3F24")]
internal sealed class G3F24 : MacroManagerBase
{
    /// <inheritdoc />
    protected override void Draw2D()
    {
        var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var hole1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

        //włożony prostokąt (z promieniami)
        var holeCenter = new Point2D(A, Height - B);
        // The straight edges lie R above and below the centre line. For example, Height = 200, B =
        // 50 and R = 10 put them at Y 160 and 140 around a centre at 150.
        var p2Koniec = new Point2D(A, Height - (B - R));
        var p1Koniec = new Point2D(A + C, Height - (B - R));
        var arcMiddle = new Point2D(A + C + R, Height - B);
        var arc1Stop = new Point2D(A + C, Height - (B + R));
        var p3Koniec = new Point2D(A, Height - (B + R));

        hole1.DrawCircle(holeCenter, D, 0, 0.0, 0.0, 0.0);

        web.DrawLine(p2Koniec, p1Koniec);
        // The round end is split into two arcs that meet at its rightmost point, C + R to the
        // right of A.
        web.DrawArc(arcMiddle, p1Koniec, R);
        web.DrawArc(arc1Stop, arcMiddle, R);
        web.DrawLine(arc1Stop, p3Koniec);
        web.DrawLine(p3Koniec, p2Koniec);

        regions.Add(web);
        regions.Add(hole1);
    }
}
