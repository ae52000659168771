/*
 * Builds a macro's 2D cut outlines from its dimension properties and appends each drawn outline to
 * the inherited regions list. Each outline is a MacroRegion on the front-web or top-flange plane,
 * anchored at a corner origin. Draw2D runs separate blocks, each guarded by tests on its own
 * sizes, so any mix of the six shapes may result. Only the chamfer-2 region is shared: the web
 * outline takes it in its constructor, so chamfer 2 must be drawn first.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDI01")]
    internal sealed class NDI01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // BottomFlange
            {
                // Chamfer 1 needs both E and F non-zero; with E = 10 and F = 5 the triangle is
                // (0,0), (10,0), (0,5), closing at the origin.
                if (Math.Abs(E) > 0)
                {
                    if (Math.Abs(F) > 0)
                    {
                        // CHAMFER 1 
                        MacroRegion regionChamfertIJ1 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
                        regionChamfertIJ1.DrawLine(0, 0, E, 0);
                        regionChamfertIJ1.DrawLine(E, 0, 0, F);
                        regionChamfertIJ1.DrawLine(0, F, 0, 0);
                        regions.Add(regionChamfertIJ1);
                    }
                }
            }

            // Declared outside its block so the web block can pass it on; it stays null when
            // chamfer 2 is skipped.
            MacroRegion regionChamfertGH2 = null;

            // CHAMFER 2
            {
                if (Math.Abs(H) > 0 && Math.Abs(G) > 0)
                {
                    regionChamfertGH2 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
                    // Triangle at the top-left corner, measured down from Height: with Height =
                    // 300, H = 20 and G = 15 it runs (0,300), (0,280), (15,300).
                    regionChamfertGH2.DrawLine(0, Height, 0, Height - H);
                    regionChamfertGH2.DrawLine(0, Height - H, G, Height);
                    regionChamfertGH2.DrawLine(G, Height, 0, Height);
                    regions.Add(regionChamfertGH2);
                }
            }

            // WEB 
            {
                if (Math.Abs(G) > 1e-06)
                {
                    //Parametri di interpolazione
                    double m = 0;

                    //calcolare l'angolo
                    if (Math.Abs(G) > 0 && Math.Abs(H) > 0)
                    {
                        // Reached only when H is non-zero too, so the division never sees H = 0;
                        // otherwise m stays 0, tan(m) is 0 and X equals G.
                        m = Math.Atan(G / H);
                    }

                    //calcolare la grandezza del segmento
                    double X = G - WebThickness * Math.Tan(m);

                    // X shortens the web by WebThickness times the slope: G = H = 20 gives m = 45
                    // degrees and tan(m) = 1, so WebThickness = 8 makes X = 12. The chamfer-2
                    // region, possibly null, goes to the constructor.
                    MacroRegion regionBottonW = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.BottomLeft, regionChamfertGH2);

                    regionBottonW.DrawLine(0, 0, X, 0);
                    // The angle m is passed as an extra argument on this far edge only.
                    regionBottonW.DrawLine(X, 0, X, TopFlangeWidth - D, m);
                    regionBottonW.DrawLine(X, TopFlangeWidth - D, 0, TopFlangeWidth - D);
                    regionBottonW.DrawLine(0, TopFlangeWidth - D, 0, 0);

                    regions.Add(regionBottonW);
                }
            }

            // FLANGE 1
            {
                if (Math.Abs(C) > 0)
                {
                    double S = 0;

                    // S takes the larger of D and B, so the rectangle reaches the deeper one: D =
                    // 15, B = 10 gives S = 15.
                    if (D > B)
                    {
                        S = D;
                    }
                    else
                    {
                        S = B;
                    }

                    MacroRegion regionFlange1 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft);
                    regionFlange1.DrawLine(0, 0, G + C, 0);
                    regionFlange1.DrawLine(G + C, 0, G + C, -S);
                    regionFlange1.DrawLine(G + C, -S, 0, -S);
                    regionFlange1.DrawLine(0, -S, 0, 0);
                    regions.Add(regionFlange1);
                }
            }

            // FLANGE 2
            {
                if (Math.Abs(A) > 0 && Math.Abs(B) > 0)
                {
                    MacroRegion regionFlange2 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft);
                    regionFlange2.DrawLine(0, 0, G + C + A, 0);
                    // The top edge runs out to G + C + A but the bottom stops at G + C, so A sets
                    // how far the slant leans over depth B.
                    regionFlange2.DrawLine(G + C + A, 0, G + C, -B);
                    regionFlange2.DrawLine(G + C, -B, 0, -B);
                    regionFlange2.DrawLine(0, -B, 0, 0);
                    regions.Add(regionFlange2);
                }
            }

            // TOP WEB
            {
                // Drawn only when C and D are both about zero and A is clearly non-zero, since
                // the slope is taken from B / A.
                if (Math.Abs(C) <= 1e-06 && Math.Abs(D) < 1e-06 && Math.Abs(A) > 1e-06)
                {
                    //Parametri di interpolazione
                    double m = Math.Atan(B / A);

                    MacroRegion regionTopW = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft);
                    regionTopW.DrawLine(0, -B, G, -B);
                    // tan(atan(B / A)) is B / A, so the third corner sits at y = -B - G·B/A; with
                    // A = 40, B = 10, G = 20 that is -15.
                    regionTopW.DrawLine(G, -B, 0, -B - G * Math.Tan(m));
                    regionTopW.DrawLine(0, -B - G * Math.Tan(m), 0, -B);
                    regions.Add(regionTopW);

                }
            }
        }
    }
}
