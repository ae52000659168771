/*
 * Builds the 2D cut regions for a beam end. These are a small web triangle below the top flange
 * level, a web outline closing the top corner, a flange piece with a skewed cut set by BETA and a
 * short flange line across the web. All points are computed first from inherited dimensions, each
 * region is traced with DrawLine, and the four regions are appended to the inherited regions
 * collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F50")]
    /// <summary>
    /// Extremité d'une colonne de poutre crénelée
    /// </summary>
    internal sealed class G2F50 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion ame = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHaut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ame);
            MacroRegion ame2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion semelleHaut2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, ame2);

            // The triangle's sloped edge lies at angle ALFA from vertical and, extended upward,
            // reaches (A, Height). With A = 50, TopFlangeThickness = 10 and ALFA = 45, the corners
            // are (0, Height - 50), (40, Height - 10) and (0, Height - 10).
            Point2D topPlateMacroPoint = new Point2D(0, Height - A / Math.Tan(ALFA * Math.PI / 180));
            Point2D topPlateMacroPoint2 = new Point2D(A - TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height - TopFlangeThickness);
            Point2D topPlateMacroPoint3 = new Point2D(0, Height - TopFlangeThickness);

            Point2D bottomPlateMacroPoint = new Point2D(0, 0);
            // The flange cut runs through (A, TopFlangeWidth / 2) and shifts by TopFlangeWidth / 2
            // * tan(BETA) toward each edge.
            Point2D bottomPlateMacroPoint2 = new Point2D(A - TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), 0);
            Point2D bottomPlateMacroPoint3 = new Point2D(A + TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth);
            Point2D bottomPlateMacroPoint4 = new Point2D(0, TopFlangeWidth);

            // The upper outline rises at x = A by D + E, then slopes by tan(B) over the remaining
            // thickness to the top edge.
            Point2D topPlateMacroPoint7 = new Point2D(A, Height - TopFlangeThickness + E + D);
            Point2D topPlateMacroPoint6 = new Point2D(A + (TopFlangeThickness - (D + E)) * Math.Tan(B * Math.PI / 180), Height);
            Point2D topPlateMacroPoint4 = new Point2D(0, Height);
            Point2D topPlateMacroPoint5 = new Point2D(A, Height - TopFlangeThickness);

            ame.DrawLine(topPlateMacroPoint, topPlateMacroPoint2);
            ame.DrawLine(topPlateMacroPoint2, topPlateMacroPoint3);
            ame.DrawLine(topPlateMacroPoint3, topPlateMacroPoint);

            ame2.DrawLine(topPlateMacroPoint3, topPlateMacroPoint5);
            ame2.DrawLine(topPlateMacroPoint5, topPlateMacroPoint7);
            ame2.DrawLine(topPlateMacroPoint7, topPlateMacroPoint6);
            ame2.DrawLine(topPlateMacroPoint6, topPlateMacroPoint4);
            ame2.DrawLine(topPlateMacroPoint4, topPlateMacroPoint3);

            semelleHaut2.DrawLine(bottomPlateMacroPoint, bottomPlateMacroPoint2);
            semelleHaut2.DrawLine(bottomPlateMacroPoint2, bottomPlateMacroPoint3);
            semelleHaut2.DrawLine(bottomPlateMacroPoint3, bottomPlateMacroPoint4);
            semelleHaut2.DrawLine(bottomPlateMacroPoint4, bottomPlateMacroPoint);

            // This flange line sits at the X of the triangle's lower corner and covers the web
            // plus WebRadius on each side.
            semelleHaut.DrawLine(topPlateMacroPoint2.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, topPlateMacroPoint2.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(ame);
            regions.Add(semelleHaut);
            regions.Add(semelleHaut2);
            regions.Add(ame2);

        }
    }
}
