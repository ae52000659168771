/*
 * Builds the 2D cut outlines for a milling macro on the machine tagged ESTxA155, as MacroRegion
 * polylines added to the inherited regions list. Draw2D picks the drawing routine from the macro
 * type. Draw2DMilling reads the web angle from the part's breaks on the macro's side. With no
 * angle it draws separate notch outlines on the web and the flanges. With an angle it draws one
 * slanted web outline plus a top flange rectangle. The shared chamfer length L is recomputed
 * between steps, so the order of the DrawLine calls and L assignments matters.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Define all macro for machine
    /// NAME_OF_MACHINE = ESTxA155
    /// </summary>
    [MacroModeler(MillName = "ESTxA155")]
    internal sealed class G1F155A : MacroManagerBase
    {
        /// <summary>
        /// Draw a macro 2D
        /// </summary>
        protected override void Draw2D()
        {
            // Only Milling and Tapping are handled; any other macro type falls through and adds no
            // regions, and Tapping currently draws nothing.
            switch (macro.Type)
            {
                case PartMacroType.Milling:
                    Draw2DMilling();
                    break;

                case PartMacroType.Tapping:
                    Draw2DTapping();
                    break;
            }
        }

        /// <summary>
        /// Draw a macro 2D Milling
        /// </summary>
        private void Draw2DMilling()
        {
            // These hold the web and flange outlines of the unslanted path; the slanted path uses
            // a local region instead.
            MacroRegion regionF, regionT, regionB;
            // L is the horizontal run of the chamfer cut at angle ALFA in degrees over the depth
            // TopFlangeThickness - G; for example TopFlangeThickness 10, G 4 and ALFA 45 give L =
            // 6 * tan(45°) = 6.
            var L = (TopFlangeThickness - G) * Math.Tan(ALFA * Math.PI / 180d);
            // A null or empty break list leaves alfa at 0, which selects the unslanted drawing
            // below.
            var breaks = macro.GetPart().GetToolings().Breaks;
            double alfa = 0;
            if (breaks != null && breaks.Count > 0)
            {
                // Every break is checked and none ends the loop, so if several breaks match, the
                // last one's web angle wins.
                foreach (var b in breaks)
                {
                    // A Final macro takes its angle from a Back break, an Initial macro from a
                    // Front break; other positions never set alfa.
                    if (
                        (macro.GetPosition() == PartMacroPosition.Final &&
                        b.Side == PartBreakSide.Back)
                        ||
                        (macro.GetPosition() == PartMacroPosition.Initial &&
                        b.Side == PartBreakSide.Front))
                    {
                        alfa = (double)b.WebAngle;
                    }
                }
            }

            // Any nonzero angle, positive or negative, takes the slanted path; the sign only
            // matters for choosing the outline orientation below.
            if (Math.Abs(alfa) > 0)
            {
                // TAN is the horizontal shift per unit of depth along the slanted web edge; the
                // absolute value makes the shift grow to the right whatever the sign of alfa, e.g.
                // 45° gives TAN 1 so a point at depth 30 shifts 30.
                var TAN = Math.Abs(Math.Tan(alfa * Math.PI / 180d));
                {
                    var region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    // For a FirstMacro with a negative angle or a LastMacro with a positive angle,
                    // the E/F/G/H/P/Q notch is drawn at the top and the A/B/C/D/M/N notch at the
                    // bottom; every other combination, including other names, draws the mirror
                    // arrangement in the else branch.
                    if ((macro.Name == "FirstMacro" && alfa < 0)
                        || (macro.Name == "LastMacro" && alfa > 0))
                    {
                        // With the origin at top left, y runs negative downward, so
                        // -TopFlangeThickness is the underside of the top flange and -Height is
                        // the bottom edge.
                        region.DrawLine(0, 0, E + F + L, 0, 0, 0, 0, 0);
                        region.DrawLine(E + F + L, 0, E + F, -TopFlangeThickness + G, 0, 0, 0, 0);
                        region.DrawLine(E + F, -TopFlangeThickness + G, E + F, -TopFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(E + F, -TopFlangeThickness, E, -TopFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(E, -TopFlangeThickness, E, -TopFlangeThickness - H, 0, 0, 0, 0);
                        // The x end of this segment is the slanted edge's offset at the depth
                        // where the P/Q chamfer starts, plus P.
                        region.DrawLine(E, -TopFlangeThickness - H, TAN * (Height - TopFlangeThickness - H - Q) + P, -TopFlangeThickness - H, 0, 0, 0, 0);
                        region.DrawLine(TAN * (Height - TopFlangeThickness - H - Q) + P, -TopFlangeThickness - H, TAN * (Height - TopFlangeThickness - H - Q), -TopFlangeThickness - H - Q, 0, 0, 0, 0);
                        if (Math.Abs(J) > 0)
                        {
                            // These four segments trace the K-wide pocket, its inner corners
                            // shifted by TAN times their distance from the bottom so it follows
                            // the slanted edge.
                            region.DrawLine(TAN * (Height - TopFlangeThickness - H - Q), -TopFlangeThickness - H - Q, TAN * (I + J), -Height + J + I, 0, 0, 0, 0);
                            region.DrawLine(TAN * (I + J), -Height + J + I, K, -Height + J + I, 0, 0, 0, 0);
                            region.DrawLine(K, -Height + J + I, K, -Height + I, 0, 0, 0, 0);
                            region.DrawLine(K, -Height + I, TAN * (I), -Height + I, 0, 0, 0, 0);
                            region.DrawLine(TAN * (I), -Height + I, TAN * (TopFlangeThickness + D + N), -Height + BottomFlangeThickness + D + N, 0, 0, 0, 0);
                        }
                        else
                        {
                            region.DrawLine(TAN * (Height - TopFlangeThickness - H - Q), -TopFlangeThickness - H - Q, TAN * (TopFlangeThickness + D + N), -Height + BottomFlangeThickness + D + N, 0, 0, 0, 0);
                        }

                        // M and N form the chamfer into the lower notch, mirroring P and Q at the
                        // top.
                        region.DrawLine(TAN * (TopFlangeThickness + D + N), -Height + BottomFlangeThickness + D + N, TAN * (TopFlangeThickness + D + N) + M, -Height + BottomFlangeThickness + D, 0, 0, 0, 0);
                        region.DrawLine(TAN * (TopFlangeThickness + D + N) + M, -Height + BottomFlangeThickness + D, A, -Height + BottomFlangeThickness + D, 0, 0, 0, 0);
                        region.DrawLine(A, -Height + BottomFlangeThickness + D, A, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(A, -Height + BottomFlangeThickness, A + B, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                        // L is switched to the C chamfer before the bottom-flange corner is drawn.
                        // It is reset to the G chamfer before the top flange region below is built.
                        L = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180d);
                        region.DrawLine(A + B, -Height + BottomFlangeThickness, A + B, -Height + BottomFlangeThickness - C, 0, 0, 0, 0);
                        region.DrawLine(A + B, -Height + BottomFlangeThickness - C, A + B + L, -Height, 0, 0, 0, 0);
                        // The outline closes along the bottom edge back to x 0 and up the left
                        // side, so the web region is one closed loop.
                        region.DrawLine(A + B + L, -Height, 0, -Height, 0, 0, 0, 0);
                        L = (TopFlangeThickness - G) * Math.Tan(ALFA * Math.PI / 180d);
                        region.DrawLine(0, -Height, 0, 0, 0, 0, 0, 0);
                        regions.Add(region);
                    }
                    else
                    {
                        // In this arrangement the A/B/C notch is on top, so L starts as the C
                        // chamfer length.
                        L = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180d);
                        region.DrawLine(0, 0, A + B + L, 0, 0, 0, 0, 0);
                        region.DrawLine(A + B + L, 0, A + B, -TopFlangeThickness + C, 0, 0, 0, 0);
                        region.DrawLine(A + B, -TopFlangeThickness + C, A + B, -TopFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(A + B, -TopFlangeThickness, A, -TopFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(A, -TopFlangeThickness, A, -TopFlangeThickness - D, 0, 0, 0, 0);
                        // Here the slanted edge starts below the top A/B/C/D notch, at depth
                        // TopFlangeThickness + D + N.
                        region.DrawLine(A, -TopFlangeThickness - D, TAN * (TopFlangeThickness + D + N) + M, -TopFlangeThickness - D, 0, 0, 0, 0);
                        region.DrawLine(TAN * (TopFlangeThickness + D + N) + M, -TopFlangeThickness - D, TAN * (TopFlangeThickness + D + N), -TopFlangeThickness - D - N, 0, 0, 0, 0);
                        if (Math.Abs(J) > 0)
                        {
                            region.DrawLine(TAN * (TopFlangeThickness + D + N), -TopFlangeThickness - D - N, TAN * (I), -Height + I, 0, 0, 0, 0);
                            region.DrawLine(TAN * (I), -Height + I, K, -Height + I, 0, 0, 0, 0);
                            region.DrawLine(K, -Height + I, K, -Height + J + I, 0, 0, 0, 0);
                            region.DrawLine(K, -Height + J + I, TAN * (I + J), -Height + J + I, 0, 0, 0, 0);
                            // This segment ends at the depth where the lower P/Q chamfer begins,
                            // measured from the bottom as BottomFlangeThickness + H + Q.
                            region.DrawLine(TAN * (I + J), -Height + J + I, TAN * (Height - TopFlangeThickness - H - Q), -Height + BottomFlangeThickness + H + Q, 0, 0, 0, 0);
                        }
                        else
                        {
                            region.DrawLine(TAN * (TopFlangeThickness + D + N), -TopFlangeThickness - D - N, TAN * (Height - TopFlangeThickness - H - Q), -Height + BottomFlangeThickness + H + Q, 0, 0, 0, 0);
                        }

                        region.DrawLine(TAN * (Height - TopFlangeThickness - H - Q), -Height + BottomFlangeThickness + H + Q, TAN * (Height - TopFlangeThickness - H - Q) + P, -Height + BottomFlangeThickness + H, 0, 0, 0, 0);
                        // L switches back to the G chamfer for the bottom E/F/G corner, and the
                        // top flange rectangle drawn after this branch uses this value.
                        L = (TopFlangeThickness - G) * Math.Tan(ALFA * Math.PI / 180d);
                        region.DrawLine(TAN * (Height - TopFlangeThickness - H - Q) + P, -Height + BottomFlangeThickness + H, E, -Height + BottomFlangeThickness + H, 0, 0, 0, 0);
                        region.DrawLine(E, -Height + BottomFlangeThickness + H, E, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(E, -Height + BottomFlangeThickness, E + F, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                        region.DrawLine(E + F, -Height + BottomFlangeThickness, E + F, -Height + BottomFlangeThickness - G, 0, 0, 0, 0);
                        // The G chamfer ends on the bottom edge at x E + F + L, mirroring the
                        // top-edge chamfer of the other branch.
                        region.DrawLine(E + F, -Height + BottomFlangeThickness - G, E + F + L, -Height, 0, 0, 0, 0);
                        region.DrawLine(E + F + L, -Height, 0, -Height, 0, 0, 0, 0);
                        region.DrawLine(0, -Height, 0, 0, 0, 0, 0, 0);
                        regions.Add(region);
                    }

                    // The top flange rectangle is built with the slanted web region passed in, and
                    // both branches reach here with L set from G.
                    regionT = new MacroRegion(PartPlane.TopFlange, OriginType.Default, region);
                    // The rectangle runs from 0 to E + F + L along the part and is centred on the
                    // flange, spanning ±TopFlangeWidth / 2.
                    regionT.DrawLine(0, TopFlangeWidth / 2, E + F + L, TopFlangeWidth / 2, 0, 0, 0, 0);
                    regionT.DrawLine(E + F + L, TopFlangeWidth / 2, E + F + L, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regionT.DrawLine(E + F + L, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regionT.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(regionT);
                }
            }
            else
            {
                // Without a web angle each notch is its own closed outline; this one is the top
                // notch, drawn from the top-left origin with y negative downward.
                regionF = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                regionF.DrawLine(0, 0, E + F + L, 0, 0, 0, 0, 0);
                regionF.DrawLine(E + F + L, 0, E + F, -TopFlangeThickness + G, 0, 0, 0, 0);
                regionF.DrawLine(E + F, -TopFlangeThickness + G, E + F, -TopFlangeThickness, 0, 0, 0, 0);
                regionF.DrawLine(E + F, -TopFlangeThickness, E, -TopFlangeThickness, 0, 0, 0, 0);
                regionF.DrawLine(E, -TopFlangeThickness, E, -TopFlangeThickness - H, 0, 0, 0, 0);
                // P and Q give a straight chamfer back to x 0 here, since no slant offset is
                // applied.
                regionF.DrawLine(E, -TopFlangeThickness - H, P, -TopFlangeThickness - H, 0, 0, 0, 0);
                regionF.DrawLine(P, -TopFlangeThickness - H, 0, -TopFlangeThickness - H - Q, 0, 0, 0, 0);
                regionF.DrawLine(0, -TopFlangeThickness - H - Q, 0, 0, 0, 0, 0, 0);
                regions.Add(regionF);

                {
                    // Top flange rectangle tied to the top web notch, sized with the G-based L.
                    var region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, regionF);
                    region.DrawLine(0, TopFlangeWidth / 2, E + F + L, TopFlangeWidth / 2, 0, 0, 0, 0);
                    region.DrawLine(E + F + L, TopFlangeWidth / 2, E + F + L, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    region.DrawLine(E + F + L, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    region.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(region);
                }

                regionB = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                regionB.DrawLine(0, I, K, I, 0, 0, 0, 0);
                regionB.DrawLine(K, I, K, I + J, 0, 0, 0, 0);
                regionB.DrawLine(K, I + J, 0, I + J, 0, 0, 0, 0);
                regionB.DrawLine(0, I + J, 0, I, 0, 0, 0, 0);
                regions.Add(regionB);

                // L is switched to the C chamfer for the bottom notch and stays at that value for
                // the bottom flange rectangle that follows.
                L = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180d);
                // The bottom notch uses a bottom-left origin, so y is positive upward and
                // TopFlangeThickness here is the height measured up from the bottom edge.
                regionF = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                regionF.DrawLine(0, 0, A + B + L, 0, 0, 0, 0, 0);
                regionF.DrawLine(A + B + L, 0, A + B, TopFlangeThickness - C, 0, 0, 0, 0);
                regionF.DrawLine(A + B, TopFlangeThickness - C, A + B, TopFlangeThickness, 0, 0, 0, 0);
                regionF.DrawLine(A + B, TopFlangeThickness, A, TopFlangeThickness, 0, 0, 0, 0);
                regionF.DrawLine(A, TopFlangeThickness, A, TopFlangeThickness + D, 0, 0, 0, 0);
                // M and N chamfer the corner from the end of depth D back to x 0 at height
                // TopFlangeThickness + D + N.
                regionF.DrawLine(A, TopFlangeThickness + D, M, TopFlangeThickness + D, 0, 0, 0, 0);
                regionF.DrawLine(M, TopFlangeThickness + D, 0, TopFlangeThickness + D + N, 0, 0, 0, 0);
                regionF.DrawLine(0, TopFlangeThickness + D + N, 0, 0, 0, 0, 0, 0);
                regions.Add(regionF);
                {
                    // The bottom flange rectangle is built with the bottom web notch passed in,
                    // and its length A + B + L uses the C-based L.
                    regionT = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, regionF);
                    // The width uses TopFlangeWidth, centred on the flange with ±TopFlangeWidth /
                    // 2, the same as for the top flange.
                    regionT.DrawLine(0, TopFlangeWidth / 2, A + B + L, TopFlangeWidth / 2, 0, 0, 0, 0);
                    regionT.DrawLine(A + B + L, TopFlangeWidth / 2, A + B + L, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regionT.DrawLine(A + B + L, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regionT.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(regionT);
                }
            }
        }

        /// <summary>
        /// Draw a macro 2D Tapping
        /// </summary>
        private void Draw2DTapping()
        { }
    }
}
