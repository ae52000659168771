/*
 * Draws two closed rectangles, one on the bottom flange and one on the front web, each starting at
 * x = 0 and centred on the part's mid-line plus an offset, and adds the web rectangle to regions
 * first.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F68")]
    internal sealed class G1F68 : MacroManagerBase
    {
        protected override void Draw2D()
        {

            #region Disegno

            MacroRegion Contorno = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
            MacroRegion Flg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            // The flange rectangle is D long and E tall, centred at BottomFlangeWidth / 2 + F:
            // width 200, E 20 and F 10 give y from 100 to 120. The web rectangle uses A, B and C
            // against Height in the same way.
            Point2D A1 = new Point2D(0, BottomFlangeWidth / 2 - E / 2 + F);
            Point2D B1 = new Point2D(D, BottomFlangeWidth / 2 - E / 2 + F);
            Point2D C1 = new Point2D(D, BottomFlangeWidth / 2 + E / 2 + F);
            Point2D D1 = new Point2D(0, BottomFlangeWidth / 2 + E / 2 + F);

            Point2D A2 = new Point2D(0, Height / 2 - B / 2 + C);
            Point2D B2 = new Point2D(A, Height / 2 - B / 2 + C);
            Point2D C2 = new Point2D(A, Height / 2 + B / 2 + C);
            Point2D D2 = new Point2D(0, Height / 2 + B / 2 + C);

            Flg.DrawLine(A1, B1);
            Flg.DrawLine(B1, C1);
            Flg.DrawLine(C1, D1);
            Flg.DrawLine(D1, A1);

            Contorno.DrawLine(A2, B2);
            Contorno.DrawLine(B2, C2);
            Contorno.DrawLine(C2, D2);
            Contorno.DrawLine(D2, A2);

            regions.Add(Contorno);
            regions.Add(Flg);
            #endregion
        }
    }
}
