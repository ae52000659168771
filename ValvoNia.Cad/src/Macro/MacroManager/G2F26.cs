/*
 * Draws a front-web outline with one quarter-arc corner, a row of circles cut from the web, and
 * one straight line on the top flange. Each circle gets its own front-web region. The circle
 * regions are appended before the outline and flange regions.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F26")]
    sealed class G2F26 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Data

            MacroRegion fw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion tf0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, fw);

            Point2D C0 = new Point2D(0, Height - D);
            Point2D B0 = new Point2D(A - E - C, Height - D);
            Point2D B1 = new Point2D(A - C, Height - B);
            // B2 and B3 lie R to either side of the corner (A, Height - B), so the arc between
            // them rounds that corner by a quarter turn.
            Point2D B2 = new Point2D(A - R, Height - B);
            Point2D B3 = new Point2D(A, Height - B + R);
            Point2D D0 = new Point2D(A, Height);
            Point2D A0 = new Point2D(0, Height);

            fw.DrawLine(C0, B0);
            fw.DrawLine(B0, B1);
            fw.DrawLine(B1, B2);
            fw.DrawArc(B2, B3, R, false);
            fw.DrawLine(B3, D0);
            fw.DrawLine(D0, A0);
            fw.DrawLine(A0, C0);

            // Circle i is centred at B0.X - F - i * G on the line y = B0.Y. For example, H = 3
            // gives three circles at offsets F, F + G and F + 2G to the left of B0, and H ≤ 0
            // gives none.
            for (int i = 0; i < H; i++)
            {
                MacroRegion br = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                br.DrawCircle(B0.X - F - i * G, B0.Y, S);
                this.regions.Add(br);
            }

            // The flange line runs at x = A, the web's right edge, across the full width from 0 to
            // BottomFlangeWidth.
            tf0.DrawLine(D0.X, 0, D0.X, BottomFlangeWidth);

            this.regions.Add(fw);
            this.regions.Add(tf0);
            #endregion
        }
    }
}
