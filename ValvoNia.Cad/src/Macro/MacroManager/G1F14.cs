/*
 * Builds the 2D cut outlines for one macro as ten regions: five on the front web plane, three on
 * the bottom flange and two on the top flange, all with a bottom-left origin. Every point is
 * computed first from the part dimensions (Height, flange thicknesses and widths, WebThickness,
 * WebRadius) and the macro parameters, with angles converted from degrees to radians before
 * Math.Tan. Each web region is then traced as a closed chain of lines, with two arcs when R is
 * non-zero, while the flange regions get either a closed outline or a single straight line. Each
 * flange region is constructed with a web region passed in, and all ten regions are appended to
 * the inherited regions list at the end.
 */
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F14")]
    internal sealed class G1F14 : MacroManagerBase
    {
        #region Protected Method
        protected override void Draw2D()
        {
            // Each web region is created on the line before the flange region that takes it as
            // third argument, giving the pairs upper with bottom flange, middle with top flange,
            // front web with bottom, top web with top wing and bottom web with bottom wing;
            // swapping a pair's lines would use a variable before it is declared.
            var upperRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var bottomFlangeRegion = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, upperRegion);
            var middleRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var topFlangeRegion = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, middleRegion);
            var frontWebRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var bottomRegion = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, frontWebRegion);
            var topWebRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var topWingRegion = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, topWebRegion);
            var bottomWebRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var bottomWingRegion = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, bottomWebRegion);

            // The first points serve the upper and front-web outlines, which share the edge from
            // P1 (0, BottomFlangeThickness) to P4 (I, BottomFlangeThickness).
            var pointP0_down = new Geometry.Geometry2D.Point2D(0, 0);
            var pointP1_down = new Geometry.Geometry2D.Point2D(0, BottomFlangeThickness);
            // Converts A from degrees to radians before Math.Tan; for example A 45,
            // BottomFlangeThickness 20, D 5, C 5 gives X = I + 10 * 1 = I + 10.
            var pointP2_down = new Geometry.Geometry2D.Point2D(I + ((BottomFlangeThickness - D - C) * Math.Tan((A * Math.PI) / 180)), 0);
            // P2 and P3 bound the slanted edge of the front-web outline: its run
            // (BottomFlangeThickness - D - C) * tan(A) is taken over a rise of the same
            // BottomFlangeThickness - C - D, so A is the angle from vertical; in the example above
            // P3 is (I, 10), and the edge goes 10 across and 10 up.
            var pointP3_down = new Geometry.Geometry2D.Point2D(I, BottomFlangeThickness - C - D);
            var pointP4_down = new Geometry.Geometry2D.Point2D(I, BottomFlangeThickness);
            // P5 and P10 lie R away from the corner P4 in X and in Y, so the arc of radius R
            // between them rounds that corner; with R 0 both fall onto P4 and the upper outline's
            // line from P4 to P5 has zero length.
            var pointP5_down = new Geometry.Geometry2D.Point2D(I + R, BottomFlangeThickness);
            var pointP10_down = new Geometry.Geometry2D.Point2D(I, BottomFlangeThickness + R);
            // ALFA and BETA are used directly as X coordinates here, not as angles.
            var pointP12_down = new Geometry.Geometry2D.Point2D(ALFA, BottomFlangeThickness + R);
            // The upper outline runs from P10 to P12 at height BottomFlangeThickness + R, then
            // from P12 to P13 at Height - TopFlangeThickness - R, then on to L6 at that same
            // height.
            var pointP13_down = new Geometry.Geometry2D.Point2D(BETA, Height - TopFlangeThickness - R);

            // Offsets BETA by H times tan(F) so this corner lines up with the slanted top-web cut
            // at pointW3_top, which uses the same H * tan(F) offset from L.
            var pointL6_up = new Geometry.Geometry2D.Point2D(BETA + H * Math.Tan((F * Math.PI) / 180), Height - TopFlangeThickness - R);
            // L7 is R right of and R above L6, matching the second arc of radius R, and L8 ends
            // that stretch at X = L on the underside of the top flange before the outline returns
            // through T1 to P1.
            var pointL7_up = new Geometry.Geometry2D.Point2D(pointL6_up.X + R, Height - TopFlangeThickness);
            var pointL8_up = new Geometry.Geometry2D.Point2D(L, Height - TopFlangeThickness);
            // L3 rises H + G above the flange underside and L1 climbs the remaining
            // TopFlangeThickness - H - G to Height, so E is measured from vertical; for example
            // TopFlangeThickness 20, H 5, G 5, E 45 gives L3 at (L, Height - 10) and L1 at (L +
            // 10, Height).
            var pointL3_up = new Geometry.Geometry2D.Point2D(L, Height - TopFlangeThickness + H + G);
            // The top chamfer runs over TopFlangeThickness - H - G; if H + G exceeds
            // TopFlangeThickness the offset changes sign and the edge leans the other way.
            var pointL1_up = new Geometry.Geometry2D.Point2D(L + (TopFlangeThickness - H - G) * Math.Tan((E * Math.PI) / 180), Height);
            // L4 and T1 close the middle outline T1, L8, L3, L1, L4 and back to T1; its bottom
            // edge T1 to L8 is the same segment the upper outline draws from L8 to T1.
            var pointL4_up = new Geometry.Geometry2D.Point2D(0, Height);
            var pointT1_up = new Geometry.Geometry2D.Point2D(0, Height - TopFlangeThickness);

            var pointF0_bottom = new Geometry.Geometry2D.Point2D(0, 0);
            var pointF1_bottom = new Geometry.Geometry2D.Point2D(I, 0);
            var pointF2_bottom = new Geometry.Geometry2D.Point2D(I + S, BottomFlangeWidth);
            var pointF3_bottom = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth);

            // The top flange outline slants the other way, from X = L at Y = BottomFlangeWidth out
            // to X = L + S at Y = 0.
            var pointF0_top = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth);
            var pointF1_top = new Geometry.Geometry2D.Point2D(L, BottomFlangeWidth);
            var pointF2_top = new Geometry.Geometry2D.Point2D(L + S, 0);
            var pointF3_top = new Geometry.Geometry2D.Point2D(0, 0);

            var pointW0_bottom = new Geometry.Geometry2D.Point2D(0, 0);
            var pointW1_bottom = new Geometry.Geometry2D.Point2D(I, 0);
            var pointW2_bottom = new Geometry.Geometry2D.Point2D(I, BottomFlangeThickness - D);
            var pointW3_bottom = new Geometry.Geometry2D.Point2D(I + D * Math.Tan((B * Math.PI) / 180), BottomFlangeThickness);
            var pointW4_bottom = new Geometry.Geometry2D.Point2D(I + D * Math.Tan((B * Math.PI) / 180), BottomFlangeThickness + WebRadius);
            var pointW5_bottom = new Geometry.Geometry2D.Point2D(0, BottomFlangeThickness + WebRadius);

            // The top-web outline works downward from Height: W2 is H above the top flange
            // underside, W3 reaches that underside after a run of H * tan(F), and W4 and W5 are a
            // further WebRadius lower; for example H 10 and F 30 give a run of about 5.77.
            var pointW0_top = new Geometry.Geometry2D.Point2D(0, Height);
            var pointW1_top = new Geometry.Geometry2D.Point2D(L, Height);
            // The top-web points are measured down from Height using TopFlangeThickness.
            var pointW2_top = new Geometry.Geometry2D.Point2D(L, Height - TopFlangeThickness + H);
            var pointW3_top = new Geometry.Geometry2D.Point2D(L + H * Math.Tan((F * Math.PI) / 180), Height - TopFlangeThickness);
            var pointW4_top = new Geometry.Geometry2D.Point2D(L + H * Math.Tan((F * Math.PI) / 180), Height - TopFlangeThickness - WebRadius);
            var pointW5_top = new Geometry.Geometry2D.Point2D(0, Height - TopFlangeThickness - WebRadius);

            // The bottom-wing outline uses I - (BottomFlangeThickness - D - C) * tan(A) as the
            // base X for A1, A2, A5 and A6, and its far edge runs from A1 at Y 0 to A6 at Y
            // BottomFlangeWidth, S further along.
            var pointA0_bottom = new Geometry.Geometry2D.Point2D(0, 0);
            var pointA1_bottom = new Geometry.Geometry2D.Point2D(I - (BottomFlangeThickness - D - C) * Math.Tan((A * Math.PI) / 180), 0);
            // S / BottomFlangeWidth is the slope of the slanted flange edge per unit of width, so
            // the X at the web face is scaled by the half-width minus half the web; for example
            // width 200, web 10, S 40 gives 95 * 0.2 = 19.
            var pointA2_bottom = new Geometry.Geometry2D.Point2D(I - (BottomFlangeThickness - D - C) * Math.Tan((A * Math.PI) / 180) + (BottomFlangeWidth / 2 - WebThickness / 2) * (S / BottomFlangeWidth), BottomFlangeWidth / 2 - WebThickness / 2);
            // A3 and A4 bound a band WebThickness wide centred on BottomFlangeWidth / 2, whose
            // edges the outline follows back to X = 0; for example width 200 and web 10 give Y 95
            // and 105.
            var pointA3_bottom = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth / 2 - WebThickness / 2);
            var pointA4_bottom = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2);
            // Same slope measured from the far edge: the far point is at base + S, so this face
            // sits S - 19 along in the example of width 200, web 10, S 40.
            var pointA5_bottom = new Geometry.Geometry2D.Point2D(I - (BottomFlangeThickness - D - C) * Math.Tan((A * Math.PI) / 180) + S - (BottomFlangeWidth / 2 - WebThickness / 2) * (S / BottomFlangeWidth), BottomFlangeWidth / 2 + WebThickness / 2);
            // A2 and A5 both lie on the straight line from A1 to A6, because S minus the A2 offset
            // equals (BottomFlangeWidth / 2 + WebThickness / 2) * (S / BottomFlangeWidth); in the
            // width 200, web 10, S 40 example, A5's offset is 21 = 105 * 0.2.
            var pointA6_bottom = new Geometry.Geometry2D.Point2D(I - (BottomFlangeThickness - D - C) * Math.Tan((A * Math.PI) / 180) + S, BottomFlangeWidth);
            var pointA7_bottom = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth);

            var pointA0_top = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth);
            // The top-wing base is L - (TopFlangeThickness - H - G) * tan(E), the same run as in
            // L1 but subtracted from L, and its slanted edge goes from A1 at Y BottomFlangeWidth
            // down to A6 at Y 0.
            var pointA1_top = new Geometry.Geometry2D.Point2D(L - (TopFlangeThickness - H - G) * Math.Tan((E * Math.PI) / 180), BottomFlangeWidth);
            // Mirrors the bottom-wing points in Y; the top wing still uses BottomFlangeWidth and
            // S, so both flanges share one width and one slant.
            var pointA2_top = new Geometry.Geometry2D.Point2D(L - (TopFlangeThickness - H - G) * Math.Tan((E * Math.PI) / 180) + (BottomFlangeWidth / 2 - WebThickness / 2) * (S / BottomFlangeWidth), BottomFlangeWidth / 2 + WebThickness / 2);
            var pointA3_top = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2);
            var pointA4_top = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth / 2 - WebThickness / 2);
            // A5 sits on the lower band edge and, like A2, stays on the line from A1 to A6, since
            // both offsets are measured from the Y = BottomFlangeWidth end of that edge.
            var pointA5_top = new Geometry.Geometry2D.Point2D(L - (TopFlangeThickness - H - G) * Math.Tan((E * Math.PI) / 180) + S - (BottomFlangeWidth / 2 - WebThickness / 2) * (S / BottomFlangeWidth), BottomFlangeWidth / 2 - WebThickness / 2);
            var pointA6_top = new Geometry.Geometry2D.Point2D(L - (TopFlangeThickness - H - G) * Math.Tan((E * Math.PI) / 180) + S, 0);
            var pointA7_top = new Geometry.Geometry2D.Point2D(0, 0);

            #region Up
            {
                //Linea 1
                upperRegion.DrawLine(pointP1_down, pointP4_down, 0, 0, 0, 0);
                //Linea 2
                upperRegion.DrawLine(pointP4_down, pointP5_down, 0, 0, 0, 0);

                // With no fillet radius the fillets, the ALFA/BETA lines and the L6/L7 arc are all
                // skipped, and one straight line closes P4 to L8 directly.
                if (R == 0)
                {
                    //Linea 3
                    upperRegion.DrawLine(pointP4_down, pointL8_up, 0, 0, 0, 0);
                }
                else
                {
                    //Linea 3 - Arco
                    upperRegion.DrawArc(pointP5_down, pointP10_down, R, false, 0, 0, 0, 0);
                    //Linea 4
                    upperRegion.DrawLine(pointP10_down, pointP12_down, 0, 0, 0, 0);
                    //Linea 5
                    upperRegion.DrawLine(pointP12_down, pointP13_down, 0, 0, 0, 0);
                    //Linea 6
                    upperRegion.DrawLine(pointP13_down, pointL6_up, 0, 0, 0, 0);
                    //Linea 7 - Arco
                    upperRegion.DrawArc(pointL6_up, pointL7_up, R, false, 0, 0, 0, 0);
                    //Linea 8
                    upperRegion.DrawLine(pointL7_up, pointL8_up, 0, 0, 0, 0);
                }

                //Linea 9
                upperRegion.DrawLine(pointL8_up, pointT1_up, 0, 0, 0, 0);
                //Linea 10
                upperRegion.DrawLine(pointT1_up, pointP1_down, 0, 0, 0, 0);
            }
            #endregion

            #region Down
            {
                //Linea 1
                frontWebRegion.DrawLine(pointP0_down, pointP2_down, 0, 0, 0, 0);
                //Linea 2
                frontWebRegion.DrawLine(pointP2_down, pointP3_down, 0, 0, 0, 0);
                //Linea 3
                frontWebRegion.DrawLine(pointP3_down, pointP4_down, 0, 0, 0, 0);
                //Linea 4
                frontWebRegion.DrawLine(pointP4_down, pointP1_down, 0, 0, 0, 0);
                //Linea 5
                frontWebRegion.DrawLine(pointP1_down, pointP0_down, 0, 0, 0, 0);
            }
            #endregion

            #region Medium
            {
                //Linea 1
                middleRegion.DrawLine(pointT1_up, pointL8_up, 0, 0, 0, 0);
                //Linea 2
                middleRegion.DrawLine(pointL8_up, pointL3_up, 0, 0, 0, 0);
                //Linea 3
                middleRegion.DrawLine(pointL3_up, pointL1_up, 0, 0, 0, 0);
                //Linea 4
                middleRegion.DrawLine(pointL1_up, pointL4_up, 0, 0, 0, 0);
                //Linea 5
                middleRegion.DrawLine(pointL4_up, pointT1_up, 0, 0, 0, 0);

                // The bottom flange region gets only one straight line across its full
                // BottomFlangeWidth at X = I, the X of P3 and P4, even though it sits in the
                // Medium block.
                bottomFlangeRegion.DrawLine(I, 0d, I, BottomFlangeWidth, 0d, 0d, 0d, 0d);
            }
            #endregion

            #region Bottom
            {
                //Linea 1
                bottomRegion.DrawLine(pointF0_bottom, pointF1_bottom, 0, 0, 0, 0);
                //Linea 2
                bottomRegion.DrawLine(pointF1_bottom, pointF2_bottom, 0, 0, 0, 0);
                //Linea 3
                bottomRegion.DrawLine(pointF2_bottom, pointF3_bottom, 0, 0, 0, 0);
                //Linea 4
                bottomRegion.DrawLine(pointF3_bottom, pointF0_bottom, 0, 0, 0, 0);
            }
            #endregion

            #region Top
            {
                //Linea 1
                topFlangeRegion.DrawLine(pointF0_top, pointF1_top, 0, 0, 0, 0);
                //Linea 2
                topFlangeRegion.DrawLine(pointF1_top, pointF2_top, 0, 0, 0, 0);
                //Linea 3
                topFlangeRegion.DrawLine(pointF2_top, pointF3_top, 0, 0, 0, 0);
                //Linea 4
                topFlangeRegion.DrawLine(pointF3_top, pointF0_top, 0, 0, 0, 0);
            }
            #endregion

            #region Bottom Web
            {
                // Each region's lines run end to start, so the last line returns to the first
                // point and the outline is closed.
                bottomWebRegion.DrawLine(pointW0_bottom, pointW1_bottom, 0, 0, 0, 0);
                bottomWebRegion.DrawLine(pointW1_bottom, pointW2_bottom, 0, 0, 0, 0);
                bottomWebRegion.DrawLine(pointW2_bottom, pointW3_bottom, 0, 0, 0, 0);
                bottomWebRegion.DrawLine(pointW3_bottom, pointW4_bottom, 0, 0, 0, 0);
                // W4 to W5 goes back to X = 0 at height BottomFlangeThickness + WebRadius, and W5
                // to W0 closes along X = 0.
                bottomWebRegion.DrawLine(pointW4_bottom, pointW5_bottom, 0, 0, 0, 0);
                bottomWebRegion.DrawLine(pointW5_bottom, pointW0_bottom, 0, 0, 0, 0);
            }
            #endregion

            #region Bottom Wing
            {
                bottomWingRegion.DrawLine(pointA0_bottom, pointA1_bottom, 0, 0, 0, 0);
                // A1 to A2 and A5 to A6 follow the slanted edge, and A2 to A3 and A4 to A5 run
                // along the band edges between that edge and X = 0.
                bottomWingRegion.DrawLine(pointA1_bottom, pointA2_bottom, 0, 0, 0, 0);
                bottomWingRegion.DrawLine(pointA2_bottom, pointA3_bottom, 0, 0, 0, 0);
                // A3 to A4 is the band's width along X = 0, WebThickness long.
                bottomWingRegion.DrawLine(pointA3_bottom, pointA4_bottom, 0, 0, 0, 0);
                bottomWingRegion.DrawLine(pointA4_bottom, pointA5_bottom, 0, 0, 0, 0);
                bottomWingRegion.DrawLine(pointA5_bottom, pointA6_bottom, 0, 0, 0, 0);
                // A6 to A7 is the full-width edge at Y = BottomFlangeWidth, and A7 to A0 closes
                // along X = 0.
                bottomWingRegion.DrawLine(pointA6_bottom, pointA7_bottom, 0, 0, 0, 0);
                bottomWingRegion.DrawLine(pointA7_bottom, pointA0_bottom, 0, 0, 0, 0);
            }
            #endregion

            #region Top Web
            {
                topWebRegion.DrawLine(pointW0_top, pointW1_top, 0, 0, 0, 0);
                // W1 to W2 and W3 to W4 are vertical at X = L and X = L + H * tan(F), joined by
                // the slanted step between them.
                topWebRegion.DrawLine(pointW1_top, pointW2_top, 0, 0, 0, 0);
                topWebRegion.DrawLine(pointW2_top, pointW3_top, 0, 0, 0, 0);
                topWebRegion.DrawLine(pointW3_top, pointW4_top, 0, 0, 0, 0);
                // W4 to W5 returns to X = 0 at Height - TopFlangeThickness - WebRadius, and W5 to
                // W0 closes up to Height.
                topWebRegion.DrawLine(pointW4_top, pointW5_top, 0, 0, 0, 0);
                topWebRegion.DrawLine(pointW5_top, pointW0_top, 0, 0, 0, 0);
            }
            #endregion

            #region Top Wing
            {
                topWingRegion.DrawLine(pointA0_top, pointA1_top, 0, 0, 0, 0);
                // As in the bottom wing, A1 to A2 and A5 to A6 follow the slanted edge while A2 to
                // A5 goes round the band through X = 0, here traced from the Y = BottomFlangeWidth
                // side downward.
                topWingRegion.DrawLine(pointA1_top, pointA2_top, 0, 0, 0, 0);
                topWingRegion.DrawLine(pointA2_top, pointA3_top, 0, 0, 0, 0);
                topWingRegion.DrawLine(pointA3_top, pointA4_top, 0, 0, 0, 0);
                topWingRegion.DrawLine(pointA4_top, pointA5_top, 0, 0, 0, 0);
                topWingRegion.DrawLine(pointA5_top, pointA6_top, 0, 0, 0, 0);
                // A6 to A7 lies along Y = 0, and A7 to A0 closes along X = 0.
                topWingRegion.DrawLine(pointA6_top, pointA7_top, 0, 0, 0, 0);
                topWingRegion.DrawLine(pointA7_top, pointA0_top, 0, 0, 0, 0);
            }
            #endregion

            // Regions are added in this order, and each flange region was built with its paired
            // web region passed in.
            regions.Add(upperRegion);
            regions.Add(frontWebRegion);
            regions.Add(bottomRegion);
            regions.Add(middleRegion);
            regions.Add(topFlangeRegion);
            // bottomFlangeRegion is added after topFlangeRegion although it was created second, so
            // the list order differs from the order of creation.
            regions.Add(bottomFlangeRegion);
            regions.Add(bottomWebRegion);
            regions.Add(bottomWingRegion);
            regions.Add(topWebRegion);
            regions.Add(topWingRegion);
        }
        #endregion
    }
}
