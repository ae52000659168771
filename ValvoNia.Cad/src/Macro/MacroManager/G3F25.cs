/*
 * Draws a slot on the front web whose round end of radius R is on the left, with its leftmost
 * point at X = A - R. The square end is at X = A + C. A separate circle region sized by D is added
 * as well. Y is measured down from Height, so the straight edges sit at Height - (B - R) and
 * Height - (B + R).
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using Cam3D;
using Geometry.Geometry2D;

[MacroModeler(RobotName = "G3F25")]
internal sealed class G3F25 : MacroManagerBase
{
    /// <inheritdoc />
    protected override void Draw2D()
    {
        var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var hole1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

        //włożony prostokąt (z promieniami)
        var arcMiddle = new Point2D(A - R, Height - B);
        var p3Koniec = new Point2D(A, Height - (B - R));
        var p2Koniec = new Point2D(A + C, Height - (B - R));
        // The circle centre sits at the midpoint of the square end, not in the middle of the slot.
        var holeCenter = new Point2D(A + C, Height - B);
        var p1Koniec = new Point2D(A + C, Height - (B + R));
        var arc1StartP4Koniec = new Point2D(A, Height - (B + R));

        hole1.DrawCircle(holeCenter, D, 0, 0.0, 0.0, 0.0);

        // The two arcs meet at arcMiddle, the leftmost point, R to the left of where the straight
        // edges begin at X = A.
        web.DrawArc(p3Koniec, arcMiddle, R);
        web.DrawLine(p3Koniec, p2Koniec);
        web.DrawLine(p2Koniec, p1Koniec);
        web.DrawLine(p1Koniec, arc1StartP4Koniec);
        web.DrawArc(arcMiddle, arc1StartP4Koniec, R);

        regions.Add(web);
        regions.Add(hole1);
    }
}
