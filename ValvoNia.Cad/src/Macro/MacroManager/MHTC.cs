/*
 * Builds cut outlines on an I-shaped profile from up to six independent pairs of values, and draws
 * each pair only when both members are nonzero. Each pair gives a right triangle whose second leg
 * is the first value times the tangent of the second after ToRadian. Each pair also adds straight
 * lines on an adjoining flange or web region built with a triangle region as its third argument.
 * Regions are appended to regions in block order, so one call can add several outlines.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "MHTC")]
    internal sealed class MHTC : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (Math.Abs(A) > 0)
            {
                if (Math.Abs(B) > 0)
                {
                    var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    r1.DrawLine(0, 0, 0, -A, 0, 0, 0, 0);
                    // The hypotenuse runs from (0, -A) to (A·tan B, 0); for A = 20 and B = 45 the
                    // tangent is 1, giving corners (0,0), (0,-20) and (20,0) from the top-left
                    // origin.
                    r1.DrawLine(0, -A, A * Math.Tan(B.ToRadian()), 0, 0, 0, 0, 0);
                    r1.DrawLine(A * Math.Tan(B.ToRadian()), 0, 0, 0, 0, 0, 0, 0);
                    regions.Add(r1);

                    var r2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r1);
                    // The flange line sits at the same x as the triangle's far corner and spans
                    // the whole TopFlangeWidth, from plus half to minus half about the default
                    // origin.
                    r2.DrawLine(A * Math.Tan(B.ToRadian()), TopFlangeWidth / 2, A * Math.Tan(B.ToRadian()), -TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(r2);
                }
            }


            // This block tests C and D and draws the bottom outline from C and D.
            if (Math.Abs(C) > 0 && Math.Abs(D) > 0)
            {
                var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Counterpart of the A/B corner from the bottom-left origin, so the leg rises to
                // +C instead of dropping to -A.
                r1.DrawLine(0, 0, 0, C, 0, 0, 0, 0);
                r1.DrawLine(0, C, C * Math.Tan(D.ToRadian()), 0, 0, 0, 0, 0);
                r1.DrawLine(C * Math.Tan(D.ToRadian()), 0, 0, 0, 0, 0, 0, 0);
                regions.Add(r1);

                var r2 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, r1);
                r2.DrawLine(C * Math.Tan(D.ToRadian()), BottomFlangeWidth / 2, C * Math.Tan(D.ToRadian()), -BottomFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(r2);
            }

            if (Math.Abs(E) > 0 && Math.Abs(F) > 0)
            {
                // xw is the offset the top-flange triangle starts from and xf the amount trimmed
                // from each end of the web line; by default they follow half the web thickness and
                // WebRadius plus TopFlangeThickness.
                double xw = WebThickness / 2;
                double xf = WebRadius + TopFlangeThickness;
                // For SectionType.M the triangle starts at the flange edge instead, and with xf at
                // zero the web line runs the full Height.
                if (macro.GetPart().GetProfile().Type == SectionType.M)
                {
                    xw = TopFlangeWidth / 2;
                    xf = 0;
                }

                var r3 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                r3.DrawLine(0, -xw, 0, -xw + E, 0, 0, 0, 0);
                r3.DrawLine(0, -xw + E, E * Math.Tan(F.ToRadian()), -xw, 0, 0, 0, 0);
                r3.DrawLine(E * Math.Tan(F.ToRadian()), -xw, 0, -xw, 0, 0, 0, 0);
                regions.Add(r3);                
                

                var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default, r3);
                // With Height 300, WebRadius 15 and TopFlangeThickness 10, xf is 25 and this line
                // runs from y = 125 to y = -125 at x = E·tan F.
                r1.DrawLine(E * Math.Tan(F.ToRadian()), Height / 2 - xf, E * Math.Tan(F.ToRadian()), -Height / 2 + xf, 0, 0, 0, 0);
                regions.Add(r1);
            }

            if (Math.Abs(H) > 0 && Math.Abs(I) > 0)
            {
                double xw = WebThickness / 2;
                double xf = WebRadius + TopFlangeThickness;
                if (macro.GetPart().GetProfile().Type == SectionType.M)
                {
                    xw = TopFlangeWidth / 2;
                    xf = 0;
                }

                var r1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                // Same construction as the E/F block with the signs flipped, so the triangle
                // starts at +xw and its web line goes on BackWeb rather than FrontWeb.
                r1.DrawLine(0, xw, 0, xw - H, 0, 0, 0, 0);
                r1.DrawLine(0, xw - H, H * Math.Tan(I.ToRadian()), xw, 0, 0, 0, 0);
                r1.DrawLine(H * Math.Tan(I.ToRadian()), xw, 0, xw, 0, 0, 0, 0);
                regions.Add(r1);

                var r2 = new MacroRegion(PartPlane.BackWeb, OriginType.Default, r1);
                r2.DrawLine(H * Math.Tan(I.ToRadian()), Height / 2 - xf, H * Math.Tan(I.ToRadian()), -Height / 2 + xf, 0, 0, 0, 0);
                regions.Add(r2);
            }


            if (Math.Abs(L) > 0 && Math.Abs(M) > 0)
            {
                var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                r1.DrawLine(0, TopFlangeThickness, 0, TopFlangeThickness - L, 0, 0, 0, 0);
                r1.DrawLine(0, TopFlangeThickness - L, L * Math.Tan(M.ToRadian()), TopFlangeThickness, 0, 0, 0, 0);
                r1.DrawLine(L * Math.Tan(M.ToRadian()), TopFlangeThickness, 0, TopFlangeThickness, 0, 0, 0, 0);
                regions.Add(r1);

                var r2 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, r1);
                r2.DrawLine(0, BottomFlangeWidth / 2, 0, WebRadius + WebThickness / 2, 0, 0, 0, 0);
                regions.Add(r2);

                // r3 redraws r1's triangle so r4 can pair it with a line on the negative-y half of
                // the bottom flange, while r2 covers the positive half from BottomFlangeWidth/2 to
                // WebRadius plus half the web thickness.
                var r3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                r3.DrawLine(0, TopFlangeThickness, 0, TopFlangeThickness - L, 0, 0, 0, 0);
                r3.DrawLine(0, TopFlangeThickness - L, L * Math.Tan(M.ToRadian()), TopFlangeThickness, 0, 0, 0, 0);
                r3.DrawLine(L * Math.Tan(M.ToRadian()), TopFlangeThickness, 0, TopFlangeThickness, 0, 0, 0, 0);
                regions.Add(r3);

                var r4 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, r3);
                r4.DrawLine(0, -BottomFlangeWidth / 2, 0, -WebRadius - WebThickness / 2, 0, 0, 0, 0);
                regions.Add(r4);
            }

            if (Math.Abs(J) > 0 && Math.Abs(K) > 0)
            {
                var r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                // Top-left counterpart of the L/M block: the triangle rises J from
                // -TopFlangeThickness, and r2 and r4 cover the two halves of the top flange from
                // its edge to WebRadius plus half the web thickness.
                r1.DrawLine(0, -TopFlangeThickness, 0, -TopFlangeThickness + J, 0, 0, 0, 0);
                r1.DrawLine(0, -TopFlangeThickness + J, J * Math.Tan(K.ToRadian()), -TopFlangeThickness, 0, 0, 0, 0);
                r1.DrawLine(J * Math.Tan(K.ToRadian()), -TopFlangeThickness, 0, -TopFlangeThickness, 0, 0, 0, 0);
                regions.Add(r1);

                var r2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r1);
                r2.DrawLine(0, TopFlangeWidth / 2, 0, WebRadius + WebThickness / 2, 0, 0, 0, 0);
                regions.Add(r2);

                var r3 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                r3.DrawLine(0, -TopFlangeThickness, 0, -TopFlangeThickness + J, 0, 0, 0, 0);
                r3.DrawLine(0, -TopFlangeThickness + J, J * Math.Tan(K.ToRadian()), -TopFlangeThickness, 0, 0, 0, 0);
                r3.DrawLine(J * Math.Tan(K.ToRadian()), -TopFlangeThickness, 0, -TopFlangeThickness, 0, 0, 0, 0);
                regions.Add(r3);

                var r4 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, r3);
                r4.DrawLine(0, -TopFlangeWidth / 2, 0, -WebRadius - WebThickness / 2, 0, 0, 0, 0);
                regions.Add(r4);
            }
        }
    }
}
