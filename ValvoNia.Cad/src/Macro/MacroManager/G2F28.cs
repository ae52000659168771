/*
 * Draws a closed front-web outline whose sloped edge can end in a fillet of radius R, together
 * with a five-sided top-flange outline. The web region takes WebThickness + WebRadius as its third
 * constructor argument. The flange region is built with no link to the web region. Both regions
 * are then appended to this.regions.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F28")]
    sealed class G2F28 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Data

            MacroRegion fw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, this.WebThickness +
                                                                                         this.WebRadius);

            MacroRegion tf0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            Point2D D3 = new Point2D(this.A, this.Height - this.TopFlangeThickness);

            Point2D C0 = new Point2D(this.A, this.Height - this.B);

            // D1 lies on the line from (0, Height - D) to (A, Height - B) at x = E; e.g. Height =
            // 200, D = 40, B = 20, A = 100, E = 50 gives y = 10 + 160 = 170.
            Point2D D1 = new Point2D(this.E, (this.D - B)*E/A + this.Height - this.D);

            Point2D A0 = new Point2D(0, this.Height - this.D - this.C);
            Point2D B1 = new Point2D(0, this.Height - TopFlangeThickness);

            Point2D A1 = new Point2D(0, 0);
            Point2D A2 = new Point2D(this.A, 0);

            Point2D E0 = new Point2D(this.A - this.G, this.F);
            Point2D E1 = new Point2D(this.A - this.G + this.H, this.BottomFlangeWidth);
            Point2D B0 = new Point2D(0, this.BottomFlangeWidth);

            // C0 is used only as the corner that GetArcFromLines rounds. The arc's own Radius is
            // passed to DrawArc, and its end points join D3 and D1 into the chain.
            if (R > 0)
            {
                var arc = MacroRegion.GetArcFromLines(D1, C0, D3, R);
                fw.DrawLine(D3, arc.EndPoint);
                fw.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                fw.DrawLine(arc.StartPoint, D1);
            }
            else
            {
                fw.DrawLine(D3, D1);
            }

            fw.DrawLine(D1, A0);
            fw.DrawLine(A0, B1);
            fw.DrawLine(B1, D3);

            // The flange outline runs A1, A2, E0, E1, B0 and back to A1. Its right side is the
            // slanted edge from (A - G, F) to (A - G + H, BottomFlangeWidth).
            tf0.DrawLine(A1, A2);
            tf0.DrawLine(A2, E0);
            tf0.DrawLine(E0, E1);
            tf0.DrawLine(E1, B0);
            tf0.DrawLine(B0, A1);

            this.regions.Add(fw);
            this.regions.Add(tf0);
        }
        #endregion
    }
}
