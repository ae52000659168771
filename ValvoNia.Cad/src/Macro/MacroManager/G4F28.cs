/*
 * Draws straight segments that climb or fall along the part on the front and back webs. It adds
 * them to the inherited regions list, and H decides which web or webs get them. The points lie on
 * a line that moves from A at X = 0 to F at X = Length. On the back web the line is mirrored as
 * Height minus that value. A loop repeats the segment at a pitch of C along X until the look-ahead
 * X of the next segment's end reaches Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F28")]
    internal sealed class G4F28 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            
            double refOriginDistBetweenSlotPunching = 0.0;
            Point3D pointD, pointE, pointF, pointH, pointI;
            MacroRegion macroRegion2;
            macroRegion2 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            // This is the change in Y per unit X. For example, A = 50, F = 80, Length = 300 gives
            // 0.1, so pointE at X 20 sits at Y 52.
            refOriginDistBetweenSlotPunching = (F - A) / Length;
            pointD = new Point3D(0.0, A);
            pointE = new Point3D(D, A + D * refOriginDistBetweenSlotPunching);
            pointF = new Point3D(D + C - B, A + (D + C - B) * refOriginDistBetweenSlotPunching);
            // Back-web points mirror the front ones. With Height = 400 and the numbers above,
            // pointH is at (20, 348) where pointE is at (20, 52).
            pointH = new Point3D(D, Height - A - D * refOriginDistBetweenSlotPunching);
            pointI = new Point3D(D + C - B, Height - A - (D + C - B) * refOriginDistBetweenSlotPunching);
            macroRegion.DrawLine(pointE, pointF);
            macroRegion2.DrawLine(pointH, pointI);
            // Any H below 0.0001, negatives included, gives the front web only. H from 0.0001 up
            // to just above 1.0 gives the back web only, and a larger H gives both.
            if (H < 0.0001)
            {
                regions.Add(macroRegion);
            }
            else if (H - 1.0 < 0.0001)
            {
                regions.Add(macroRegion2);
            }
            else
            {
                regions.Add(macroRegion);
                regions.Add(macroRegion2);
            }
            double num2 = 0.0;
            while (num2 < this.Length)
            {
                var macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var macroRegion4 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                // On the first pass, setting pointE and pointH at X = D + C gives the same
                // positions as shifting them by C. Each segment is therefore C - B long in X, one
                // pitch C after the last.
                if (num2 == 0.0)
                {
                    pointE = new Point3D(D + C, A + (D + C) * refOriginDistBetweenSlotPunching);
                    pointF = new Point3D(pointF.X + C, pointF.Y + C * refOriginDistBetweenSlotPunching);
                    pointI = new Point3D(pointI.X + C, pointI.Y - C * refOriginDistBetweenSlotPunching);
                    pointH = new Point3D(D + C, Height - A - (D + C) * refOriginDistBetweenSlotPunching);
                }
                else
                {
                    pointE = new Point3D(pointE.X + C, pointE.Y + C * refOriginDistBetweenSlotPunching);
                    pointF = new Point3D(pointF.X + C, pointF.Y + C * refOriginDistBetweenSlotPunching);
                    pointI = new Point3D(pointI.X + C, pointI.Y - C * refOriginDistBetweenSlotPunching);
                    pointH = new Point3D(pointH.X + C, pointH.Y - C * refOriginDistBetweenSlotPunching);
                }
                macroRegion3.DrawLine(pointE, pointF);
                macroRegion4.DrawLine(pointH, pointI);
                var pointN = new Point3D(pointF.X + C, A);
                // pointD is at (0, A) and pointN shares that Y, so num2 is pointF.X + C, where the
                // next segment would end. With D = 20, C = 60, B = 10, the first loop segment ends
                // at 130, so num2 = 190.
                num2 = Point3D.Distance(pointD, pointN);
                if (H < 0.0001)
                {
                    regions.Add(macroRegion3);
                }
                else if (H - 1.0 < 0.0001)
                {
                    regions.Add(macroRegion4);
                }
                else
                {
                    regions.Add(macroRegion3);
                    regions.Add(macroRegion4);
                }
            }
        }
    }
}
