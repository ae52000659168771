/*
 * When A and B are both nonzero, draws three web regions measured from the level Height / 2, each
 * with a top-flange line. The first is a triangle at x = 0 between Height / 2 - A and Height / 2,
 * B wide. The second is a strip along the full Length, one edge at Height / 2 - A, the other
 * running from there to Height / 2 - C at x = Length - D and then flat for the last D. The third
 * is a triangle at x = Length filling from Height / 2 down to that flat part. If either A or B is
 * zero, nothing is drawn.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary> Refuerzo de solrozo </summary>
    [MacroModeler(Name = "RENF02")]
    internal sealed class RENF02 : MacroManagerBase
    {
        #region Protected

        protected override void Draw2D()
        {
            // The nested tests here and the combined test below need the same thing, A and B both
            // nonzero, so both blocks run together or not at all.
            if (System.Math.Abs(A) > 0.0)
            {
                if (System.Math.Abs(B) > 0)
                {
                    MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

                    // Worked example: Height = 300, A = 50 and B = 80 give the triangle (0, 100),
                    // (0, 150), (80, 150).
                    front.DrawLine(0, Height / 2 - A, 0, Height / 2
                        , 0, 0, 0, 0);
                    front.DrawLine(0, Height / 2, B, Height / 2
                        , 0, 0, 0, 0);
                    front.DrawLine(B, Height / 2, 0, Height / 2 - A
                        , 0, 0, 0, 0);
                    regions.Add(front);

                    MacroRegion flange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, front);

                    // The flange line spans -TopFlangeWidth / 2 to TopFlangeWidth / 2 at x = B,
                    // the triangle's outer corner.
                    flange.DrawLine(B, TopFlangeWidth / 2, B, -TopFlangeWidth / 2
                       , 0, 0, 0, 0);

                    regions.Add(flange);

                    MacroRegion web = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

                    // With Length = 1000, C = 60 and D = 120, the strip runs (0, 100), (880, 90),
                    // (1000, 90), (1000, 100). Its edge at y = 90 is the same edge used by the end
                    // triangle below.
                    web.DrawLine(0, Height / 2 - A, Length - D, Height / 2 - C
                        , 0, 0, 0, 0);
                    web.DrawLine(Length - D, Height / 2 - C, Length, Height / 2 - C
                        , 0, 0, 0, 0);
                    web.DrawLine(Length, Height / 2 - C, Length, Height / 2 - A
                        , 0, 0, 0, 0);
                    web.DrawLine(Length, Height / 2 - A, 0, Height / 2 - A
                        , 0, 0, 0, 0);
                    regions.Add(web);

                    MacroRegion webFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, web);

                    webFlange.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2
                      , 0, 0, 0, 0);

                    regions.Add(webFlange);
                }
            }

            if (System.Math.Abs(A) > 0.0 && System.Math.Abs(B) > 0)
            {
                MacroRegion constFront = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

                // With the same numbers the end triangle is (1000, 150), (1000, 90), (880, 90),
                // spanning from Height / 2 down to the strip.
                constFront.DrawLine(Length, Height / 2, Length, Height / 2 - C
                        , 0, 0, 0, 0);
                constFront.DrawLine(Length, Height / 2 - C, Length - D, Height / 2 - C
                    , 0, 0, 0, 0);
                constFront.DrawLine(Length - D, Height / 2 - C, Length, Height / 2
                    , 0, 0, 0, 0);
                regions.Add(constFront);

                MacroRegion connFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, constFront);

                connFlange.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2
                 , 0, 0, 0, 0);

                regions.Add(connFlange);
            }
        }

        #endregion
    }
}
