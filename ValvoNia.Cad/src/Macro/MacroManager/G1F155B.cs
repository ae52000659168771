/*
 * Builds the 2D cut outlines for a milled end macro on a part with a top flange, web and bottom
 * flange. Draw2D dispatches on the macro type: milling goes to DrawMilling, robot goes to an empty
 * DrawRobot, and any other type draws nothing. DrawMilling reads the part's break toolings to find
 * a web angle for this end of the part. A nonzero angle yields one slanted web outline plus a top
 * flange outline. A zero angle yields separate top, notch and bottom web outlines, with a flange
 * outline for each end. Every region is appended to the inherited regions list in drawing order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using ValvoNia.Cad.Macro.Ini;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "ESTxB155")]
    sealed internal class G1F155B : MacroManagerBase
    {
        /// <summary>
        /// Robot returns early and milling draws; any other macro type leaves regions untouched.
        /// </summary>
        protected override void Draw2D()
        {
            if (macro.Type == PartMacroType.Robot)
            {
                DrawRobot();
                return;
            }
            if (macro.Type == PartMacroType.Milling)
            {
                DrawMilling();
            }
        }
        private void DrawMilling()
        {
            // Horizontal run of the top bevel over a vertical drop of TopFlangeThickness - C at
            // angle ALFA, which is given in degrees. For example, ALFA 45, TopFlangeThickness 10
            // and C 2 give a = 8 * 1 = 8. The same value later widens the top flange rectangle.
            var a = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180);
            var breaks = macro.GetPart().GetToolings().Breaks;
            // Stays 0 when there are no breaks or none matches this end, which selects the
            // straight-web branch below.
            var webA = 0.0;
            if (breaks != null && breaks.Count > 0) 
            {
                foreach (var @break in breaks)
                {
                    // && binds tighter than ||, so a break matches on the final end with a
                    // back-side break, or on the initial end with a front-side break. If several
                    // breaks match, the last one in the list wins.
                    if (macro.GetPosition() == PartMacroPosition.Final &&
                        @break.Side == PartBreakSide.Back ||
                        (macro.GetPosition() == PartMacroPosition.Initial &&
                        @break.Side == PartBreakSide.Front))
                    {
                        webA = @break.WebAngle;
                    }
                }
            }

            if (Math.Abs(webA) > 0)
            {
                // Only the magnitude sets the x offsets, while the sign of webA picks the
                // orientation below. For example, webA -5 gives tan of about 0.0875, so a point 20
                // below the top edge shifts 1.75 to the right.
                var tan = Math.Abs(Math.Tan(webA * Math.PI / 180));

                var regionA = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                // Chooses which end profile sits at the top of the web. For J6A_S5R_SX with a
                // positive angle, or J6A_S6L_SX with a negative one, the A, B, C, D, M, N step is
                // on top and the E, F, G, H, P, Q step is at the bottom. Every other name and sign
                // pair swaps them vertically.
                if ((macro.Name == ManagerTypes.J6A_S5R_SX && webA > 0) || (macro.Name == ManagerTypes.J6A_S6L_SX && webA < 0))
                {
                    // The origin is top left and y runs negative downward. Each line starts where
                    // the previous one ended and the last returns to (0, 0), so the outline is
                    // closed. The first segments trace the bevel and then a step A wide and D
                    // deep.
                    regionA.DrawLine(0, 0, A + B + a, 0, 0, 0, 0, 0);
                    regionA.DrawLine(A + B + a, 0, A + B, -TopFlangeThickness + C, 0, 0, 0, 0);
                    regionA.DrawLine(A + B, -TopFlangeThickness + C, A + B, -TopFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(A + B, -TopFlangeThickness, A, -TopFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(A, -TopFlangeThickness, A, -TopFlangeThickness - D, 0, 0, 0, 0);
                    // From here x follows the slanted web: a point at depth y sits at tan * y,
                    // plus M or P where the chamfered steps of height N and Q meet it.
                    regionA.DrawLine(A, -TopFlangeThickness - D, tan * (TopFlangeThickness + D + N) + M, -TopFlangeThickness - D, 0, 0, 0, 0);
                    regionA.DrawLine(tan * (TopFlangeThickness + D + N) + M, -TopFlangeThickness - D, tan * (TopFlangeThickness + D + N), -TopFlangeThickness - D - N, 0, 0, 0, 0);
                    if (Math.Abs(J) > 0)
                    {
                        regionA.DrawLine(tan * (TopFlangeThickness + D + N), -TopFlangeThickness - D - N, tan * I, -I, 0, 0, 0, 0);
                        regionA.DrawLine(tan * I, -I, K, -I, 0, 0, 0, 0);
                        regionA.DrawLine(K, -I, K, -I - J, 0, 0, 0, 0);
                        regionA.DrawLine(K, -I - J, tan * (I + J), -I - J, 0, 0, 0, 0);
                        regionA.DrawLine(tan * (I + J), -I - J, tan * (Height - TopFlangeThickness - H - Q), -Height + BottomFlangeThickness + H + Q, 0, 0, 0, 0);

                    }
                    else
                    {
                        regionA.DrawLine(tan * (TopFlangeThickness + D + N), -TopFlangeThickness - D - N, tan * (Height - TopFlangeThickness - H - Q), -Height + BottomFlangeThickness + H + Q, 0, 0, 0, 0);

                    }
                    regionA.DrawLine(tan * (Height - TopFlangeThickness - H - Q), -Height + BottomFlangeThickness + H + Q, tan * (Height - TopFlangeThickness - H - Q) + P, -Height + BottomFlangeThickness + H, 0, 0, 0, 0);
                    regionA.DrawLine(tan * (Height - TopFlangeThickness - H - Q) + P, -Height + BottomFlangeThickness + H, E, -Height + BottomFlangeThickness + H, 0, 0, 0, 0);
                    regionA.DrawLine(E, -Height + BottomFlangeThickness + H, E, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(E, -Height + BottomFlangeThickness, E + F, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(E + F, -Height + BottomFlangeThickness, E + F, -Height + BottomFlangeThickness - G, 0, 0, 0, 0);
                    // Bottom bevel run, computed from TopFlangeThickness - G at angle ALFA.
                    var aG = (TopFlangeThickness - G) * Math.Tan(ALFA * Math.PI / 180);
                    regionA.DrawLine(E + F, -Height + BottomFlangeThickness - G, E + F + aG, -Height, 0, 0, 0, 0);
                    regionA.DrawLine(E + F + aG, -Height, 0, -Height, 0, 0, 0, 0);
                    regionA.DrawLine(0, -Height, 0, 0, 0, 0, 0, 0);
                    regions.Add(regionA);
                }
                else 
                {
                    // In this profile the E, F, G step comes first along the top, so a is
                    // recomputed from G.
                    a = (TopFlangeThickness - G) * Math.Tan(ALFA * Math.PI / 180);

                    regionA.DrawLine(0, 0, E + F + a, 0, 0, 0, 0, 0);
                    regionA.DrawLine(E + F + a, 0, E + F, -TopFlangeThickness + G, 0, 0, 0, 0);
                    regionA.DrawLine(E + F, -TopFlangeThickness + G, E + F, -TopFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(E + F, -TopFlangeThickness, E, -TopFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(E, -TopFlangeThickness, E, -TopFlangeThickness - H, 0, 0, 0, 0);
                    regionA.DrawLine(E, -TopFlangeThickness - H, tan * (Height - TopFlangeThickness - H - Q) + P, -TopFlangeThickness - H, 0, 0, 0, 0);
                    regionA.DrawLine(tan * (Height - TopFlangeThickness - H - Q) + P, -TopFlangeThickness - H, tan * (Height - TopFlangeThickness - H - Q), -TopFlangeThickness - H - Q, 0, 0, 0, 0);

                    if (Math.Abs(J) > 0)
                    {
                        regionA.DrawLine(tan * (Height - TopFlangeThickness - H - Q), -TopFlangeThickness - H - Q, tan * (I + J), -Height + J + I, 0, 0, 0, 0);
                        regionA.DrawLine(tan * (I + J), -Height + J + I, K, -Height + J + I, 0, 0, 0, 0);
                        regionA.DrawLine(K, -Height + J + I, K, -Height + I, 0, 0, 0, 0);
                        regionA.DrawLine(K, -Height + I, tan * I, -Height + I, 0, 0, 0, 0);
                        regionA.DrawLine(tan * I, -Height + I, tan * (TopFlangeThickness + D + N), -Height + BottomFlangeThickness + D + N, 0, 0, 0, 0);
                    }
                    else
                    {
                        regionA.DrawLine(tan * (Height - TopFlangeThickness - H - Q), -TopFlangeThickness - H - Q, tan * (TopFlangeThickness + D + N), -Height + BottomFlangeThickness + D + N, 0, 0, 0, 0);
                    }

                    regionA.DrawLine(tan * (TopFlangeThickness + D + N), -Height + BottomFlangeThickness + D + N, tan * (TopFlangeThickness + D + N) + M, -Height + BottomFlangeThickness + D, 0, 0, 0, 0);
                    regionA.DrawLine(tan * (TopFlangeThickness + D + N) + M, -Height + BottomFlangeThickness + D, A, -Height + BottomFlangeThickness + D, 0, 0, 0, 0);
                    regionA.DrawLine(A, -Height + BottomFlangeThickness + D, A, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                    regionA.DrawLine(A, -Height + BottomFlangeThickness, A + B, -Height + BottomFlangeThickness, 0, 0, 0, 0);
                    // Restores a to the C-based value before the bottom bevel. regionB below reads
                    // a for its length in both branches.
                    a = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180);
                    regionA.DrawLine(A + B, -Height + BottomFlangeThickness, A + B, -Height + BottomFlangeThickness - C, 0, 0, 0, 0);
                    regionA.DrawLine(A + B, -Height + BottomFlangeThickness - C, A + B + a, -Height, 0, 0, 0, 0);
                    regionA.DrawLine(A + B + a, -Height, 0, -Height, 0, 0, 0, 0);
                    regionA.DrawLine(0, -Height, 0, 0, 0, 0, 0, 0);
                    regions.Add(regionA);
                }


                // Top flange rectangle A + B + a long, centred on y = 0 and TopFlangeWidth wide,
                // created with regionA as an extra constructor argument. For example, A 30, B 20
                // and a 8 give a rectangle 58 long.
                var regionB = new MacroRegion(PartPlane.TopFlange, OriginType.Default, regionA);
                regionB.DrawLine(0, TopFlangeWidth / 2, A + B + a, TopFlangeWidth / 2, 0, 0, 0, 0);
                regionB.DrawLine(A + B + a, TopFlangeWidth / 2, A + B + a, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regionB.DrawLine(A + B + a, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regionB.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(regionB);
            }
            else
            {

                // Straight web: only the top step is outlined here. It closes down the left edge
                // from depth TopFlangeThickness + D + N, with no tan offsets.
                var regionA = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                regionA.DrawLine(0, 0, A + B + a, 0, 0, 0, 0, 0);
                regionA.DrawLine(A + B + a, 0, A + B, -TopFlangeThickness + C, 0, 0, 0, 0);
                regionA.DrawLine(A + B, -TopFlangeThickness + C, A + B, -TopFlangeThickness, 0, 0, 0, 0);
                regionA.DrawLine(A + B, -TopFlangeThickness, A, -TopFlangeThickness, 0, 0, 0, 0);
                regionA.DrawLine(A, -TopFlangeThickness, A, -TopFlangeThickness - D, 0, 0, 0, 0);
                regionA.DrawLine(A, -TopFlangeThickness - D, M, -TopFlangeThickness - D, 0, 0, 0, 0);
                regionA.DrawLine(M, -TopFlangeThickness - D, 0, -TopFlangeThickness - D - N, 0, 0, 0, 0);
                regionA.DrawLine(0, -TopFlangeThickness - D - N, 0, 0, 0, 0, 0, 0);
                regions.Add(regionA);

                var regionB = new MacroRegion(PartPlane.TopFlange, OriginType.Default, regionA);
                regionB.DrawLine(0, TopFlangeWidth / 2, A + B + a, TopFlangeWidth / 2, 0, 0, 0, 0);
                regionB.DrawLine(A + B + a, TopFlangeWidth / 2, A + B + a, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regionB.DrawLine(A + B + a, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regionB.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(regionB);

                // Notch K by J at depth I, drawn as its own closed rectangle whatever the value of
                // J.
                var regionE = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                regionE.DrawLine(0, -I, K, -I, 0, 0, 0, 0);
                regionE.DrawLine(K, -I, K, -I - J, 0, 0, 0, 0);
                regionE.DrawLine(K, -I - J, 0, -I - J, 0, 0, 0, 0);
                regionE.DrawLine(0, -I - J, 0, -I, 0, 0, 0, 0);
                regions.Add(regionE);

                // Switches a to the G-based bevel for both bottom outlines; regionB has already
                // used the C-based value.
                a = (TopFlangeThickness - G) * Math.Tan(ALFA * Math.PI / 180);
                // With a bottom-left origin, y runs upward from the bottom edge, so this mirrors
                // the top outline using E, F, G, H, P and Q.
                var regionC = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                regionC.DrawLine(0, 0, E + F + a, 0, 0, 0, 0, 0);
                regionC.DrawLine(E + F + a, 0, E + F, TopFlangeThickness - G, 0, 0, 0, 0);
                regionC.DrawLine(E + F, TopFlangeThickness - G, E + F, TopFlangeThickness, 0, 0, 0, 0);
                regionC.DrawLine(E + F, TopFlangeThickness, E, TopFlangeThickness, 0, 0, 0, 0);
                regionC.DrawLine(E, TopFlangeThickness, E, TopFlangeThickness + H, 0, 0, 0, 0);
                regionC.DrawLine(E, TopFlangeThickness + H, P, TopFlangeThickness + H, 0, 0, 0, 0);
                regionC.DrawLine(P, TopFlangeThickness + H, 0, TopFlangeThickness + H + Q, 0, 0, 0, 0);
                regionC.DrawLine(0, TopFlangeThickness + H + Q, 0, 0, 0, 0, 0, 0);
                regions.Add(regionC);

                // Bottom flange rectangle E + F + a long, spanning plus or minus TopFlangeWidth /
                // 2 and created with regionC passed in.
                var regionD = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, regionC);
                regionD.DrawLine(0, TopFlangeWidth / 2, E + F + a, TopFlangeWidth / 2, 0, 0, 0, 0);
                regionD.DrawLine(E + F + a, TopFlangeWidth / 2, E + F + a, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regionD.DrawLine(E + F + a, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regionD.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(regionD);

            }
        }

        /// <summary>
        /// The body is empty, so robot macros add no regions.
        /// </summary>
        private void DrawRobot()
        {

        }
    }
}
