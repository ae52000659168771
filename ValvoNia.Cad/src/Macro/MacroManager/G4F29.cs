/*
 * Draws two rows of short horizontal segments on the front web, one at height A and one at Height
 * - D, repeated along the part. After a first pair from X = B to X = C, the loop shifts every
 * point right by C and adds a new pair, each in its own region, until a look-ahead point reaches
 * Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F29")]
    internal sealed class G4F29 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion onAppleRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion decideLineRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            {
                /************************** Draw Create Line **************************/
                Point3D p20 = new Point3D(0.00, A);
                // Each segment runs from X = B to X = C, so every repeat is C - B long and the
                // rows repeat with pitch C.
                Point3D p21 = new Point3D(B, A);
                Point3D p22 = new Point3D(C, A);
                Point3D p23 = new Point3D(B, Height - D);
                Point3D p24 = new Point3D(C, Height - D);
                Point3D p25 = new Point3D();

                onAppleRegion.DrawLine((Point2D)p21, (Point2D)p22);
                decideLineRegion.DrawLine((Point2D)p23, (Point2D)p24);

                regions.Add(onAppleRegion);
                regions.Add(decideLineRegion);

                double distance = 0.00;
                while (distance < Length)
                {
                    MacroRegion regionL = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    MacroRegion regionR = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                    p21 = new Point3D(p21.X + C, A);
                    p22 = new Point3D(p22.X + C, A);
                    p23 = new Point3D(p23.X + C, Height - D);
                    p24 = new Point3D(p24.X + C, Height - D);
                    // p25 lies one pitch past the new right end; e.g. B = 10, C = 50, Length = 200
                    // gives segments 10–50, 60–100 and 110–150, stopping when p25 reaches X = 200.
                    p25 = new Point3D(p22.X + C, A);

                    regionL.DrawLine((Point2D)p21, (Point2D)p22);
                    regionR.DrawLine((Point2D)p23, (Point2D)p24);

                    distance = Point3D.Distance(p20, p25, 8);

                    regions.Add(regionL);
                    regions.Add(regionR);
                }
            }
        }
    }
}
