/*
 * Builds the 2D outlines for the G1F105A macro, choosing the drawing by the part's profile section
 * type: I, L or U, with nothing added for any other type. Each branch creates MacroRegion objects
 * bound to a part plane, fills them with lines and arcs computed from the inherited dimension
 * values, and appends them to the inherited regions list. Slope, the horizontal run of Height at
 * angle ALFA, is computed once and offsets most x coordinates in all three branches. Each corner
 * is left sharp, cut straight, or rounded with radius R, depending on flags and on whether R is
 * zero.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F105A")]
    internal sealed class G1F105A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ALFA is in degrees and is converted to radians for Math.Tan; for example Height 200
            // and ALFA 30 give Slope = 200 × 0.577 ≈ 115.5, and ALFA 0 gives Slope 0.
            double Slope = Height * Math.Tan(ALFA * Math.PI / 180d);

            // The three type checks are separate if statements that each call GetProfile again;
            // only the branch matching the type adds regions.
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion WebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // This is the only region constructed with WebRegion as its third argument, while
                // the flange and lip regions below take BottomFlangeThickness + WebRadius.
                MacroRegion UpperlipRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, WebRegion);
                MacroRegion BottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
                MacroRegion BottomLipRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
                MacroRegion TopFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                // pc1 to pc4 outline the bottom-flange notch, pc5 to pc8 the bottom lip, and pc9
                // to pc16 the top flange with two notches; the y values split the flange width at
                // BottomFlangeWidth / 2, offset by F, B, D and H.
                Point2D pc1 = new Point2D(0, 0);
                // The tangent term slants the edge from pc3 down to y = 0 by angle N, using pc3's
                // own height BottomFlangeWidth / 2 - F as the rise. With BottomFlangeWidth 200, F
                // 20 and N 45 the run is 80, so pc2.X = Slope + E + 80; N 0 makes the edge
                // vertical.
                Point2D pc2 = new Point2D(Slope + E + (BottomFlangeWidth / 2 - F) * Math.Tan(N * Math.PI / 180d), 0);
                Point2D pc3 = new Point2D(Slope + E, BottomFlangeWidth / 2 - F);
                // pc4 backs off from Slope by the run of angle ALFA over the flange thickness;
                // thickness 10 and ALFA 45 give Slope - 10.
                Point2D pc4 = new Point2D(Slope - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180d), BottomFlangeWidth / 2 - F);
                Point2D pc5 = new Point2D(Slope - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180d), BottomFlangeWidth / 2 + B);
                Point2D pc6 = new Point2D(Slope + A, BottomFlangeWidth / 2 + B);
                // The run for M uses BottomFlangeWidth / 2 - B, which is the distance from pc6 up
                // to y = BottomFlangeWidth.
                Point2D pc7 = new Point2D(Slope + A + (BottomFlangeWidth / 2 - B) * Math.Tan(M * Math.PI / 180d), BottomFlangeWidth);
                Point2D pc8 = new Point2D(0, BottomFlangeWidth);
                Point2D pc9 = new Point2D(0, 0);
                Point2D pc10 = new Point2D(C + (BottomFlangeWidth / 2 - D) * Math.Tan(O * Math.PI / 180d), 0);
                Point2D pc11 = new Point2D(C, BottomFlangeWidth / 2 - D);
                Point2D pc12 = new Point2D(0, BottomFlangeWidth / 2 - D);
                Point2D pc13 = new Point2D(0, BottomFlangeWidth / 2 + H);
                Point2D pc14 = new Point2D(G, BottomFlangeWidth / 2 + H);
                Point2D pc15 = new Point2D(G + (BottomFlangeWidth / 2 - H) * Math.Tan(P * Math.PI / 180d), BottomFlangeWidth);
                Point2D pc16 = new Point2D(0, BottomFlangeWidth);

                // The web outline is a triangle with its right angle at the origin, one leg up to
                // Height on x = 0 and the other out to Slope on y = 0.
                Point2D pWEBIrTopLeft = new Point2D(0, 0);
                Point2D pWEBIrTopRight = new Point2D(0, Height);
                Point2D pWEBIrBottom = new Point2D(Slope, 0);

                // All four arcs are computed before the branches below, but each is drawn only
                // when its flag is not 1 and R is not zero; each call passes as middle argument
                // the corner point that the sharp variant goes through.
                Arc2D arcFirst = MacroRegion.GetArcFromLines(pc2, pc3, pc4, R);
                Arc2D arcSecond = MacroRegion.GetArcFromLines(pc5, pc6, pc7, R);
                Arc2D arcThird = MacroRegion.GetArcFromLines(pc10, pc11, pc12, R);
                Arc2D arcFourth = MacroRegion.GetArcFromLines(pc13, pc14, pc15, R);

                BottomFlangeRegion.DrawLine(pc1, pc2);
                // J == 1 cuts straight from pc2 to pc4 and skips pc3; otherwise a nonzero R
                // replaces the corner at pc3 with the arc, and R == 0 keeps the sharp corner
                // through pc3. Any J other than 1 counts as unset.
                if (J == 1)
                    BottomFlangeRegion.DrawLine(pc2, pc4);
                else if (R != 0d)
                {
                    BottomFlangeRegion.DrawLine(pc2, arcFirst.StartPoint);
                    BottomFlangeRegion.DrawArc(arcFirst.StartPoint, arcFirst.EndPoint, arcFirst.Radius);
                    BottomFlangeRegion.DrawLine(arcFirst.EndPoint, pc4);
                }
                else
                {
                    BottomFlangeRegion.DrawLine(pc2, pc3);
                    BottomFlangeRegion.DrawLine(pc3, pc4);
                }
                BottomFlangeRegion.DrawLine(pc4, pc1);

                // The lip applies the same three-way choice around corner pc6, driven by flag I.
                if (I == 1)
                    BottomLipRegion.DrawLine(pc5, pc7);
                else if (R != 0d)
                {
                    BottomLipRegion.DrawLine(pc5, arcSecond.StartPoint);
                    BottomLipRegion.DrawArc(arcSecond.StartPoint, arcSecond.EndPoint, arcSecond.Radius);
                    BottomLipRegion.DrawLine(arcSecond.EndPoint, pc7);
                }
                else
                {
                    BottomLipRegion.DrawLine(pc5, pc6);
                    BottomLipRegion.DrawLine(pc6, pc7);
                }
                BottomLipRegion.DrawLine(pc7, pc8);
                BottomLipRegion.DrawLine(pc8, pc5);

                TopFlangeRegion.DrawLine(pc9, pc10);
                // K and L pick the corner style of the two top-flange notches independently,
                // sharing the single radius R.
                if (K == 1)
                    TopFlangeRegion.DrawLine(pc10, pc12);
                else if (R != 0d)
                {
                    TopFlangeRegion.DrawLine(pc10, arcThird.StartPoint);
                    TopFlangeRegion.DrawArc(arcThird.StartPoint, arcThird.EndPoint, arcThird.Radius);
                    TopFlangeRegion.DrawLine(arcThird.EndPoint, pc12);
                }
                else
                {
                    TopFlangeRegion.DrawLine(pc10, pc11);
                    TopFlangeRegion.DrawLine(pc11, pc12);
                }
                // pc12 and pc13 both sit on x = 0, so between the two notches the outline runs
                // along the left edge from BottomFlangeWidth / 2 - D to BottomFlangeWidth / 2 + H.
                TopFlangeRegion.DrawLine(pc12, pc13);
                if (L == 1)
                    TopFlangeRegion.DrawLine(pc13, pc15);
                else if (R != 0d)
                {
                    TopFlangeRegion.DrawLine(pc13, arcFourth.StartPoint);
                    TopFlangeRegion.DrawArc(arcFourth.StartPoint, arcFourth.EndPoint, arcFourth.Radius);
                    TopFlangeRegion.DrawLine(arcFourth.EndPoint, pc15);
                }
                else
                {
                    TopFlangeRegion.DrawLine(pc13, pc14);
                    TopFlangeRegion.DrawLine(pc14, pc15);
                }
                TopFlangeRegion.DrawLine(pc15, pc16);
                TopFlangeRegion.DrawLine(pc16, pc9);

                WebRegion.DrawLine(pWEBIrTopLeft, pWEBIrTopRight);
                WebRegion.DrawLine(pWEBIrTopRight, pWEBIrBottom);
                WebRegion.DrawLine(pWEBIrBottom, pWEBIrTopLeft);

                // A single vertical line at x = Slope spanning the full flange width, not a closed
                // outline.
                UpperlipRegion.DrawLine(pWEBIrBottom.X, 0d, pWEBIrBottom.X, BottomFlangeWidth);

                // Regions are appended as web, bottom flange, top flange, bottom lip, then upper
                // lip.
                regions.Add(WebRegion);
                regions.Add(BottomFlangeRegion);
                regions.Add(TopFlangeRegion);
                regions.Add(BottomLipRegion);
                regions.Add(UpperlipRegion);
            }

            if (macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion WebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                // For L sections the flange outline is placed on the TopFlange plane.
                MacroRegion BottomFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                #region DrawBottomFlange
                Point2D pc6 = new Point2D(0, 0);
                Point2D pc7 = new Point2D(0, Height);
                Point2D pc5 = new Point2D(Slope, Height);
                Point2D pc1 = new Point2D(0, B);
                // pc3 and pc4 sit R before and after the corner point (Slope + A, B); with R 5,
                // Slope + A = 50 and B = 30 they are (45, 30) and (50, 35). When R is 0 they
                // coincide and the else branch draws a zero-length line.
                Point2D pc3 = new Point2D(Slope + A - R, B);
                Point2D pc4 = new Point2D(Slope + A, B + R);
                Point2D pc2 = new Point2D(Slope + A, BottomFlangeWidth);
                Point2D pc8 = new Point2D(0, BottomFlangeWidth);

                WebRegion.DrawLine(pc6, pc7);
                WebRegion.DrawLine(pc7, pc5);
                WebRegion.DrawLine(pc5, pc6);

                BottomFlangeRegion.DrawLine(pc1, pc3);
                if (R != 0d)
                    BottomFlangeRegion.DrawArc(pc3, pc4, R);
                else
                    BottomFlangeRegion.DrawLine(pc3, pc4);

                BottomFlangeRegion.DrawLine(pc4, pc2);
                BottomFlangeRegion.DrawLine(pc2, pc8);
                BottomFlangeRegion.DrawLine(pc8, pc1);
                #endregion

                regions.Add(WebRegion);
                regions.Add(BottomFlangeRegion);
            }

            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion WebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                MacroRegion BottomFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
                MacroRegion UpperFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                #region DrawBottomFlange
                // The web triangle and bottom flange repeat the L-section geometry point for
                // point.
                Point2D pc1 = new Point2D(0, 0);
                Point2D pc2 = new Point2D(0, Height);
                Point2D pc3 = new Point2D(Slope, Height);
                Point2D pc4 = new Point2D(0, B);
                Point2D pc5 = new Point2D(Slope + A - R, B);
                Point2D pc6 = new Point2D(Slope + A, B + R);
                Point2D pc7 = new Point2D(Slope + A, BottomFlangeWidth);
                Point2D pc8 = new Point2D(0, BottomFlangeWidth);
                // pc9 to pc13 outline the upper flange, with its corner at (C, BottomFlangeWidth -
                // D) set back by R along each edge for the arc.
                Point2D pc9 = new Point2D(0, BottomFlangeWidth - D);
                Point2D pc10 = new Point2D(C - R, BottomFlangeWidth - D);
                Point2D pc11 = new Point2D(C, BottomFlangeWidth - D - R);
                Point2D pc12 = new Point2D(C, 0);
                Point2D pc13 = new Point2D(0, 0);

                WebRegion.DrawLine(pc1, pc2);
                WebRegion.DrawLine(pc2, pc3);
                WebRegion.DrawLine(pc3, pc1);

                BottomFlangeRegion.DrawLine(pc4, pc5);
                if (R != 0d)
                    BottomFlangeRegion.DrawArc(pc5, pc6, R);
                else 
                    BottomFlangeRegion.DrawLine(pc5, pc6);
                BottomFlangeRegion.DrawLine(pc6, pc7);
                BottomFlangeRegion.DrawLine(pc7, pc8);
                BottomFlangeRegion.DrawLine(pc8, pc4);

                UpperFlangeRegion.DrawLine(pc9, pc10);
                // The arc is given pc11 first and pc10 second, the reverse of the order in which
                // the outline travels.
                if (R != 0d)
                    UpperFlangeRegion.DrawArc(pc11, pc10, R);
                else
                    UpperFlangeRegion.DrawLine(pc10, pc11);
                UpperFlangeRegion.DrawLine(pc11, pc12);
                UpperFlangeRegion.DrawLine(pc12, pc13);
                UpperFlangeRegion.DrawLine(pc13, pc9);
                #endregion

                // Regions are appended as web, bottom flange, then upper flange.
                regions.Add(WebRegion);
                regions.Add(BottomFlangeRegion);
                regions.Add(UpperFlangeRegion);
            }

        }
    }
}
