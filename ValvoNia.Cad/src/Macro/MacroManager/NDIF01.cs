/*
 * Draws cut outlines for both ends of a part: chamfers on the front-web plane and web and flange
 * cut-outs on the top-flange plane, each a MacroRegion appended to the inherited regions list.
 * Left-end shapes are measured from x = 0 and right-end shapes back from Length, mirroring them.
 * Each block draws only when its sizes are strictly positive, so zero or negative values drop that
 * shape, and the two web blocks also need H or R under 0.01 in size. Corners with a positive
 * radius (U, V, W, Z) are rounded with DrawArc; otherwise they stay sharp.
 */
using System;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDIF01")]
    internal sealed class NDIF01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // BottomFlange
            {
                // With I = 30, E = 10, F = 5 the outline is (-1,0), (40,0), (30,5), (-1,5).
                if (E > 0)
                {
                    if (F > 0)
                    {
                        // CHAMFER 1 
                        MacroRegion regionChamfertIJ1 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft, BottomFlangeWidth);
                        // Starting at x = -1 carries the outline one unit left of the origin
                        // instead of stopping at x = 0.
                        regionChamfertIJ1.DrawLine(-1, 0, I + E, 0);
                        regionChamfertIJ1.DrawLine(I + E, 0, I, F);
                        regionChamfertIJ1.DrawLine(I, F, -1, F);
                        regionChamfertIJ1.DrawLine(-1, F, -1, 0);
                        regions.Add(regionChamfertIJ1);
                    }
                }
            }

            // CHAMFER 3
            {
                if (I > 0 && J > 0)
                {
                    MacroRegion regionChamferIJ3 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft, BottomFlangeWidth);
                    // Starts at (-1,0), the point at which the outline closes.
                    regionChamferIJ3.DrawLine(-1, 0, I, 0);
                    // The vertical edge stops U short of J to leave room for the rounded corner:
                    // with I = 30, J = 20, U = 5 it rises to (30,15), arcs to (25,20), then runs
                    // left to (-1,20).
                    regionChamferIJ3.DrawLine(I, 0, I, J - U);

                    if (U > 0)
                    {
                        regionChamferIJ3.DrawArc(I, J - U, I - U, J, U);
                        regionChamferIJ3.DrawLine(I - U, J, -1, J);
                    }
                    else
                        regionChamferIJ3.DrawLine(I, J, -1, J);

                    regionChamferIJ3.DrawLine(-1, J, -1, 0);

                    regions.Add(regionChamferIJ3);
                }
            }

            // CHAMFER 2
            {
                if (G > 0 && H > 0)
                {
                    // The TopLeft origin makes the triangle hang downward: (0,0), (0,-H), (G,0).
                    MacroRegion regionChamfertGH2 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.TopLeft, BottomFlangeWidth);
                    regionChamfertGH2.DrawLine(0, 0, 0, -H);
                    regionChamfertGH2.DrawLine(0, -H, G, 0);
                    regionChamfertGH2.DrawLine(G, 0, 0, 0);
                    regions.Add(regionChamfertGH2);
                }
            }

            // CHAMFER 4
            {
                if (O > 0 && P > 0)
                {
                    MacroRegion regionChamfertOP4 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft, BottomFlangeWidth);
                    // Mirror of chamfer 1 at the right end, starting one unit past Length: with
                    // Length = 1000, S = 30, O = 10, P = 8 it goes (1001,0), (960,0), (970,8),
                    // (1001,8).
                    regionChamfertOP4.DrawLine(Length + 1, 0, Length - (S + O), 0);
                    // Begins at y = 0 where the previous edge ends.
                    regionChamfertOP4.DrawLine(Length - (S + O), 0, Length - S, P);
                    regionChamfertOP4.DrawLine(Length - S, P, Length + 1, P);
                    regionChamfertOP4.DrawLine(Length + 1, P, Length + 1, 0);
                    regions.Add(regionChamfertOP4);
                }
            }

            // CHAMFER 6
            {
                if (S > 0 && T > 0)
                {
                    MacroRegion regionChamfertOP6 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft, BottomFlangeWidth);
                    regionChamfertOP6.DrawLine(Length + 1, 0, Length - S, 0);
                    regionChamfertOP6.DrawLine(Length - S, 0, Length - S, T - V);
                    // Length - (S - V) equals Length - S + V. With Length = 1000, S = 30, T = 20,
                    // V = 5 the edge rises to (970,15), the arc joins it to (975,20) and the top
                    // runs to (1001,20). With V of zero or less the corner at (970,20) stays
                    // sharp.
                    if (V > 0)
                    {
                        regionChamfertOP6.DrawArc(Length - (S - V), T, Length - S, T - V, V);
                        regionChamfertOP6.DrawLine(Length - (S - V), T, Length + 1, T);
                    }
                    else
                        regionChamfertOP6.DrawLine(Length - S, T, Length + 1, T);

                    // Closes at the start point (Length+1, 0).
                    regionChamfertOP6.DrawLine(Length + 1, T, Length + 1, 0);

                    regions.Add(regionChamfertOP6);
                }
            }

            // CHAMFER 5
            {
                if (R > 0 && Q > 0)
                {
                    MacroRegion regionChamfertQR5 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.TopLeft, BottomFlangeWidth);
                    // Right-end triangle below the top edge: (Length,0), (Length,-R),
                    // (Length-Q,0).
                    regionChamfertQR5.DrawLine(Length, 0, Length, -R);
                    regionChamfertQR5.DrawLine(Length, -R, Length - Q, 0);
                    regionChamfertQR5.DrawLine(Length - Q, 0, Length, 0);
                    regions.Add(regionChamfertQR5);
                }
            }

            // WEB 1
            {
                if (Math.Abs(H) < 0.01)
                {
                    if (G > 0)
                    {
                        MacroRegion region1W = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft, Height);
                        // Every lower web edge sits at y = -BottomFlangeWidth + WebThickness. With
                        // BottomFlangeWidth = 100 and WebThickness = 10 that is -90, and G = 40, W
                        // = 6 give (0,-90), (34,-90), an arc to (40,-84), then up to (40,0).
                        region1W.DrawLine(0, 0, 0, -BottomFlangeWidth + WebThickness);
                        region1W.DrawLine(0, -BottomFlangeWidth + WebThickness, G - W, -BottomFlangeWidth + WebThickness);

                        if (W > 0)
                        {
                            region1W.DrawArc(G - W, -BottomFlangeWidth + WebThickness, G, -BottomFlangeWidth + WebThickness + W, W);
                            region1W.DrawLine(G, -BottomFlangeWidth + WebThickness + W, G, 0);
                        }
                        else
                            region1W.DrawLine(G, -BottomFlangeWidth + WebThickness, G, 0);

                        region1W.DrawLine(G, 0, 0, 0);
                        regions.Add(region1W);
                    }
                }
            }

            // FLANGE 1
            {
                if (C > 0 && D > 0)
                {
                    MacroRegion regionFlange1 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft, Height);
                    // The rectangle spans 0 to G + C across and D down from the TopLeft origin.
                    regionFlange1.DrawLine(0, 0, G + C, 0);
                    regionFlange1.DrawLine(G + C, 0, G + C, -D);
                    regionFlange1.DrawLine(G + C, -D, 0, -D);
                    regionFlange1.DrawLine(0, -D, 0, 0);
                    regions.Add(regionFlange1);
                }
            }

            // FLANGE 2
            {
                if (A > 0 && B > 0)
                {
                    MacroRegion regionFlange2 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft, Height);
                    regionFlange2.DrawLine(0, 0, G + C + A, 0);
                    // The top edge reaches G + C + A but the bottom only G + C, giving a slanted
                    // end over depth B.
                    regionFlange2.DrawLine(G + C + A, 0, G + C, -B);
                    regionFlange2.DrawLine(G + C, -B, 0, -B);
                    regionFlange2.DrawLine(0, -B, 0, 0);
                    regions.Add(regionFlange2);
                }
            }

            // WEB 2
            {
                if (Math.Abs(R) < 0.01)
                {
                    if (Q > 0)
                    {
                        MacroRegion region2W = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft, Height);
                        // Mirror of web 1 measured back from Length using Q and Z. With Length =
                        // 1000, Q = 40, Z = 6 and the same -90 level the outline runs (1000,-90),
                        // (966,-90), a radius-6 arc to (960,-84), then up to (960,0).
                        region2W.DrawLine(Length, 0, Length, -BottomFlangeWidth + WebThickness);
                        region2W.DrawLine(Length, -BottomFlangeWidth + WebThickness, Length - (Q - Z), -BottomFlangeWidth + WebThickness);

                        if (Z > 0)
                        {
                            region2W.DrawArc(Length - Q, -BottomFlangeWidth + WebThickness + Z, Length - (Q - Z), -BottomFlangeWidth + WebThickness, Z);
                            region2W.DrawLine(Length - Q, -BottomFlangeWidth + WebThickness + Z, Length - Q, 0);
                        }
                        else
                            region2W.DrawLine(Length - Q, -BottomFlangeWidth + WebThickness, Length - Q, 0);

                        region2W.DrawLine(Length - Q, 0, Length, 0);
                        regions.Add(region2W);
                    }
                }
            }

            // FLANGE3 
            {
                if (M > 0 && N > 0)
                {
                    MacroRegion regionFlange3 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft, Height);
                    // Rectangle M wide ending Q short of Length: with Length = 1000, Q = 40, M =
                    // 20 it spans x = 940 to 1000, N deep.
                    regionFlange3.DrawLine(Length, 0, Length - (Q + M), 0);
                    regionFlange3.DrawLine(Length - (Q + M), 0, Length - (Q + M), -N);
                    regionFlange3.DrawLine(Length - (Q + M), -N, Length, -N);
                    regionFlange3.DrawLine(Length, -N, Length, 0);
                    regions.Add(regionFlange3);
                }
            }

            // FLANGE 4
            {
                if (K > 0 && L > 0)
                {
                    MacroRegion regionFlange4 = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.TopLeft, Height);
                    // The G + C offsets also set the left-end shapes, so this slanted flange
                    // mirrors flange 2 at the right end. The top edge starts at Length - (G + C +
                    // K), the bottom at Length - (G + C), L deep.
                    regionFlange4.DrawLine(Length, 0, Length - (G + C + K), 0);
                    regionFlange4.DrawLine(Length - (G + C + K), 0, Length - (G + C), -L);
                    regionFlange4.DrawLine(Length - (G + C), -L, Length, -L);
                    regionFlange4.DrawLine(Length, -L, Length, 0);
                    regions.Add(regionFlange4);
                }
            }
        }
    }
}
