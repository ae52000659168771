/*
 * Draws a right triangle on the bottom flange and a straight front-web line spanning the full
 * Height, centred on the default origin. The triangle's legs are WebThickness and WebThickness
 * times the tangent of the absolute ALFA. The sign of ALFA only chooses which corner holds the
 * right angle: (0,0) when negative, (0,WebThickness) when positive. ALFA exactly 0 adds nothing.
 * The flange region is passed into the web region's constructor and is added to regions before it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "ESTI512")]
    internal sealed class ESTI512 : MacroManagerBase
    {
        // VERSION 1.0
        // -------------------------------------------
        protected override void Draw2D()
        {
            if (ALFA < 0)
            {
                // Using the tangent of the absolute angle keeps the horizontal leg positive for
                // either sign; with WebThickness 10 and a tangent of 0.5 the leg is 5.
                MacroRegion topFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                topFlangeRegion.DrawLine(
                    0, 0,
                    0, WebThickness
                );
                topFlangeRegion.DrawLine(
                    0, WebThickness,
                    WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), 0
                );
                topFlangeRegion.DrawLine(
                    WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), 0,
                    0, 0
                );
                MacroRegion regionTop = new MacroRegion(PartPlane.FrontWeb, OriginType.Default, topFlangeRegion);
                regionTop.DrawLine(
                    0, -(Height / 2),
                    0, Height / 2
                );
                regions.Add(topFlangeRegion);
                regions.Add(regionTop);
            }

            // Same triangle mirrored vertically: its horizontal leg lies along y = WebThickness
            // instead of y = 0, and it closes down to the origin.
            if (ALFA > 0)
            {
                MacroRegion topFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                topFlangeRegion.DrawLine(
                    0, WebThickness,
                    WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), WebThickness
                );
                topFlangeRegion.DrawLine(
                    WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), WebThickness,
                    0, 0
                );
                topFlangeRegion.DrawLine(
                    0, 0,
                    0, WebThickness
                );
                MacroRegion regionTop = new MacroRegion(PartPlane.FrontWeb, OriginType.Default, topFlangeRegion);
                regionTop.DrawLine(
                   0, -(Height / 2),
                   0, Height / 2
                );
                regions.Add(topFlangeRegion);
                regions.Add(regionTop);
            }
        }
        // -------------------------------------------
    }
}
