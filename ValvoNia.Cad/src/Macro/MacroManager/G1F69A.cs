/*
 * Draws two outlines from the bottom-left origin, each A long from x = 0 with its far corner
 * rounded by radius R. On the web the outline spans from BottomFlangeThickness up to C; on the
 * flange it spans from BottomFlangeWidth down by B. Both are added to regions, web first.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F69A")]
    internal sealed class G1F69A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D A1 = new Point2D(0, BottomFlangeThickness);
            Point2D B1 = new Point2D(A, BottomFlangeThickness);
            Point2D C1 = new Point2D(A, C - R);
            Point2D D1 = new Point2D(A - R, C);
            Point2D E1 = new Point2D(0, C);

            MacroRegion Contorno = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Contorno.DrawLine(A1, B1);
            Contorno.DrawLine(B1, C1);
            // With R at 0, C1 and D1 coincide, as do H1 and I1 below, so skipping the arc keeps
            // each outline closed.
            if (R != 0) Contorno.DrawArc(C1, D1, R);
            Contorno.DrawLine(D1, E1);
            Contorno.DrawLine(E1, A1);

            MacroRegion Flg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            Point2D F1 = new Point2D(0, BottomFlangeWidth);
            Point2D G1 = new Point2D(A, BottomFlangeWidth);
            Point2D H1 = new Point2D(A, BottomFlangeWidth - B + R);
            Point2D I1 = new Point2D(A - R, BottomFlangeWidth - B);
            Point2D J1 = new Point2D(0, BottomFlangeWidth - B);
            Flg.DrawLine(F1, G1);
            Flg.DrawLine(G1, H1);
            if (R != 0) Flg.DrawArc(I1, H1, R);
            Flg.DrawLine(I1, J1);
            Flg.DrawLine(J1, F1);

            regions.Add(Contorno);
            regions.Add(Flg);
        }
    }
}
