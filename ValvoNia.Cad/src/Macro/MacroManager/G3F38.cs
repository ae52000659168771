/*
 * Builds the G3F38 contour as two closed outlines, each in its own MacroRegion: a triangle on the
 * front web and a rectangle on the top flange. They are added to regions in that order, front web
 * first. Every vertex comes from the macro parameters.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// G3F38 modeler
    /// </summary>
    [MacroModeler(RobotName = "G3F38")]
    internal sealed class G3F38 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flangeTopRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb);
            MacroRegion flangeBottomRegion;

            // P6, P1, P7 and P2 form a rectangle spanning x from A to A+C and y from 0 to
            // BottomFlangeWidth; e.g. A=10, C=20 and width 50 give 10..30 by 0..50.
            var P1 = new Point2D(this.A + this.C, 0);
            var P2 = new Point2D(this.A, this.BottomFlangeWidth);
            var P3 = new Point2D(this.A, this.Height - this.BottomFlangeThickness);
            var P4 = new Point2D(this.A + this.C, this.Height - this.BottomFlangeThickness);
            var P5 = new Point2D(this.B, this.BottomFlangeThickness + D);
            var P6 = new Point2D(this.A, 0.0);
            var P7 = new Point2D(this.A + this.C, this.BottomFlangeWidth);

            //in questo modo ho sempre tutto partendo da 0
            flangeTopRegion.DrawLine(P3, P4); //verso top
            flangeTopRegion.DrawLine(P4, P5);

            flangeBottomRegion = new MacroRegion(Cam3D.PartPlane.TopFlange);
            flangeBottomRegion.DrawLine(P6, P1);
            flangeBottomRegion.DrawLine(P1, P7);
            flangeBottomRegion.DrawLine(P7, P2);
            flangeBottomRegion.DrawLine(P2, P6);

            // Closes the front-web triangle P3, P4, P5 begun above; the flange region built in
            // between is a separate object.
            flangeTopRegion.DrawLine(P5, P3);

            regions.Add(flangeTopRegion);
            regions.Add(flangeBottomRegion);
        }
    }
}
