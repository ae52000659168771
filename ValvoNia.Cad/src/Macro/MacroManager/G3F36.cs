/*
 * Outlines one triangle on the top flange plane and adds it as a single region; the profile's
 * section type decides whether its base lies on the far edge or the near edge.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = nameof(G3F36))]
    internal sealed class G3F36 : MacroManagerBase
    {
        /// <summary>
        /// Draws a triangular cut-out on the flange plane.
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion flg = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);

            Point2D p = new Point2D(A, BottomFlangeWidth);
            if (macro.Part.GetProfile().Type == Cam3D.SectionType.I)
            {
                Point2D p1 = new Point2D(A + C, BottomFlangeWidth);
                // B is an absolute X for the apex, not an offset from A.
                Point2D p2 = new Point2D(B, BottomFlangeWidth - D);
                
                
                flg.DrawLine(p, p1);
                flg.DrawLine(p1, p2);
                flg.DrawLine(p2, p);
            }
            else
            {
                // Other sections mirror the triangle onto the near edge, so with D = 20 the apex
                // lies at Y 20.
                Point2D p1 = new Point2D(A, 0);
                Point2D p2 = new Point2D(A + C, 0);
                Point2D p3 = new Point2D(B, D);
                flg.DrawLine(p1, p2);
                flg.DrawLine(p2, p3);
                flg.DrawLine(p3, p1);
            }
            regions.Add(flg);
        }
    }
}
