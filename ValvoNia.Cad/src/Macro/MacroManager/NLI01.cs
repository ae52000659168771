/*
 * Builds up to three optional regions: a web triangle at the origin with legs A and B, a web
 * triangle at the top-left corner with legs D down and C across, and a top-flange outline of width
 * C1 built with the corner triangle. Each region is created only when its sizes are non-zero. They
 * are added at the end in that order, and any left null is skipped.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI01")]
    sealed class NLI01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;
            double webThickness = WebThickness;
            if (Math.Abs(B) > 0)
            {
                if (Math.Abs(A) > 0)
                {
                    region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                    //Line: External (1)
                    region.DrawLine(0, 0, A, 0, 0, 0, 0, 0);

                    //Line: External (2)
                    region.DrawLine(A, 0, 0, B, 0, 0, 0, 0);

                    //Line: External (3)
                    region.DrawLine(0, B, 0, 0, 0, 0, 0, 0);
                }
            }

            MacroRegion regionBottom = null;
            if (Math.Abs(D) > 0)
            {
                regionBottom = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                //Line: External (1)
                regionBottom.DrawLine(0, Height, 0, Height - D, 0, 0, 0, 0);

                //Line: External (2)
                regionBottom.DrawLine(0, Height - D, C, Height, 0, 0, 0, 0);

                //Line: External (3)
                regionBottom.DrawLine(C, Height, 0, Height, 0, 0, 0, 0);
            }

            MacroRegion regionTop = null;
            // C is tested against a 0.000001 tolerance, while A, B and D only need to be non-zero.
            if (Math.Abs(C) > 0.000001)
            {
                double tanTeta = 0;
                if (Math.Abs(C) > 0 && Math.Abs(D) > 0)
                {
                    tanTeta = Math.Atan(C / D);
                }

                // C1 = C - webThickness * tan(atan(C / D)) = C - webThickness * C / D. For
                // example, C 50, D 100 and webThickness 10 give 45. When D is 0 the angle stays 0,
                // C1 equals C, and the cut edge gets 0 as its fifth DrawLine argument.
                double C1 = C - (webThickness * Math.Tan(tanTeta));

                regionTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionBottom);

                //Line: External (1)
                regionTop.DrawLine(0, 0, C1, 0, 0, 0, 0, 0);

                //Line: External (2)
                regionTop.DrawLine(C1, 0, C1, TopFlangeWidth, tanTeta, 0, 0, 0);

                //Line: External (3)
                regionTop.DrawLine(C1, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);

                //Line: External (4)
                regionTop.DrawLine(0, TopFlangeWidth, 0, 0, 0, 0, 0, 0);
            }

            if (region != null)
                regions.Add(region);

            if (regionBottom != null)
                regions.Add(regionBottom);

            if (regionTop != null)
                regions.Add(regionTop);
        }
    }
}
