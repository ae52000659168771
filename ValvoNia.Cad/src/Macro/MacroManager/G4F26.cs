/*
 * Draws a repeating pattern on the front web, built around the horizontal centre line at Height /
 * 2.0, and adds each piece to the inherited regions list as its own region. It draws an arc at
 * each end of the part and a centre-line segment between them. It draws one rounded outline
 * starting at X = A and then more copies of that outline to the right. Further centre-line
 * segments fill the gaps between outlines. Both repeat loops step by B + C along X until a
 * look-ahead position reaches Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F26")]
    internal sealed class G4F26 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Every region here uses the front web with a bottom-left origin, so X runs along
            // Length and Y runs up the height.
            var macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point3D pointC, pointD, pointE, pointG, pointI, pointJ, pointK, pointL, pointM;
            Point3D pointN, pointO, pointP, pointQ, pointR, pointS;
            MacroRegion macroRegion2, macroRegion3, macroRegion4;
            
            // pointE and pointR lie at X = Length, and pointO and pointS at X = 0, each R above or
            // below the centre line, so each pair spans 2R vertically.
            pointE = new Point3D(Length, Height / 2.0 + R);
            pointG = new Point3D(R + E, Height / 2.0);
            pointI = new Point3D(A - E, Height / 2.0);
            pointL = new Point3D(A, Height / 2.0 - D);
            macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            macroRegion4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            pointK = new Point3D(0.0, Height / 2.0);
            pointO = new Point3D(0.0, Height / 2.0 - R);
            pointS = new Point3D(0.0, Height / 2.0 + R);
            pointR = new Point3D(Length, Height / 2.0 - R);
            // The outline runs from X = A to A + B and from D below to D above the centre line,
            // with each arc covering 2R in X. For example, A = 100, B = 50, R = 5 puts pointP at X
            // 110 and pointC at X 140.
            pointP = new Point3D(A + 2.0 * R, Height / 2.0 - D);
            pointC = new Point3D(A + B - 2.0 * R, Height / 2.0 - D);
            pointD = new Point3D(A + B, Height / 2.0 - D);
            pointJ = new Point3D(A, Height / 2.0 + D);
            pointQ = new Point3D(A + 2.0 * R, Height / 2.0 + D);
            pointM = new Point3D(A + B - 2.0 * R, Height / 2.0 + D);
            pointN = new Point3D(A + B, Height / 2.0 + D);
            // When R is at or below 0.0001, pointP coincides with pointL, pointC with pointD, and
            // so on. The arcs are skipped and the straight lines meet at sharp corners.
            if (R > 0.0001)
            {
                macroRegion.DrawArc(pointO, pointS, R);
                macroRegion2.DrawArc(pointE, pointR, R);
            }
            macroRegion3.DrawLine(pointG, pointI);
            if (R > 0.0001)
            {
                macroRegion4.DrawArc(pointL, pointP, R);
            }
            macroRegion4.DrawLine(pointP, pointC);
            if (R > 0.0001)
            {
                macroRegion4.DrawArc(pointC, pointD, R);
            }
            macroRegion4.DrawLine(pointD, pointN);
            if (R > 0.0001)
            {
                macroRegion4.DrawArc(pointN, pointM, R);
            }
            macroRegion4.DrawLine(pointM, pointQ);
            if (R > 0.0001)
            {
                macroRegion4.DrawArc(pointQ, pointJ, R);
            }
            macroRegion4.DrawLine(pointJ, pointL);
            // All four regions are added even when empty, as macroRegion and macroRegion2 are when
            // R is near zero.
            base.regions.Add(macroRegion);
            base.regions.Add(macroRegion2);
            base.regions.Add(macroRegion3);
            base.regions.Add(macroRegion4);
            var num = 0.0;
            var num2 = 0.0;
            // The loop test reads a look-ahead set at the end of the previous pass, so the first
            // pass runs whenever Length is positive. The B + C test keeps the loop from repeating
            // forever when the step would be zero.
            while (num < this.Length && B + C > 0.0001)
            {
                var macroRegion5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // On the first pass the segment fills the gap after the first outline, set in by E
                // at each end. A = 100, B = 50, C = 30, E = 5 gives X 155 to 175, and later passes
                // give 235 to 255, then 315 to 335.
                if (num < 0.0001)
                {
                    pointG = new Point3D(A + B + E, Height / 2.0);
                    pointI = new Point3D(A + B + C - E, Height / 2.0);
                }
                else
                {
                    pointG = new Point3D(pointG.X + C + B, Height / 2.0);
                    pointI = new Point3D(pointI.X + C + B, Height / 2.0);
                }
                macroRegion5.DrawLine(pointG, pointI);
                // pointK is at X 0 on the same Y, so num is the X where the next segment would
                // end. With the numbers above, it is 255, then 335, then 415, so Length = 400
                // stops after three segments.
                num = Point3D.Distance(pointK, new Point3D(pointI.X + C + B, Height / 2.0));
                base.regions.Add(macroRegion5);
            }
            while (num2 < this.Length && B + C > 0.0001)
            {
                var macroRegion6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Every outline point moves by B + C, so the first copy starts at A + B + C. The
                // copy is drawn in the same order as macroRegion4.
                pointL = new Point3D(pointL.X + B + C, Height / 2.0 - D);
                pointP = new Point3D(pointP.X + B + C, Height / 2.0 - D);
                pointC = new Point3D(pointC.X + B + C, Height / 2.0 - D);
                pointD = new Point3D(pointD.X + B + C, Height / 2.0 - D);
                pointJ = new Point3D(pointJ.X + B + C, Height / 2.0 + D);
                pointQ = new Point3D(pointQ.X + B + C, Height / 2.0 + D);
                pointM = new Point3D(pointM.X + B + C, Height / 2.0 + D);
                pointN = new Point3D(pointN.X + B + C, Height / 2.0 + D);
                if (R > 0.0001)
                {
                    macroRegion6.DrawArc(pointL, pointP, R);
                }
                macroRegion6.DrawLine(pointP, pointC);
                if (R > 0.0001)
                {
                    macroRegion6.DrawArc(pointC, pointD, R);
                }
                macroRegion6.DrawLine(pointD, pointN);
                if (R > 0.0001)
                {
                    macroRegion6.DrawArc(pointN, pointM, R);
                }
                macroRegion6.DrawLine(pointM, pointQ);
                if (R > 0.0001)
                {
                    macroRegion6.DrawArc(pointQ, pointJ, R);
                }
                macroRegion6.DrawLine(pointJ, pointL);
                // num2 is the right edge of the next copy. With A = 100, B = 50, C = 30, the first
                // copy spans 180 to 230, giving num2 = 310.
                num2 = Point3D.Distance(pointK, new Point3D(pointD.X + C + B, Height / 2.0));
                base.regions.Add(macroRegion6);
            }
        }
    }
}
