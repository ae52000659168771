using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F10B")]
    internal sealed class G1F10B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                Point2D tp = new Point2D(0,Height);
                // (BottomFlangeWidth − WebThickness)/2 is used for Initial with positive ALFA or
                // Final with negative ALFA, otherwise the plus form; with 200, 10 and ALFA 10 that
                // gives ≈ 16.7 or ≈ 18.5.
                Point2D up5 = new Point2D((BottomFlangeWidth + WebThickness) / 2 * Math.Tan(Math.Abs(ALFA) * Math.PI / 180), Height);
                if ((macro.GetPosition() == PartMacroPosition.Initial && ALFA > 0) || (macro.GetPosition() == PartMacroPosition.Final && ALFA < 0))
                {
                    up5 = new Point2D((BottomFlangeWidth - WebThickness) / 2 * Math.Tan(Math.Abs(ALFA) * Math.PI / 180), Height);
                }

                Point2D up4 = new Point2D(A, Height - C);
                Point2D up3 = new Point2D(A + B, Height - C);
                Point2D up2 = new Point2D(A + B + D ,0);
                

                Point2D rp = new Point2D(0, 0);
                
                // The arc rounds the corner at up3, between the level edge at Height − C and the
                // edge down to up2 at y 0.
                Arc2D rf = MacroRegion.GetArcFromLines(up4, up3, up2, R);
                frontWeb.DrawLine(tp, up5);
                frontWeb.DrawLine(up5, up4);

                if (R != 0)
                {
                    frontWeb.DrawLine(up4, rf.StartPoint);
                    frontWeb.DrawArc(rf.StartPoint, rf.EndPoint, rf.Radius);
                    frontWeb.DrawLine(rf.EndPoint, up2);
                }
                else
                {
                    frontWeb.DrawLine(up4, up3);
                    frontWeb.DrawLine(up3, up2);
                }

                // The outline closes along y 0 back to the origin and then up the left edge to tp.
                frontWeb.DrawLine(up2, rp);
                frontWeb.DrawLine(rp, tp);

                regions.Add(frontWeb);

                // ang starts as −ALFA in radians and flips back to +ALFA at Final; other positions
                // keep −ALFA.
                double ang = -ALFA * Math.PI / 180;
                if (macro.GetPosition() == PartMacroPosition.Final)
                {
                    ang *= -1;
                }
                MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, frontWeb);
                // The slanted end edge uses the minus half-width on the upper side and the plus
                // half-width on the lower side; with BottomFlangeWidth 200, WebThickness 10 and
                // ang −10°, it runs from A + B + D − 16.7 at y 100 to A + B + D + 18.5 at y −100.
                bf.DrawLine(0, BottomFlangeWidth / 2, A + B + D + (BottomFlangeWidth - WebThickness) / 2 * Math.Tan(ang), BottomFlangeWidth / 2);
                bf.DrawLine(A + B + D + (BottomFlangeWidth - WebThickness) / 2 * Math.Tan(ang), BottomFlangeWidth / 2, A + B + D + (BottomFlangeWidth + WebThickness) / 2 * Math.Tan(-ang), -BottomFlangeWidth / 2);
                bf.DrawLine(A + B + D + (BottomFlangeWidth + WebThickness) / 2 * Math.Tan(-ang), -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                bf.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);

                regions.Add(bf);
            }
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);

                Point2D tp = new Point2D(0, Height);
                Point2D up4 = new Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), Height);
                Point2D up3 = new Point2D(A, Height - C);
                Point2D up2 = new Point2D(A + B, Height - C);
                Point2D up1 = new Point2D(A + B, 0);
                Point2D lp = new Point2D(0, 0);

                // The web outline runs lp, up1, the arc or corner at up2, up3, then the slanted
                // top edge to up4, then tp and back to lp.
                Arc2D rf = MacroRegion.GetArcFromLines(up1, up2, up3, R);
                frontWeb.DrawLine(lp, up1);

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

                frontWeb.DrawLine(up3, up4);
                frontWeb.DrawLine(up4, tp);
                frontWeb.DrawLine(tp, lp);

                // The flange line starts at (A + B, BottomFlangeWidth) and ends at y 0, at A + B
                // minus BottomFlangeWidth × tan(ALFA) for Initial and plus it otherwise.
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
        }
    }
}
