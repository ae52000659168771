/*
 * Draws L-shaped line pairs on the bottom and top flanges, mirrored about the flange mid-width
 * BottomFlangeWidth / 2.0. It adds them to the inherited regions list. Parameters G and H each
 * select a pairing of shape and flange. The first pair starts at X = F, and the loop repeats the
 * pattern at a pitch of D along X. It stops when the look-ahead X of the next shape's end reaches
 * Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F27")]
    internal sealed class G4F27 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var macroRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            
            Point3D pointF, pointG, pointH, pointJ, pointK, pointM, pointS;
            MacroRegion macroRegion2, macroRegion3, macroRegion4;
            
            // pointS serves only as the reference for the loop's distance.
            pointS = new Point3D(0.0, A);
            macroRegion2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            macroRegion3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            macroRegion4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            // pointH, pointM, pointG form an L that drops vertically by B to A above mid-width and
            // then runs along X for D - C. pointF, pointJ, pointK form the same L mirrored below
            // mid-width.
            pointH = new Point3D(F, BottomFlangeWidth / 2.0 + A + B);
            pointM = new Point3D(F, BottomFlangeWidth / 2.0 + A);
            pointG = new Point3D(F + D - C, BottomFlangeWidth / 2.0 + A);
            pointF = new Point3D(F, BottomFlangeWidth / 2.0 - A - B);
            pointJ = new Point3D(F, BottomFlangeWidth / 2.0 - A);
            pointK = new Point3D(F + D - C, BottomFlangeWidth / 2.0 - A);
            // G and H are compared exactly with 1.0. G puts the upper L on the bottom flange and
            // the lower L on the top flange, and H does the reverse. Both can apply at once.
            if (G == 1.0)
            {
                macroRegion.DrawLine(pointH, pointM);
                macroRegion.DrawLine(pointM, pointG);
                macroRegion4.DrawLine(pointF, pointJ);
                macroRegion4.DrawLine(pointJ, pointK);
            }
            if (H == 1.0)
            {
                macroRegion2.DrawLine(pointF, pointJ);
                macroRegion2.DrawLine(pointJ, pointK);
                macroRegion3.DrawLine(pointH, pointM);
                macroRegion3.DrawLine(pointM, pointG);
            }
            // The four regions are added even when neither G nor H equals 1.0, in which case they
            // are empty.
            base.regions.Add(macroRegion);
            base.regions.Add(macroRegion2);
            base.regions.Add(macroRegion3);
            base.regions.Add(macroRegion4);
            
            var num = 0.0;
            // The test uses a look-ahead from the previous pass, so the first pass runs whenever
            // Length is positive. Each pass then moves every point by D.
            while (num < this.Length)
            {
                var macroRegion5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                var macroRegion6 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                var macroRegion7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                var macroRegion8 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                // The first pass rebuilds the points one pitch D from the start. With F = 20, D =
                // 100, C = 40, the initial L runs from X 20 to 80, and this copy runs from 120 to
                // 180.
                if (num < 0.0001)
                {
                    pointH = new Point3D(F + D, BottomFlangeWidth / 2.0 + A + B);
                    pointF = new Point3D(F + D, BottomFlangeWidth / 2.0 - A - B);
                    pointK = new Point3D(F + 2.0 * D - C, BottomFlangeWidth / 2.0 - A);
                    pointJ = new Point3D(F + D, BottomFlangeWidth / 2.0 - A);
                    pointG = new Point3D(F + 2.0 * D - C, BottomFlangeWidth / 2.0 + A);
                    pointM = new Point3D(F + D, BottomFlangeWidth / 2.0 + A);
                }
                else
                {
                    pointH = new Point3D(pointH.X + D, BottomFlangeWidth / 2.0 + A + B);
                    pointF = new Point3D(pointF.X + D, BottomFlangeWidth / 2.0 - A - B);
                    pointM = new Point3D(pointM.X + D, BottomFlangeWidth / 2.0 + A);
                    pointJ = new Point3D(pointJ.X + D, BottomFlangeWidth / 2.0 - A);
                    pointG = new Point3D(pointG.X + D, BottomFlangeWidth / 2.0 + A);
                    pointK = new Point3D(pointK.X + D, BottomFlangeWidth / 2.0 - A);
                }
                if (G == 1.0)
                {
                    macroRegion5.DrawLine(pointH, pointM);
                    macroRegion5.DrawLine(pointM, pointG);
                    macroRegion7.DrawLine(pointF, pointJ);
                    macroRegion7.DrawLine(pointJ, pointK);
                }
                if (H == 1.0)
                {
                    macroRegion6.DrawLine(pointF, pointJ);
                    macroRegion6.DrawLine(pointJ, pointK);
                    macroRegion8.DrawLine(pointH, pointM);
                    macroRegion8.DrawLine(pointM, pointG);
                }
                // pointS is (0, A) and pointN shares that Y, so this distance is the X position
                // alone.
                var pointN = new Point3D(pointG.X + D, A);
                num = Point3D.Distance(pointS, pointN);
                // Each pass adds four new regions, two per flange, whether or not lines were drawn
                // into them.
                regions.Add(macroRegion5);
                regions.Add(macroRegion6);
                regions.Add(macroRegion7);
                regions.Add(macroRegion8);
            }
        }
    }
}
