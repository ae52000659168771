using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F20")]
    internal sealed class G4F20 : MacroManagerBase
    {
        /// <summary>
        /// Repeats horizontal cuts at height A with pitch C, then finishes with a final cut that
        /// ends E short of the part's end.
        /// </summary>
        protected override void Draw2D()
        {
            Point3D pt1 = new Point3D(0, 0);
            Point3D pt2 = new Point3D(B, A);
            Point3D pt3 = new Point3D(C, A);
            Point3D pt4 = new Point3D(D, A);

            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region1.DrawLine(pt4, pt3, 0, 0, 0, 0);
            regions.Add(region1);

            double X = 0;

            // X is the horizontal distance from the origin to the current end point. Since y stays at A, the
            // loop stops only after the end passes Length, so C must be positive.
            while (X < this.Length)
            {
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                pt2 = new Point3D(pt2.X + C, A);
                pt3 = new Point3D(pt3.X + C, A);

                X = pt3.X;

                region.DrawLine(pt2, pt3, 0, 0, 0, 0);

                regions.Add(region);
            }

            // Removes the last slot, which went past Length. pt2 keeps that slot's start, so the
            // closing cut begins there.
            regions.Remove(regions.Last());

            MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            pt3 = new Point3D(Length - this.E, this.A);
            region2.DrawLine(pt2, pt3, 0, 0, 0, 0);
            regions.Add(region2);
        }
    }
}
