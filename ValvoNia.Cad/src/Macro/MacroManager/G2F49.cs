/*
 * Builds the 2D cut regions for a beam end in two variants, chosen by M and ALFA. It always draws
 * a lower web outline with a sloped hole edge, a chamfered web outline for the upper corner and a
 * short flange line at x = A across the web. When both M and ALFA exceed 0.0001, the flange is cut
 * along a skewed line in two pieces with a gap around the web, and a duplicate corner outline is
 * added. Otherwise a single rectangular flange piece is used.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F49")]
    /// <summary>
    /// Extremité d'une colonne de poutre crénelée
    /// </summary>
    internal sealed class G2F49 : MacroManagerBase
    {
        protected override void Draw2D()
        {

            // Each TopFlange region takes a FrontWeb region as third argument: semelleHaut1 takes
            // ame, semelleHaut2 takes AmeSchoc and semelleHaut3 takes ameBis.
            MacroRegion ame = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHaut1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ame);
            MacroRegion AmeSchoc = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHaut2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, AmeSchoc);
            MacroRegion ameBis = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHaut3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ameBis);

            // The lower web outline starts at x = 0, Height - B - D - F, rises to (E, Height - B -
            // D) and slopes to (E + C, Height - B). It then runs across to A, down to Height -
            // BottomFlangeThickness, back to x = 0 and up to the start, so the chain closes.
            Point2D bottomPlateMacroPoint1 = new Point2D(0, Height - B - D - F);
            Point2D HoleStartPoint = new Point2D(E, Height - B - D);
            Point2D arrivalHolePoint = new Point2D(E + C, Height - B);
            Point2D bottomPlateMacroPoint2 = new Point2D(A, Height - B);
            Point2D bottomPlateMacroPoint3 = new Point2D(A, Height - BottomFlangeThickness);
            // Point4 sits G * tan(L) right of A on the level Height - BottomFlangeThickness, and
            // Point5 is G above that level at x = A. With G = 10 and L = 45 this chamfer has two
            // legs of 10.
            Point2D bottomPlateMacroPoint4 = new Point2D(A + G * Math.Tan(L * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D bottomPlateMacroPoint5 = new Point2D(A, Height - BottomFlangeThickness + G);
            Point2D bottomPlateMacroPoint6 = new Point2D(A, Height - BottomFlangeThickness + H + G);
            // Point7 continues from Point6 to the top edge, offset by the remaining height
            // BottomFlangeThickness - H - G times tan(I).
            Point2D bottomPlateMacroPoint7 = new Point2D(A + (BottomFlangeThickness - H - G) * Math.Tan(I * Math.PI / 180), Height);
            Point2D bottomPlateMacroPoint8 = new Point2D(0, Height);
            // These stay null until a branch assigns them; the else branch sets only the first
            // four.
            Point2D topPlateMacroPoint = null;
            Point2D topPlateMacroPoint2 = null;
            Point2D topPlateMacroPoint3 = null;
            Point2D topPlateMacroPoint4 = null;
            Point2D topPlateMacroPoint5 = null;
            Point2D topPlateMacroPoint6 = null;
            Point2D topPlateMacroPoint7 = null;
            Point2D topPlateMacroPoint8 = null;

            ame.DrawLine(bottomPlateMacroPoint1, HoleStartPoint);
            ame.DrawLine(HoleStartPoint, arrivalHolePoint);
            ame.DrawLine(arrivalHolePoint, bottomPlateMacroPoint2);
            ame.DrawLine(bottomPlateMacroPoint2, bottomPlateMacroPoint3);
            ame.DrawLine(bottomPlateMacroPoint3.X, bottomPlateMacroPoint3.Y, 0, bottomPlateMacroPoint3.Y);
            ame.DrawLine(0, bottomPlateMacroPoint3.Y, bottomPlateMacroPoint1.X, bottomPlateMacroPoint1.Y);

            // AmeSchoc and ameBis trace the same closed outline over the upper part of the end,
            // from x = 0 out to the chamfered edge right of A.
            AmeSchoc.DrawLine(0, bottomPlateMacroPoint3.Y, bottomPlateMacroPoint4.X, bottomPlateMacroPoint4.Y);
            AmeSchoc.DrawLine(bottomPlateMacroPoint4, bottomPlateMacroPoint5);
            AmeSchoc.DrawLine(bottomPlateMacroPoint5, bottomPlateMacroPoint6);
            AmeSchoc.DrawLine(bottomPlateMacroPoint6, bottomPlateMacroPoint7);
            AmeSchoc.DrawLine(bottomPlateMacroPoint7, bottomPlateMacroPoint8);
            AmeSchoc.DrawLine(bottomPlateMacroPoint8.X, bottomPlateMacroPoint8.Y, 0, bottomPlateMacroPoint3.Y);

            ameBis.DrawLine(0, bottomPlateMacroPoint3.Y, bottomPlateMacroPoint4.X, bottomPlateMacroPoint4.Y);
            ameBis.DrawLine(bottomPlateMacroPoint4, bottomPlateMacroPoint5);
            ameBis.DrawLine(bottomPlateMacroPoint5, bottomPlateMacroPoint6);
            ameBis.DrawLine(bottomPlateMacroPoint6, bottomPlateMacroPoint7);
            ameBis.DrawLine(bottomPlateMacroPoint7, bottomPlateMacroPoint8);
            ameBis.DrawLine(bottomPlateMacroPoint8.X, bottomPlateMacroPoint8.Y, 0, bottomPlateMacroPoint3.Y);

            // Both values must exceed the 0.0001 tolerance for the two-piece flange; otherwise the
            // single rectangle is used, and ameBis and semelleHaut3 are never added.
            if (M > 0.0001 && ALFA > 0.0001)
            {
                topPlateMacroPoint = new Point2D(0, 0);
                // All four sloped corners lie on one line through (A, TopFlangeWidth / 2): x = A +
                // (TopFlangeWidth / 2 - y) * tan(ALFA). Each piece stops M + WebThickness / 2
                // short of the middle; with width 200, WebThickness 10 and M 5, the first piece
                // ends at y = 90 and the second starts at y = 110.
                topPlateMacroPoint2 = new Point2D(A + TopFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), 0);
                topPlateMacroPoint3 = new Point2D(A + (M + WebThickness / 2) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth / 2 - M - WebThickness / 2);
                topPlateMacroPoint4 = new Point2D(0, TopFlangeWidth / 2 - M - WebThickness / 2);
                topPlateMacroPoint5 = new Point2D(0, TopFlangeWidth / 2 + M + WebThickness / 2);
                topPlateMacroPoint6 = new Point2D(A - (M + WebThickness / 2) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth / 2 + M + WebThickness / 2);
                topPlateMacroPoint7 = new Point2D(A - TopFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth);
                topPlateMacroPoint8 = new Point2D(0, TopFlangeWidth);

                semelleHaut2.DrawLine(topPlateMacroPoint, topPlateMacroPoint2);
                semelleHaut2.DrawLine(topPlateMacroPoint2, topPlateMacroPoint3);
                semelleHaut2.DrawLine(topPlateMacroPoint3, topPlateMacroPoint4);
                semelleHaut2.DrawLine(topPlateMacroPoint4, topPlateMacroPoint);

                semelleHaut3.DrawLine(topPlateMacroPoint5, topPlateMacroPoint6);
                semelleHaut3.DrawLine(topPlateMacroPoint6, topPlateMacroPoint7);
                semelleHaut3.DrawLine(topPlateMacroPoint7, topPlateMacroPoint8);
                semelleHaut3.DrawLine(topPlateMacroPoint8, topPlateMacroPoint5);

                regions.Add(semelleHaut2);
                regions.Add(AmeSchoc);
                regions.Add(semelleHaut3);
                regions.Add(ameBis);
            }
            else
            {
                topPlateMacroPoint = new Point2D(0, 0);
                // The rectangle's right edge reuses the X of Point7, so the flange ends where the
                // web outline meets the top edge.
                topPlateMacroPoint2 = new Point2D(A + (BottomFlangeThickness - H - G) * Math.Tan(I * Math.PI / 180), 0);
                topPlateMacroPoint3 = new Point2D(A + (BottomFlangeThickness - H - G) * Math.Tan(I * Math.PI / 180), TopFlangeWidth);
                topPlateMacroPoint4 = new Point2D(0, TopFlangeWidth);

                semelleHaut2.DrawLine(topPlateMacroPoint, topPlateMacroPoint2);
                semelleHaut2.DrawLine(topPlateMacroPoint2, topPlateMacroPoint3);
                semelleHaut2.DrawLine(topPlateMacroPoint3, topPlateMacroPoint4);
                semelleHaut2.DrawLine(topPlateMacroPoint4, topPlateMacroPoint);

                regions.Add(semelleHaut2);
                regions.Add(AmeSchoc);
            }

            // This flange line at x = A covers only the web plus WebRadius on each side, centred
            // on TopFlangeWidth / 2.
            semelleHaut1.DrawLine(bottomPlateMacroPoint2.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, bottomPlateMacroPoint2.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            // ame and semelleHaut1 are appended in both variants, after the regions that depend on
            // the branch.
            regions.Add(ame);
            regions.Add(semelleHaut1);


        }
    }
}
