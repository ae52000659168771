/*
 * Draws two three-segment outlines on the front web: one from the origin through (B, C) and (A +
 * D, E) down to (A, 0), and a copy rotated half a turn that hangs from (Length, Height). Before
 * drawing, the upper outline is slid left until its corner at Height minus C lies on the line
 * through the lower outline's two upper corners.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F21")]
    internal sealed class G4F21 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point3D pt1 = new Point3D(0, 0);
            Point3D pt2 = new Point3D(B, C);
            Point3D pt3 = new Point3D(A + D, E);
            Point3D pt8 = new Point3D(A, 0);

            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region1.DrawLine(pt1, pt2, 0, 0, 0, 0);
            region1.DrawLine(pt2, pt3, 0, 0, 0, 0);
            region1.DrawLine(pt3, pt8, 0, 0, 0, 0);
            regions.Add(region1);


            Point3D pt4 = new Point3D(Length, Height);
            Point3D pt6 = new Point3D(Length - B, Height - C);
            Point3D pt7 = new Point3D(Length - A - D, Height - E);
            Point3D pt9 = new Point3D(Length - A, Height);

            MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // Each pass moves all four upper points left by 0.01 together, so the upper outline
            // keeps its shape and only its position changes.
            while (!Vector3D.AreColinear(new Vector3D(new Segment3D(pt2, pt6)), new Vector3D(new Segment3D(pt3, pt6)), 5))
            {
                pt4 = new Point3D(pt4.X - 0.01, Height);
                pt6 = new Point3D(pt6.X - 0.01, Height - C);
                pt7 = new Point3D(pt7.X - 0.01, Height - E);
                pt9 = new Point3D(pt9.X - 0.01, Height);

                // Ends the search once an inner upper point reaches x near zero, and the outline
                // is drawn where it stands.
                if (pt7.X < 0.0001 || pt9.X < 0.0001)
                {
                    break;
                }
            }

            region2.DrawLine(pt4, pt6, 0, 0, 0, 0);
            region2.DrawLine(pt6, pt7, 0, 0, 0, 0);
            region2.DrawLine(pt7, pt9, 0, 0, 0, 0);

            regions.Add(region2);
        }
    }
}
