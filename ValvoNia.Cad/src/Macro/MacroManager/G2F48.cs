/*
 * Builds the 2D cut regions for a beam end from inherited dimension values. These are one closed
 * web outline between x = A and x = A + C with a notch at mid-span, small web triangles at the
 * corners of that span, and straight flange lines placed at the X of those corners. Draw2D first
 * computes every point, then traces each region with DrawLine and DrawArc, and finally appends the
 * regions to the inherited regions collection. Each flange region is built with a web region as
 * its third constructor argument, so flange cuts and web regions come in pairs.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F48")]
    /// <summary>
    /// Extremite de poutre linéaire
    /// </summary>
    internal sealed class G2F48 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ame receives the main closed outline; the other web regions that get drawn below are
            // small triangles.
            MacroRegion ame = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion ame2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion ame3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Each TopFlange region is given a FrontWeb region as third argument. semelleHaut
            // takes the main outline ame, and each later flange region takes the web triangle
            // declared just before it.
            MacroRegion semelleHaut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ame);
            MacroRegion AmeSChoc = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHautSChoc = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, AmeSChoc);
            MacroRegion AmeSChoc2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHautSChoc2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, AmeSChoc2);
            MacroRegion ameEnVrac = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHautEnVrac = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ameEnVrac);
            MacroRegion ameEnVrac2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHautEnVrac2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ameEnVrac2);
            MacroRegion AmeDecind = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHautDecind = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, AmeDecind);
            MacroRegion AmeDecind2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHautDecind2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, AmeDecind2);

            // Angles are given in degrees and converted to radians here. For example, ALFA = 45
            // gives a tan of 1, so the point sits (BottomFlangeThickness - E - D) to the left of A.
            Point2D topPlateMacroPoint = new Point2D(A - (BottomFlangeThickness - E - D) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D startPoint = new Point2D(A, Height);
            // These two points sit D and D + E above the level Height - BottomFlangeThickness at x
            // = A; the matching far-end points at x = A + C repeat the same heights.
            Point2D emboutissageMacroPoint = new Point2D(A, Height - BottomFlangeThickness + D + E);
            Point2D startEmboutissageMacroPoint = new Point2D(A, Height - BottomFlangeThickness + D);
            Point2D bottomFlangeMacroPoint = new Point2D(A, Height - BottomFlangeThickness);
            // bottomPoint is shifted left of A by D * tan(BETA). With D = 10 and BETA = 45 it
            // lands at A - 10, so the SChoc triangle below has two legs of 10.
            Point2D bottomPoint = new Point2D(A - (D) * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            // These are the ends of the near-side R arc: it leaves the bottom level R to the left
            // of A and arrives at Height - B, R to the right of A.
            Point2D startBottomFlangeStraightMacroPoint = new Point2D(A - R, Height - BottomFlangeThickness);
            Point2D arrivalBottomFlangePoint = new Point2D(A + R, Height - B);
            Point2D startAssemblyPoint;
            Point2D newStartPoint;
            Point2D arrivalAssemblyPoint;
            // The mid-span notch at x = A + C / 2 is either rounded with radius S or a V shape.
            // With A = 100, C = 200, B = 50 and S = 10 the points are (190, Height - 50), (200,
            // Height - 60) and (210, Height - 50).
            if (S > 0)
            {
                startAssemblyPoint = new Point2D(A + C / 2 - S, Height - B);
                newStartPoint = new Point2D(A + C / 2, Height - B - S);
                arrivalAssemblyPoint = new Point2D(A + C / 2 + S, Height - B);
            }
            else
            {
                startAssemblyPoint = new Point2D(A + C / 2 - H, Height - B);
                newStartPoint = new Point2D(A + C / 2, Height - B - I);
                arrivalAssemblyPoint = new Point2D(A + C / 2 + H, Height - B);
            }
            // The far-side arc mirrors the near side: it starts R before A + C at Height - B and
            // ends R past A + C at the bottom level.
            Point2D arrivalAssemblyPointFlange = new Point2D(A + C - R, Height - B);
            Point2D arrivalBottomFlangePointFlange = new Point2D(A + C + R, Height - BottomFlangeThickness);
            Point2D endBottomPoint = new Point2D(A + C + D * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D endBottomFlangeMacroPoint = new Point2D(A + C, Height - BottomFlangeThickness);
            Point2D endEmboutissageStartMacroPoint = new Point2D(A + C, Height - BottomFlangeThickness + D);
            Point2D endEmboutissageMacroPoint = new Point2D(A + C, Height - BottomFlangeThickness + D + E);
            Point2D angledEndPoint = new Point2D(A + C + (BottomFlangeThickness - D - E) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D endPoint = new Point2D(A + C, Height);

            // The outline is traced as one chain: down at x = A, along the bottom through the
            // corner arc and the notch, up at x = A + C, then back along Height to startPoint so
            // the contour closes.
            ame.DrawLine(startPoint, bottomFlangeMacroPoint);
            // R is compared with a small tolerance rather than zero, so any R up to 0.0001 is
            // drawn as a sharp corner through (A, Height - B).
            if (R > 0.0001)
            {
                ame.DrawLine(bottomFlangeMacroPoint, startBottomFlangeStraightMacroPoint);
                ame.DrawArc(startBottomFlangeStraightMacroPoint, arrivalBottomFlangePoint, R, false);
                ame.DrawLine(arrivalBottomFlangePoint, startAssemblyPoint);
            }
            else
            {
                ame.DrawLine(bottomFlangeMacroPoint.X, bottomFlangeMacroPoint.Y, A, Height - B);
                ame.DrawLine(A, Height - B, startAssemblyPoint.X, startAssemblyPoint.Y);
            }

            if (S > 0)
            {
                // Both arcs list their points against the direction of the outline, from
                // newStartPoint back to startAssemblyPoint and from arrivalAssemblyPoint back to
                // newStartPoint, while the corner arcs follow its direction.
                ame.DrawArc(newStartPoint, startAssemblyPoint, S, false);
                ame.DrawArc(arrivalAssemblyPoint, newStartPoint, S, false);
            }
            else
            {
                ame.DrawLine(startAssemblyPoint, newStartPoint);
                ame.DrawLine(newStartPoint, arrivalAssemblyPoint);
            }

            if (R > 0.0001)
            {
                ame.DrawLine(arrivalAssemblyPoint, arrivalAssemblyPointFlange);
                ame.DrawArc(arrivalAssemblyPointFlange, arrivalBottomFlangePointFlange, R, false);
                ame.DrawLine(arrivalBottomFlangePointFlange, endBottomFlangeMacroPoint);

            }
            else
            {
                // Sharp far corner through (A + C, Height - B), mirroring the near-side branch.
                ame.DrawLine(arrivalAssemblyPoint.X, arrivalAssemblyPoint.Y, A + C, Height - B);
                ame.DrawLine(A + C, Height - B, endBottomFlangeMacroPoint.X, endBottomFlangeMacroPoint.Y);
            }
            ame.DrawLine(endBottomFlangeMacroPoint, endPoint);
            ame.DrawLine(endPoint, startPoint);

            // AmeSChoc and AmeSChoc2 draw the same triangle at the near end, from bottomPoint to
            // (A, bottom level) and D above it; each copy is paired with one half of the split
            // flange line.
            AmeSChoc.DrawLine(bottomPoint, bottomFlangeMacroPoint);
            AmeSChoc.DrawLine(bottomFlangeMacroPoint, startEmboutissageMacroPoint);
            AmeSChoc.DrawLine(startEmboutissageMacroPoint, bottomPoint);

            AmeSChoc2.DrawLine(bottomPoint, bottomFlangeMacroPoint);
            AmeSChoc2.DrawLine(bottomFlangeMacroPoint, startEmboutissageMacroPoint);
            AmeSChoc2.DrawLine(startEmboutissageMacroPoint, bottomPoint);

            // The far-end triangles mirror the near ones, with endBottomPoint D * tan(BETA) to the
            // right of A + C.
            ameEnVrac.DrawLine(endBottomFlangeMacroPoint, endBottomPoint);
            ameEnVrac.DrawLine(endBottomPoint, endEmboutissageStartMacroPoint);
            ameEnVrac.DrawLine(endEmboutissageStartMacroPoint, endBottomFlangeMacroPoint);

            ameEnVrac2.DrawLine(endBottomFlangeMacroPoint, endBottomPoint);
            ameEnVrac2.DrawLine(endBottomPoint, endEmboutissageStartMacroPoint);
            ameEnVrac2.DrawLine(endEmboutissageStartMacroPoint, endBottomFlangeMacroPoint);

            // The top-corner triangles use ALFA. Near end: the offset is (BottomFlangeThickness -
            // E - D) * tan, measured left of A. Far end: it is (BottomFlangeThickness - D - E) *
            // tan, measured right of A + C.
            AmeDecind.DrawLine(topPlateMacroPoint, emboutissageMacroPoint);
            AmeDecind.DrawLine(emboutissageMacroPoint, startPoint);
            AmeDecind.DrawLine(startPoint, topPlateMacroPoint);

            AmeDecind2.DrawLine(endPoint, endEmboutissageMacroPoint);
            AmeDecind2.DrawLine(endEmboutissageMacroPoint, angledEndPoint);
            AmeDecind2.DrawLine(angledEndPoint, endPoint);

            // semelleHaut spans the full width, 0 to BottomFlangeWidth, at x = A + C.
            semelleHaut.DrawLine(endBottomFlangeMacroPoint.X, 0, endBottomFlangeMacroPoint.X, BottomFlangeWidth);
            // The split lines leave a gap of WebThickness + 2 * F centred on BottomFlangeWidth /
            // 2. With width 200, WebThickness 10 and F 5, the first runs from 0 to 90 and the
            // second from 110 to 200.
            semelleHautSChoc.DrawLine(bottomFlangeMacroPoint.X, 0, bottomFlangeMacroPoint.X, BottomFlangeWidth / 2 - WebThickness / 2 - F);
            semelleHautSChoc2.DrawLine(bottomFlangeMacroPoint.X, BottomFlangeWidth / 2 + WebThickness / 2 + F, bottomFlangeMacroPoint.X, BottomFlangeWidth);
            // The far-end split lines sit at endBottomPoint.X, the outer corner of the ameEnVrac
            // triangles, while the near-end ones sit at x = A rather than at bottomPoint.X.
            semelleHautEnVrac.DrawLine(endBottomPoint.X, 0, endBottomPoint.X, BottomFlangeWidth / 2 - WebThickness / 2 - F);
            semelleHautEnVrac2.DrawLine(endBottomPoint.X, BottomFlangeWidth / 2 + WebThickness / 2 + F, endBottomPoint.X, BottomFlangeWidth);
            // The Decind flange lines run the full width, at x = A near the start and at the
            // sloped top corner angledEndPoint.X at the far end.
            semelleHautDecind.DrawLine(startPoint.X, 0, startPoint.X, BottomFlangeWidth);
            semelleHautDecind2.DrawLine(angledEndPoint.X, 0, angledEndPoint.X, BottomFlangeWidth);

            // Every region built above is appended to the inherited regions collection; the method
            // returns nothing.
            regions.Add(ame);
            regions.Add(ame2);
            regions.Add(ame3);
            regions.Add(semelleHaut);
            regions.Add(AmeSChoc);
            regions.Add(AmeSChoc2);
            regions.Add(ameEnVrac);
            regions.Add(ameEnVrac2);
            regions.Add(AmeDecind);
            regions.Add(AmeDecind2);
            regions.Add(semelleHautSChoc);
            regions.Add(semelleHautSChoc2);
            regions.Add(semelleHautEnVrac);
            regions.Add(semelleHautEnVrac2);
            regions.Add(semelleHautDecind);
            regions.Add(semelleHautDecind2);

        }
    }
}
