/*
 * Draws one open profile as a single front-web region: from the origin to (B, D), then two extra
 * segments through (B+G, D-L) and (B+G+H, D-L+I), then to (Length minus A, C) straight or as a
 * radius-R arc, and down to (Length, 0).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F18")]
    internal sealed class G4F18 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point3D pt2 = new Point3D(this.B, this.D);
            Point3D pt3 = new Point3D(0, 0);
            Point3D pt4 = new Point3D(this.Length - A, this.C);
            Point3D pt5 = new Point3D(this.Length, 0.0);
            Point3D pt7 = new Point3D(B+G, D-L);
            Point3D pt8 = new Point3D(B+G+H, D-L+I);

            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            region.DrawLine(pt3, pt2, 0, 0, 0, 0);
            region.DrawLine(pt2, pt7, 0, 0, 0, 0);
            region.DrawLine(pt7, pt8, 0, 0, 0, 0);

            // R at or below 0.0001 counts as zero, so the edge from pt8 is straight.
            if (this.R <= 0.0001)
            {
                region.DrawLine(pt8, pt4, 0, 0, 0, 0);
            }
            else
            {
                region.DrawArc(pt8, pt4, this.R, false, 0, 0, 0, 0);
            }

            region.DrawLine(pt4, pt5, 0, 0, 0, 0);

            regions.Add(region);
        }
    }
}
