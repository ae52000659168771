/*
 * Builds 2D milling outlines for this macro, choosing the drawing from the macro type in Draw2D.
 * The milling path first takes a web angle from the part's breaks on the side that matches the
 * macro position. It then draws either straight-web outlines or a single outline with a slanted
 * edge. Each outline is a MacroRegion filled by DrawLine and DrawArc calls and added to the
 * inherited regions list, and each flange region is built on the web region created just before
 * it. Profiles of section type U use moved corner arcs and swap which dimensions shape the upper
 * and lower parts.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "ESTx172")]
    internal sealed class G1F172 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Only the Milling type adds regions here; the default case returns without drawing.
            switch (macro.Type)
            {
                case PartMacroType.None:
                    this.ESTx172_None();
                    return;
                case PartMacroType.Milling:
                    this.ESTx172_Milling();
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Produces two web regions, each with a flange region, when the web angle is zero, and one
        /// web region with one top-flange region otherwise.
        /// </summary>
        private void ESTx172_Milling()
        {
            // A null or empty break list leaves WebAngle at 0, which selects the straight-web
            // drawing.
            List<PartBreak> breaks = macro.GetPart().GetToolings().Breaks;

            double WebAngle = 0d;
            if (breaks != null && breaks.Count > 0)
            {
                // A Final macro matches Back breaks and an Initial macro matches Front breaks. The
                // loop does not stop at a match, so when several breaks fit, the last one's
                // WebAngle is used.
                foreach (PartBreak pb in breaks)
                {
                    if ((macro.GetPosition() == PartMacroPosition.Final && pb.Side == PartBreakSide.Back) ||
                        (macro.GetPosition() == PartMacroPosition.Initial && pb.Side == PartBreakSide.Front))
                    {
                        WebAngle = pb.WebAngle;
                    }
                }
            }
            // An absolute value is never negative, so this branch runs only when WebAngle is
            // exactly zero.
            if (Math.Abs(WebAngle) <= 0.0)
            {
                // Default arcs for non-U profiles: arc1 with radius S is built from points around
                // the corner (C, -D), and arc2 with radius R from points around (A, B). The null
                // checks below fall back to square corners when no arc is returned.
                Arc2D arc1 = MacroRegion.GetArcFromLines(C, -D + S, C - S, -D + S, C - S, -D, S);
                Arc2D arc2 = MacroRegion.GetArcFromLines(A - R, B, A - R, B - R, A, B - R, R);
                if (macro.Part.GetProfile().Type == SectionType.U)
                {
                    // For U profiles arc1 moves to the corner at (C, D), to match the upward
                    // outline drawn from a bottom-left origin.
                    arc1 = MacroRegion.GetArcFromLines(C-S, D, C-S, D-S, C, D - S, S);
                }

                if (macro.Part.GetProfile().Type == SectionType.U)
                {
                    // arc2 likewise moves to the corner at (A, -B), because the second U web
                    // region is drawn downward from a top-left origin.
                    arc2 = MacroRegion.GetArcFromLines(A, -B + R, A - R, -B + R, A - R, -B, R);
                    MacroRegion FrontWeb1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    // Closed outline of width C and height D, with the (C, D) corner rounded by
                    // arc1 when S is non-zero; the lines reach arc1 at EndPoint and leave from
                    // StartPoint.
                    FrontWeb1.DrawLine(0, 0, C, 0);
                    if (Math.Abs(S) > 0 && arc1 != null)
                    {
                        FrontWeb1.DrawLine(C, 0, arc1.EndPoint.X, arc1.EndPoint.Y);
                        FrontWeb1.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius);
                        FrontWeb1.DrawLine(arc1.StartPoint.X, arc1.StartPoint.Y, 0, D);
                    }
                    else
                    {
                        FrontWeb1.DrawLine(C, 0, C, D);
                        FrontWeb1.DrawLine(C, D, 0, D);
                    }

                    FrontWeb1.DrawLine(0, D, 0, 0);
                    regions.Add(FrontWeb1);

                    // The flange rectangle spans 0 to C along x and is centred on y = 0 across
                    // BottomFlangeWidth; a width of 100 gives y from -50 to 50.
                    MacroRegion BottomFlange1 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, FrontWeb1);

                    BottomFlange1.DrawLine(0, BottomFlangeWidth / 2, C, BottomFlangeWidth / 2);
                    BottomFlange1.DrawLine(C, BottomFlangeWidth / 2, C, -BottomFlangeWidth / 2);
                    BottomFlange1.DrawLine(C, -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                    BottomFlange1.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);

                    regions.Add(BottomFlange1);

                    // Outline of width A and depth B below a top-left origin, with the (A, -B)
                    // corner rounded by arc2. Here the lines reach the arc at StartPoint and leave
                    // from EndPoint, the reverse of FrontWeb1.
                    MacroRegion FrontWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    FrontWeb2.DrawLine(0, 0, A, 0);
                    if (Math.Abs(R) > 0 && arc2 != null)
                    {
                        FrontWeb2.DrawLine(A, 0, arc2.StartPoint.X, arc2.StartPoint.Y);
                        FrontWeb2.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius);
                        FrontWeb2.DrawLine(arc2.EndPoint.X, arc2.EndPoint.Y, 0, -B);
                    }
                    else
                    {
                        FrontWeb2.DrawLine(A, 0, A, -B);
                        FrontWeb2.DrawLine(A, -B, 0, -B);
                    }

                    FrontWeb2.DrawLine(0, -B, 0, 0);
                    regions.Add(FrontWeb2);

                    // This region is placed on PartPlane.TopFlange and sized by TopFlangeWidth
                    // over x from 0 to A.
                    MacroRegion BottomFlange2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb2);
                    BottomFlange2.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2);
                    BottomFlange2.DrawLine(A, TopFlangeWidth / 2, A, -TopFlangeWidth / 2);
                    BottomFlange2.DrawLine(A, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                    BottomFlange2.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

                    regions.Add(BottomFlange2);

                }
                else
                {
                    // Non-U profiles draw the C by D outline downward from a top-left origin,
                    // rounding the (C, -D) corner with arc1 when S is non-zero.
                    MacroRegion FrontWeb1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    FrontWeb1.DrawLine(0, 0, C, 0);
                    if (Math.Abs(S) > 0 && arc1 != null)
                    {
                        FrontWeb1.DrawLine(C, 0, arc1.StartPoint.X, arc1.StartPoint.Y);
                        FrontWeb1.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius);
                        FrontWeb1.DrawLine(arc1.EndPoint.X, arc1.EndPoint.Y, 0, -D);
                    }
                    else
                    {
                        FrontWeb1.DrawLine(C, 0, C, -D);
                        FrontWeb1.DrawLine(C, -D, 0, -D);
                    }

                    FrontWeb1.DrawLine(0, -D, 0, 0);
                    regions.Add(FrontWeb1);

                    MacroRegion TopFlange1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb1);
                    TopFlange1.DrawLine(0, TopFlangeWidth / 2, C, TopFlangeWidth / 2);
                    TopFlange1.DrawLine(C, TopFlangeWidth / 2, C, -TopFlangeWidth / 2);
                    TopFlange1.DrawLine(C, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                    TopFlange1.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

                    regions.Add(TopFlange1);

                
                    // The A by B outline is drawn upward from a bottom-left origin, and the
                    // bottom-flange rectangle of BottomFlangeWidth that follows is paired with it.
                    MacroRegion FrontWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    FrontWeb2.DrawLine(0, 0, A, 0);
                    if (Math.Abs(R) > 0 && arc2 != null)
                    {
                        FrontWeb2.DrawLine(A, 0, arc2.EndPoint.X, arc2.EndPoint.Y);
                        FrontWeb2.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius);
                        FrontWeb2.DrawLine(arc2.StartPoint.X, arc2.StartPoint.Y, 0, B);
                    }
                    else
                    {
                        FrontWeb2.DrawLine(A, 0, A, B);
                        FrontWeb2.DrawLine(A, B, 0, B);
                    }
                    FrontWeb2.DrawLine(0,  B, 0, 0);
                    regions.Add(FrontWeb2);

                    MacroRegion BottomFlange2 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, FrontWeb2);
                    BottomFlange2.DrawLine(0, BottomFlangeWidth / 2, A, BottomFlangeWidth / 2);
                    BottomFlange2.DrawLine(A, BottomFlangeWidth / 2, A, -BottomFlangeWidth / 2);
                    BottomFlange2.DrawLine(A, -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                    BottomFlange2.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
                    regions.Add(BottomFlange2);
                }

            }
            else
            {
                // Negating the angle for a Final macro makes Final and Initial macros with the
                // same break angle lean their slanted edge in opposite directions.
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    WebAngle = -WebAngle;
                }
                double xMove = 0d;
                // xMove shifts the outline right only for a negative angle. The slanted edge runs
                // at x = xMove + depth * tan(WebAngle), so it reaches x = 0 at depth Height
                // instead of going negative. For example WebAngle = -10 and Height = 300 give
                // xMove ≈ 300 * 0.1763 ≈ 52.9, while a positive angle keeps xMove at 0.
                if (WebAngle < 0.0)
                {
                    xMove = Height * Math.Tan(Math.Abs(WebAngle) * Math.PI / 180.0);
                }

                // arc1 is built around the corner (C + xMove, -D), or (A + xMove, -B) for U
                // profiles. Only xMove shifts it, because the upper part's outer edge stays
                // vertical at that x.
                Arc2D arc1 = MacroRegion.GetArcFromLines(C + xMove, -D + S, C - S + xMove, -D + S, C - S + xMove, -D, S);
                if (macro.Part.GetProfile().Type == SectionType.U)
                {
                    arc1 = MacroRegion.GetArcFromLines(A + xMove, -B + S, A - S + xMove, -B + S, A - S + xMove, -B, S);
                }

                // arc2 is built around the lower corner at (A + xMove + Height * tan(WebAngle),
                // -Height + B), or the matching C, D corner for U profiles, so it moves by the
                // full-height slant offset.
                Arc2D arc2 = MacroRegion.GetArcFromLines(A - R + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B, A - R + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B - R, A + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B - R, R);
                if (macro.Part.GetProfile().Type == SectionType.U)
                {
                    arc2 = MacroRegion.GetArcFromLines(C - R + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D, C - R + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D - R, C + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D - R, R);
                }
                // For U profiles, A and B shape the upper part and C and D the lower part, the
                // reverse of the non-U branch below.
                if (macro.Part.GetProfile().Type == SectionType.U)
                {
                    MacroRegion FrontWeb1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    FrontWeb1.DrawLine(0, 0, xMove + A, 0);
                    if (Math.Abs(S) > 0 && arc1 != null)
                    {
                        FrontWeb1.DrawLine(A + xMove, 0, arc1.StartPoint.X, arc1.StartPoint.Y);
                        FrontWeb1.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius);
                        FrontWeb1.DrawLine(arc1.EndPoint.X, arc1.EndPoint.Y, xMove + B * Math.Tan(WebAngle * Math.PI / 180.0), -B);
                    }
                    else
                    {
                        FrontWeb1.DrawLine(A + xMove, 0, xMove + A, -B);
                        FrontWeb1.DrawLine(xMove + A,-B, xMove + B * Math.Tan(WebAngle * Math.PI / 180.0), -B);
                    }

                    // The slanted edge joins depth B to depth Height - D along x = xMove + depth *
                    // tan(WebAngle).
                    FrontWeb1.DrawLine(xMove + B * Math.Tan(WebAngle * Math.PI / 180.0),
                        -B, xMove + (Height - D) * Math.Tan(WebAngle * Math.PI / 180.0),
                        -Height + D);
                    if (Math.Abs(R) > 0 && arc2 != null)
                    {
                        FrontWeb1.DrawLine(xMove + (Height - D) * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D, arc2.StartPoint.X, arc2.StartPoint.Y);
                        FrontWeb1.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius);
                        FrontWeb1.DrawLine(arc2.EndPoint.X, arc2.EndPoint.Y, C + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height);
                    }
                    else
                    {
                        FrontWeb1.DrawLine(xMove + (Height - D) * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D, C + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D);
                        FrontWeb1.DrawLine(C + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + D, C + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height);
                    }

                    // The outline closes along y = -Height back to x = 0 and then up the left edge
                    // to the origin.
                    FrontWeb1.DrawLine(C + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height, 0, -Height);
                    FrontWeb1.DrawLine(0, -Height, 0, 0);
                    regions.Add(FrontWeb1);

                    // Only a top-flange region follows in the angled case. It spans 0 to A without
                    // the xMove shift that the web outline's top edge uses.
                    MacroRegion TopFlange1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb1);
                    TopFlange1.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2);
                    TopFlange1.DrawLine(A, TopFlangeWidth / 2, A, -TopFlangeWidth / 2);
                    TopFlange1.DrawLine(A, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                    TopFlange1.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                    regions.Add(TopFlange1);
                }
                else
                {
                    // Non-U angled outline: a C by D upper part, the slanted edge, then the lower
                    // part, which ends at x = A + xMove + Height * tan(WebAngle).
                    MacroRegion FrontWeb1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                    FrontWeb1.DrawLine(0, 0, xMove + C, 0);
                    if (Math.Abs(S) > 0 && arc1 != null)
                    {
                        FrontWeb1.DrawLine(C + xMove, 0, arc1.StartPoint.X, arc1.StartPoint.Y);
                        FrontWeb1.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius);
                        FrontWeb1.DrawLine(arc1.EndPoint.X, arc1.EndPoint.Y, xMove + D * Math.Tan(WebAngle * Math.PI / 180.0), -D);
                    }
                    else
                    {
                        FrontWeb1.DrawLine(C + xMove, 0, xMove + C, -D);
                        FrontWeb1.DrawLine(xMove + C, -D, xMove + D * Math.Tan(WebAngle * Math.PI / 180.0), -D);
                    }
                   
                    // The slanted edge runs from depth D to depth Height - B along the same x =
                    // xMove + depth * tan(WebAngle) line.
                    FrontWeb1.DrawLine(xMove + D * Math.Tan(WebAngle * Math.PI / 180.0),
                        -D, xMove + (Height - B) * Math.Tan(WebAngle * Math.PI / 180.0),
                        -Height + B);
                    if (Math.Abs(R) > 0 && arc2 != null)
                    {
                        FrontWeb1.DrawLine(xMove + (Height - B) * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B, arc2.StartPoint.X, arc2.StartPoint.Y);
                        FrontWeb1.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius);
                        FrontWeb1.DrawLine(arc2.EndPoint.X, arc2.EndPoint.Y, A + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height);
                    }
                    else
                    {
                        // The square fallback runs across at y = -Height + B to the lower part's
                        // outer x and then straight down to y = -Height.
                        FrontWeb1.DrawLine(xMove + (Height - B) * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B, A + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B);
                        FrontWeb1.DrawLine(A + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height + B, A + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height);
                    }
                    
                    FrontWeb1.DrawLine(A + xMove + Height * Math.Tan(WebAngle * Math.PI / 180.0), -Height, 0, -Height);
                    FrontWeb1.DrawLine(0, -Height, 0, 0);
                    regions.Add(FrontWeb1);

                    // The flange spans 0 to C, again without xMove, and is centred on y = 0 across
                    // TopFlangeWidth.
                    MacroRegion TopFlange1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb1);
                    TopFlange1.DrawLine(0, TopFlangeWidth / 2, C, TopFlangeWidth / 2);
                    TopFlange1.DrawLine(C, TopFlangeWidth / 2, C, -TopFlangeWidth / 2);
                    TopFlange1.DrawLine(C, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                    TopFlange1.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                    regions.Add(TopFlange1);
                }
            }
               
        }
        private void ESTx172_None()
        {
            
        }
    }
}
