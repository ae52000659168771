/*
 * Draws the G1F10A cut as 2D regions with one branch per profile type (I, L or U); other types add
 * nothing. Each branch builds a closed front web outline whose inner corner is rounded by an arc
 * from MacroRegion.GetArcFromLines when R is nonzero. It then adds a flange region whose edge
 * slope comes from ALFA in degrees and flips with the macro position. Regions are appended in web,
 * then flange order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F10A")]
    internal sealed class G1F10A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                Point2D lp = new Point2D(0,0);
                // The tangent's run uses half of flange width plus web thickness, or half of width
                // minus thickness in the case tested below; with BottomFlangeWidth 200,
                // WebThickness 10 and ALFA 10, tan ≈ 0.1763, so rp.X ≈ 105 × 0.1763 ≈ 18.5, or 95
                // × 0.1763 ≈ 16.7.
                Point2D rp = new Point2D((BottomFlangeWidth + WebThickness)/2 * Math.Tan(Math.Abs(ALFA) * Math.PI / 180), 0);
                if ((macro.GetPosition() == PartMacroPosition.Initial && ALFA > 0) || (macro.GetPosition() == PartMacroPosition.Final && ALFA < 0))
                {
                    rp = new Point2D((BottomFlangeWidth - WebThickness) / 2 * Math.Tan(Math.Abs(ALFA) * Math.PI / 180), 0);
                }
                Point2D up0 = new Point2D(A,C);
                Point2D up1 = new Point2D(A + B, C);
                Point2D up2 = new Point2D(A + B + D, Height);
                Point2D tp = new Point2D(0, Height);

                // The arc rounds the corner at up1 between edges up0–up1 and up1–up2, with the
                // three points given in drawing order.
                Arc2D rf = MacroRegion.GetArcFromLines(up0, up1, up2, R);
                frontWeb.DrawLine(lp, rp);
                frontWeb.DrawLine(rp, up0);
                

                // With nonzero R the outline runs from up0 to the arc start, along the arc, then
                // from the arc end to up2; with R zero the two straight edges meet at up1. Either
                // way the chain stays closed from lp back to lp.
                if (R != 0)
                {
                    frontWeb.DrawLine(up0, rf.StartPoint);
                    frontWeb.DrawArc(rf.StartPoint, rf.EndPoint, rf.Radius);
                    frontWeb.DrawLine(rf.EndPoint, up2);
                }
                else
                {
                    frontWeb.DrawLine(up0, up1);
                    frontWeb.DrawLine(up1, up2);
                }

                frontWeb.DrawLine(up2, tp);
                frontWeb.DrawLine(tp, lp);
                regions.Add(frontWeb);

                double ang = ALFA * Math.PI / 180;
                // ang is negated at the Final position so the flange end slants the other way; any
                // other position keeps ALFA's sign.
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    ang *= -1;
                }
                MacroRegion tf = new MacroRegion(PartPlane.TopFlange, OriginType.Default, frontWeb);
                // The flange outline spans y from TopFlangeWidth/2 to −TopFlangeWidth/2 and ends
                // in a slanted edge near x = A + B + D; with TopFlangeWidth 200, WebThickness 10
                // and ang 10°, the upper corner is at A + B + D + 18.5 and the lower one at A + B
                // + D − 16.7.
                tf.DrawLine(0, TopFlangeWidth / 2, A + B + D + (TopFlangeWidth + WebThickness) / 2 * Math.Tan(ang), TopFlangeWidth / 2);
                tf.DrawLine(A + B + D + (TopFlangeWidth + WebThickness) / 2 * Math.Tan(ang), TopFlangeWidth / 2, A + B + D + (TopFlangeWidth - WebThickness) / 2 * Math.Tan(-ang), -TopFlangeWidth / 2);
                tf.DrawLine(A + B + D + (TopFlangeWidth - WebThickness) / 2 * Math.Tan(-ang), -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                tf.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

                regions.Add(tf);
            }
            
            if (macro.Part.GetProfile().Type == SectionType.L)
            {    

                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);

                Point2D lp = new Point2D(0, 0);
                Point2D up0 = new Point2D(A, 0);
                // The outline climbs from up0 to Height − C, runs across by B, then climbs to
                // Height; the arc, when R is nonzero, rounds the corner at up2.
                Point2D up1 = new Point2D(A, Height - C);
                Point2D up2 = new Point2D(A + B, Height - C);
                Point2D up3 = new Point2D(A + B, Height); 

                Point2D tp = new Point2D(0, Height);

                Arc2D rf = MacroRegion.GetArcFromLines(up1, up2, up3, R);
                frontWeb.DrawLine(lp, up0);
                frontWeb.DrawLine(up0, up1);
                

                if (R != 0)
                {
                    frontWeb.DrawLine(up1, rf.StartPoint);
                    frontWeb.DrawArc(rf.StartPoint, rf.EndPoint, rf.Radius);
                    frontWeb.DrawLine(rf.EndPoint, up3);
                }
                else
                {
                    frontWeb.DrawLine(up1, up2);
                    frontWeb.DrawLine(up2, up3);
                }

                frontWeb.DrawLine(up3, tp);
                frontWeb.DrawLine(tp, lp);

                // The flange line runs from (A + B, BottomFlangeWidth) down to y 0; with
                // BottomFlangeWidth 100 and ALFA 20, tan ≈ 0.364, so its lower end is at A + B −
                // 36.4 for Initial and A + B + 36.4 otherwise.
                if (macro.GetPosition() == PartMacroPosition.Initial)
                {
                    bf.DrawLine((A + B), BottomFlangeWidth, (A + B) - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
                }
                else
                {
                    bf.DrawLine((A + B), BottomFlangeWidth, (A + B) + BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
                }
                regions.Add(frontWeb);
                regions.Add(bf);
            }
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bf = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, frontWeb);

                Point2D lp = new Point2D(0, 0);
                // up0 is offset along the bottom edge by BottomFlangeWidth × tan(ALFA), giving a
                // slanted edge from there to up1 = (A, C).
                Point2D up0 = new Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
                Point2D up1 = new Point2D(A, C);
                Point2D up2 = new Point2D(A + B, C);
                Point2D up3 = new Point2D(A + B, Height);
                Point2D tp = new Point2D(0, Height);

                Arc2D rf = MacroRegion.GetArcFromLines(up1, up2, up3, R);
                frontWeb.DrawLine(lp, up0);
                frontWeb.DrawLine(up0, up1);


                if (R != 0)
                {
                    frontWeb.DrawLine(up1, rf.StartPoint);
                    frontWeb.DrawArc(rf.StartPoint, rf.EndPoint, rf.Radius);
                    frontWeb.DrawLine(rf.EndPoint, up3);
                }
                else
                {
                    frontWeb.DrawLine(up1, up2);
                    frontWeb.DrawLine(up2, up3);
                }

                frontWeb.DrawLine(up3, tp);
                frontWeb.DrawLine(tp, lp);

                // Unlike the L branch, this line starts at y 0 and ends at y BottomFlangeWidth,
                // shifted by the same BottomFlangeWidth × tan(ALFA) amount.
                if (macro.GetPosition() == PartMacroPosition.Initial)
                {
                    bf.DrawLine((A + B), 0, (A + B) - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
                }
                else
                {
                    bf.DrawLine((A + B), 0, (A + B) + BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
                }
                regions.Add(frontWeb);
                regions.Add(bf);
            }
        }
    }
}
