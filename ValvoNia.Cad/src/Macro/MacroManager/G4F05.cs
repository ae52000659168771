/*
 * Draws a repeating Z profile on the front web: a lower outline rising from the bottom edge, then
 * its point reflection hanging from the top edge. Copies of both are then shifted by A + F along X
 * until the run reaches Length. Points p1 to p5 feed both the first pair of regions and the loop,
 * which reassigns them in place, so each copy is placed relative to the one drawn before it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F05")]
    /// <summary>
    /// Macro pour macroforme en Zed
    /// </summary>
    internal sealed class G4F05 : MacroManagerBase

    {
        /// <summary>
        /// Point reflection through origin, 2 × origin − point; reflecting (10, 0, 0) about (−5,
        /// 45, 0) gives (−20, 90, 0).
        /// </summary>
        public static Point3D CalculateSymmetricPoints(Point3D point, Point3D origin)
        {
            double symmetricX = 2 * origin.X - point.X;
            double symmetricY = 2 * origin.Y - point.Y;
            double symmetricZ = 2 * origin.Z - point.Z;

            return new Point3D(symmetricX, symmetricY, symmetricZ);
        }
        protected override void Draw2D()
        {
            // Faces 
            MacroRegion regionFac = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point3D p1 = new Point3D(B, 0);
            Point3D p2 = new Point3D(B, BottomFlangeThickness);
            Point3D p3 = new Point3D(B + D, G);
            Point3D p4 = new Point3D(B + D + E, G + I);
            Point3D p5 = new Point3D(A, 0);
            Point3D p6 = new Point3D(0, 0);
            double deltaY = ((A - B - D - E) * (Height - G - I) - (G + I) * (B + D + E)) / -(G + I);
            Point3D p7 = new Point3D(deltaY, Height);
            // Midpoint of p5 and p7, so reflecting p5 about it lands exactly on p7; in the example
            // (100, 0) and (−110, 90) give (−5, 45).
            Point3D centre = (p5 + p7) / 2;

            #region Les faces Z 
            regionFac.DrawLine(p1, p2, 0, 0, 0, 0);
            regionFac.DrawLine(p2, p3, 0, 0, 0, 0);
            regionFac.DrawLine(p3, p4, 0, 0, 0, 0);
            regionFac.DrawLine(p4, p5, 0, 0, 0, 0);
            regions.Add(regionFac);

            MacroRegion regionFsup = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // Calcul de points miroirs 
            Point3D p8 = CalculateSymmetricPoints(p1, centre);
            Point3D p9 = CalculateSymmetricPoints(p2, centre);
            Point3D p10 = CalculateSymmetricPoints(p3, centre);
            Point3D p11 = CalculateSymmetricPoints(p4, centre);
            Point3D p12 = CalculateSymmetricPoints(p5, centre);

            regionFsup.DrawLine(p8, p9, 0, 0, 0, 0);
            regionFsup.DrawLine(p9, p10, 0, 0, 0, 0);
            regionFsup.DrawLine(p10, p11, 0, 0, 0, 0);
            regionFsup.DrawLine(p11, p12, 0, 0, 0, 0);
            regions.Add(regionFsup);
            #endregion

            Point3D pFin;
            // i is the distance from the origin to pFin, the p5 position one step beyond the pair
            // just drawn, so the test looks a period ahead. With A 100 and F 20 each pass adds
            // 120: after the first pass pFin is at X 340, ending the loop for Length 300.
            for (double i = 0; i < Length; i = Point3D.Distance(p6, pFin, 8))
            {
                MacroRegion region1 = new(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Only X moves; the Y values repeat the originals so every copy keeps the same
                // heights.
                p1 = new Point3D(p1.X + A + F, 0);
                p2 = new Point3D(p2.X + A + F, BottomFlangeThickness);
                p3 = new Point3D(p3.X + A + F, G);
                p4 = new Point3D(p4.X + A + F, G + I);
                p5 = new Point3D(p5.X + A + F, 0);

                // Draw lines for region1
                region1.DrawLine(p1, p2, 0, 0, 0, 0);
                region1.DrawLine(p2, p3, 0, 0, 0, 0);
                region1.DrawLine(p3, p4, 0, 0, 0, 0);
                region1.DrawLine(p4, p5, 0, 0, 0, 0);
                regions.Add(region1);

                // Create region2
                MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // The mirrored points keep their own Y, so the upper copy stays on the top edge.
                p8 = new Point3D(p8.X + A + F, p8.Y);
                p9 = new Point3D(p9.X + A + F, p9.Y);
                p10 = new Point3D(p10.X + A + F, p10.Y);
                p11 = new Point3D(p11.X + A + F, p11.Y);
                p12 = new Point3D(p12.X + A + F, p12.Y);

                // Draw lines for region2
                region2.DrawLine(p8, p9, 0, 0, 0, 0);
                region2.DrawLine(p9, p10, 0, 0, 0, 0);
                region2.DrawLine(p10, p11, 0, 0, 0, 0);
                region2.DrawLine(p11, p12, 0, 0, 0, 0);
                regions.Add(region2);

                pFin = new Point3D(p5.X + A + F, 0);
            }
        }
    }
}
