/*
 * Draws a row of elongated hexagons along the front web, each 2B + C long and A tall, centred on y
 * = 0 and with the first starting at x = D. The loop variable is shifted by C/2 inside the body
 * and by 2B + 1.5C in the iterator, so consecutive shapes start 2B + 2C apart and leave a gap of
 * C. Each hexagon becomes its own region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "G4F509")]
    internal sealed class G4F509 : MacroManagerBase
    {
        // VERSION 1.0
        // -------------------------------------------
        protected override void Draw2D()
        {
            MacroRegion regionTop = null;
            // Testing before the C/2 shift is the same as requiring the right tip x + 2B + C to
            // stay below Length; for D = 10, B = 5, C = 20, Length = 100 shapes start at 10 and
            // 60, and 110 is rejected.
            for (double tempPointX = D - (C / 2); tempPointX + (2 * B) + (1.5 * C) < Length; tempPointX += (2 * B) + (1.5 * C))
            {
                tempPointX = tempPointX + (C / 2);

                regionTop = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
                regionTop.DrawLine(
                     tempPointX, 0,
                     tempPointX + B, -(A / 2));
                regionTop.DrawLine(
                        tempPointX + B, -(A / 2),
                        tempPointX + B + C, -(A / 2)
                    );
                regionTop.DrawLine(
                        tempPointX + B + C, -(A / 2),
                        tempPointX + (2 * B) + C, 0
                    );
                regionTop.DrawLine(
                        tempPointX + (2 * B) + C, 0,
                        tempPointX + B + C, (A / 2)
                    );
                regionTop.DrawLine(
                        tempPointX + B + C, (A / 2),
                        tempPointX + B, (A / 2)
                    );
                regionTop.DrawLine(
                        tempPointX + B, (A / 2),
                        tempPointX, 0
                    );
                regions.Add(regionTop);
            }
        }
        // -------------------------------------------
    }
}
