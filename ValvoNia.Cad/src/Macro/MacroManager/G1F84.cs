using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Builds a web outline of height C plus 2*D centred at height B, and a bottom-flange marking
    /// line that spans the web and its radii.
    /// </summary>
    [MacroModeler(RobotName = "G1F84")]
    internal sealed class G1F84 : MacroManagerBase
    {
        /// <summary>
        /// Implementacion del dibujado 2D de la macro.
        /// A - AnchoAla, B - PosCentroSolrozo, C - AltoSolrozo, D - EspesorAlaInf, E - InclinAlaInf.
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion Region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion Region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Region1);
            Point2D P1 = new Point2D(0, B - C / 2 - D);
            Point2D P3 = new Point2D(A, B - C / 2);
            Point2D P4 = new Point2D(A, B + C / 2);
            Point2D P6 = new Point2D(0, B + C / 2 + D);
            Region1.DrawLine(P1, P3, 0, 0, 0, 0);
            // When R is zero a straight segment joins P3 to P4, which closes the right side of the
            // outline.
            if (R != 0)
                Region1.DrawArc(P3, P4, R, false, 0, 0, 0, 0);
            else
                Region1.DrawLine(P3, P4, 0, 0, 0, 0);
            Region1.DrawLine(P4, P6, 0, 0, 0, 0);
            Region1.DrawLine(P6, P1, 0, 0, 0, 0);

            // This is the web zone centred across the flange. For example, with BottomFlangeWidth
            // 100, WebThickness 10 and WebRadius 5, it runs from 40 to 60.
            Region2.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius, 0, 0, 0, 0);

            regions.Add(Region1);
            regions.Add(Region2);
        }
    }
}
