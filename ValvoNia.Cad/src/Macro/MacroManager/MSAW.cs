/*
 * Cuts the front web of a profile in up to three independent web regions, stacked from top to
 * bottom: a top piece sized c by d, a middle strip |e| wide, and a bottom piece sized a by b. Each
 * piece is drawn only when its sizes are nonzero. Each web region gets a companion flange region,
 * built from it, that holds one straight line across the flange at the piece's outer corner. The
 * sign of e decides whether the offset |e| widens the top piece or the bottom piece. For U and L
 * sections the parameters are swapped before any drawing.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "MSAWI")]
    internal sealed class MSAW : MacroManagerBase
    {
        #region Protected

        protected override void Draw2D()
        {
            // Local copies let the section-type check below reassign the values without touching A
            // to E.
            double a = A;
            double b = B;
            double c = C;
            double d = D;
            double e = E;
            // For U and L sections the pair (C, D) and the pair (A, B) trade places and e changes
            // sign. For example, A = 10, B = 20, C = 30, D = 40, E = 5 becomes a = 30, b = 40, c =
            // 10, d = 20, e = -5.
            if (macro.GetPart().GetProfile().Type == SectionType.U || macro.GetPart().GetProfile().Type == SectionType.L)
            {
                a = C;
                b = D;
                c = A;
                d = B;
                e = -E;
            }

            // The top piece is drawn from the top-left origin, with its upper edge on y = 0 and
            // its lower edge on y = -d.
            if (System.Math.Abs(c) > 0 && System.Math.Abs(d) > 0)
            {
                MacroRegion flange = null;
                // With e <= 0 the piece is a quadrilateral whose upper edge is |e| + c long and
                // whose lower edge, at y = -d, is |e| long. For example, e = -20, c = 30, d = 40
                // gives corners (0, 0), (50, 0), (20, -40) and (0, -40).
                if (e <= 0)
                {
                    MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

                    front.DrawLine(0, 0, System.Math.Abs(e) + c, 0
                        , 0, 0, 0, 0);
                    front.DrawLine(System.Math.Abs(e) + c, 0, System.Math.Abs(e), -d
                     , 0, 0, 0, 0);
                    front.DrawLine(System.Math.Abs(e), -d, 0, -d
                     , 0, 0, 0, 0);
                    front.DrawLine(0, -d, 0, 0
                     , 0, 0, 0, 0);
                    regions.Add(front);
                    // The flange region is built from the front region and gets one line across
                    // -TopFlangeWidth to TopFlangeWidth at x = |e| + c, the top piece's outer
                    // corner.
                    flange = new MacroRegion(PartPlane.TopFlange,OriginType.Default, front);
                    flange.DrawLine(System.Math.Abs(e) + c, -TopFlangeWidth, System.Math.Abs(e) + c, TopFlangeWidth
                    , 0, 0, 0, 0);
                }
                else
                {
                    // With e > 0 the piece becomes a triangle with leg c along y = 0 and leg d
                    // down x = 0, and its flange line sits at x = c.
                    MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

                    front.DrawLine(0, 0, c, 0
                        , 0, 0, 0, 0);
                    front.DrawLine(c, 0, 0, -d
                   , 0, 0, 0, 0);
                    front.DrawLine(0, -d, 0, 0
                     , 0, 0, 0, 0);
                    regions.Add(front);
                    flange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, front);
                    flange.DrawLine(c, -TopFlangeWidth, c, TopFlangeWidth
                    , 0, 0, 0, 0);
                }
                regions.Add(flange);
            }
            // The middle strip is drawn from the bottom-left origin between y = b and y = Height -
            // d, so its ends line up with the bottom and top pieces.
            if (System.Math.Abs(e) > 0)
            {
                MacroRegion constFront = null;
                // Inside this block, e <= 0 means e < 0. The triangle is |e| wide at Height - d,
                // the same length as the top piece's lower edge, and narrows to nothing at y = b.
                if (e <= 0)
                {
                    constFront = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);

                    constFront.DrawLine(0, b, 0, Height - d
                        , 0, 0, 0, 0);
                    constFront.DrawLine(0, Height - d, System.Math.Abs(e), Height - d
                     , 0, 0, 0, 0);
                    constFront.DrawLine(System.Math.Abs(e), Height - d, 0, b
                     , 0, 0, 0, 0);
                    regions.Add(constFront);
                }
                else
                {
                    // For e > 0 the triangle is instead e wide at y = b, the same length as the
                    // bottom piece's upper edge, and narrows to nothing at Height - d, where the
                    // top piece is a triangle.
                    constFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    
                    constFront.DrawLine(0, b, 0, Height - d
                        , 0, 0, 0, 0);
                    constFront.DrawLine(0, Height - d, System.Math.Abs(e), b
                     , 0, 0, 0, 0);
                    constFront.DrawLine(System.Math.Abs(e), b, 0, b
                     , 0, 0, 0, 0);
                    regions.Add(constFront);
                }
                // There is one flange line at x = 0, spanning -TopFlangeWidth to TopFlangeWidth,
                // built from whichever strip region was drawn.
                MacroRegion connFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, constFront);

                connFlange.DrawLine(0, -TopFlangeWidth, 0, TopFlangeWidth
                 , 0, 0, 0, 0);

                regions.Add(connFlange);
            }
            // The bottom piece is a triangle with legs a and b when e <= 0. When e > 0 it is a
            // quadrilateral widened by e: e = 5, a = 30, b = 20 gives (0, 0), (35, 0), (5, 20) and
            // (0, 20).
            if (System.Math.Abs(b) > 0 && System.Math.Abs(a) > 0)
            {
                MacroRegion constFront = null;
                if (e <= 0)
                {
                    constFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                    constFront.DrawLine(0, 0, a, 0
                        , 0, 0, 0, 0);
                    constFront.DrawLine(a, 0, 0, b
                        , 0, 0, 0, 0);
                    constFront.DrawLine(0, b, 0, 0
                     , 0, 0, 0, 0);
                    regions.Add(constFront);
                    MacroRegion botFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, constFront);

                    // The bottom-flange line sits at the triangle's outer corner x = a and spans
                    // -BottomFlangeWidth to BottomFlangeWidth.
                    botFlange.DrawLine(a, -BottomFlangeWidth, a, BottomFlangeWidth
                        , 0, 0, 0, 0);
                    regions.Add(botFlange);


                }
                else
                {
                    constFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                    constFront.DrawLine(0, 0, e + a, 0
                     , 0, 0, 0, 0);
                    constFront.DrawLine(e + a, 0, e, b
                     , 0, 0, 0, 0);
                    constFront.DrawLine(e, b, 0, b
                    , 0, 0, 0, 0);
                    constFront.DrawLine(0, b, 0, 0
                     , 0, 0, 0, 0);
                    regions.Add(constFront);
                    MacroRegion botFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, constFront);

                    // Here the line moves out by e to the widened corner x = e + a.
                    botFlange.DrawLine(e + a, -BottomFlangeWidth, e + a, BottomFlangeWidth
                      , 0, 0, 0, 0);
                    regions.Add(botFlange);


                }
            }
        }

        #endregion
    }
}
