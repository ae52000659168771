/*
 * Draws one open profile as a single front-web region: from the origin up to (B, D), then to
 * (Length minus A, C), either straight or as an arc of radius R, then down to (Length, 0).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F17")]
    internal sealed class G4F17 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point3D pt2 = new Point3D(B, D);
            Point3D pt3 = new Point3D(0, 0);
            Point3D pt4 = new Point3D(this.Length - A, this.C);
            Point3D pt5 = new Point3D(this.Length, 0.0);
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region.DrawLine(pt3, pt2, 0, 0, 0, 0);

            // R at or below 0.0001 counts as zero and gives a straight edge instead of an arc.
            if (this.R <= 0.0001)
            {
                region.DrawLine(pt2, pt4, 0, 0, 0, 0);
            }
            else
            {
                region.DrawArc(pt2, pt4, this.R, false, 0, 0, 0, 0);
            }

            region.DrawLine(pt4, pt5, 0, 0, 0, 0);

            regions.Add(region);
        }
    }
}
