/*
 * Draws a triangle on the front web between its left edge and a line sloped by ALFA, then draws
 * one line across the bottom flange at that line's foot. The flange region is built with mFront
 * passed in.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F24")]
    internal sealed class G1F24 : MacroManagerBase
    {
        protected override void Draw2D()
        {           

            MacroRegion mFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mFront);

            Point2D B3 = new Point2D(0, 0);
            Point2D E = null;
            // E ends at the top edge when the position is not Initial and ALFA > 0, or when it is
            // Initial and ALFA <= 0; otherwise it ends at the bottom edge. With Height 100 and
            // ALFA 45 at Initial, E is (100, 0). An ALFA of 0 puts E on the left edge, so the
            // triangle has no area.
            if (this.macro.GetPosition() != PartMacroPosition.Initial)
            {
                if (ALFA > 0)
                    E = new Point2D(Height * Math.Tan((ALFA) * Math.PI / 180), Height);
                else
                    E = new Point2D(Height * Math.Tan((-ALFA) * Math.PI / 180), 0);
            }
            else if (ALFA > 0)
                E = new Point2D(Height * Math.Tan((ALFA) * Math.PI / 180), 0);
            else
                E = new Point2D(Height * Math.Tan((-ALFA) * Math.PI / 180), Height);
            Point2D F = new Point2D(0, Height);

            mFront.DrawLine(B3, E, 0, 0, 0, 0);
            mFront.DrawLine(E, F, 0, 0, 0, 0);
            mFront.DrawLine(F, B3, 0, 0, 0, 0);
            // The flange line starts at E.X and leans by BETA over the WebThickness width.
            mBottomFlange.DrawLine(E.X, 0, E.X + WebThickness * Math.Tan((BETA) * Math.PI / 180), WebThickness, 0, 0, 0, 0);
          
            this.regions.Add(mFront);
            this.regions.Add(mBottomFlange);
        }
    }
}
