/*
 * Draws one closed slot outline on the top flange plane and adds it to the inherited regions list.
 * The slot runs from x = 0 to A + R and is C wide. The profile type picks the slot's centre: U
 * profiles centre it at B back from the BottomFlangeWidth edge, while L and every other type
 * centre it at B, and only the fallback uses OriginType.Default. A nonzero R rounds the two
 * corners away from x = 0 with arcs from MacroRegion.GetArcFromLines; otherwise the outline is a
 * plain rectangle.
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

[MacroManager.MacroModeler(RobotName = "G2F16", MillName = "Sxxx06", BreakTranslation = true)]
internal sealed class G2F16 : MacroManagerBase
{
    protected override void Draw2D()
    {
        // the U Profile beam
        if (macro.Part.GetProfile().Type == SectionType.U)
        {
            MacroRegion region = new(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

            // Example with BottomFlangeWidth = 100, B = 30, C = 20, A = 50, R = 5: the centre is y
            // = 70, so p1 = (0, 80), p2 = (55, 80), p3 = (55, 60), p4 = (0, 60), listed from the
            // upper edge down.
            Point2D p1 = new(0, BottomFlangeWidth - B + C / 2);
            Point2D p2 = new(A + R, BottomFlangeWidth - B + C / 2);
            Point2D p3 = new(A + R, BottomFlangeWidth - B - C / 2);
            Point2D p4 = new(0, BottomFlangeWidth - B - C / 2);

            if (R != 0)
            {
                // These triples run p4→p3→p2 and p3→p2→p1, against the p1→p4 walk, and the lines
                // below join each arc at its EndPoint first; the L and fallback branches pass
                // their triples forward and join each arc at its StartPoint first.
                Arc2D a12 = MacroRegion.GetArcFromLines(p4, p3, p2, R);
                Arc2D a23 = MacroRegion.GetArcFromLines(p3, p2, p1, R);

                region.DrawLine(p1, a23.EndPoint);

                region.DrawArc(a23.StartPoint, a23.EndPoint, a23.Radius);

                region.DrawLine(a23.StartPoint, a12.EndPoint);

                region.DrawArc(a12.StartPoint, a12.EndPoint, a12.Radius);

                region.DrawLine(a12.StartPoint, p4);

                region.DrawLine(p4, p1);
            }
            else
            {
                region.DrawLine(p1, p2);
                region.DrawLine(p2, p3);
                region.DrawLine(p3, p4);
                region.DrawLine(p4, p1);
            }

            regions.Add(region);
        }
        // the L Profile beam
        else if (macro.Part.GetProfile().Type == SectionType.L)
        {
            MacroRegion region = new(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

            // Centred on y = B: with B = 30 and C = 20 the slot spans y = 20 to 40, listed from
            // the lower edge up, the reverse of the U branch.
            Point2D p1 = new(0, B - C / 2);
            Point2D p2 = new(A + R, B - C / 2);
            Point2D p3 = new(A + R, B + C / 2);
            Point2D p4 = new(0, B + C / 2);

            if (R != 0)
            {
                Arc2D a12 = MacroRegion.GetArcFromLines(p1, p2, p3, R);
                Arc2D a23 = MacroRegion.GetArcFromLines(p2, p3, p4, R);

                region.DrawLine(p1, a12.StartPoint);

                region.DrawArc(a12.StartPoint, a12.EndPoint, a12.Radius);

                region.DrawLine(a12.EndPoint, a23.StartPoint);

                region.DrawArc(a23.StartPoint, a23.EndPoint, a23.Radius);

                region.DrawLine(a23.EndPoint, p4);

                region.DrawLine(p4, p1);
            }
            else
            {
                region.DrawLine(p1, p2);
                region.DrawLine(p2, p3);
                region.DrawLine(p3, p4);
                region.DrawLine(p4, p1);
            }

            regions.Add(region);
        }
        // the I Profile beam
        else
        {
            // Any profile that is neither U nor L lands here; the geometry matches the L branch
            // and only the origin type differs.
            MacroRegion region = new(PartPlane.TopFlange, OriginType.Default, BottomFlangeThickness + WebRadius);

            Point2D p1 = new(0, B - C / 2);
            Point2D p2 = new(A + R, B - C / 2);
            Point2D p3 = new(A + R, B + C / 2);
            Point2D p4 = new(0, B + C / 2);

            if (R != 0)
            {
                Arc2D a12 = MacroRegion.GetArcFromLines(p1, p2, p3, R);
                Arc2D a23 = MacroRegion.GetArcFromLines(p2, p3, p4, R);

                region.DrawLine(p1, a12.StartPoint);

                region.DrawArc(a12.StartPoint, a12.EndPoint, a12.Radius);

                region.DrawLine(a12.EndPoint, a23.StartPoint);

                region.DrawArc(a23.StartPoint, a23.EndPoint, a23.Radius);

                region.DrawLine(a23.EndPoint, p4);

                region.DrawLine(p4, p1);
            }
            else
            {
                region.DrawLine(p1, p2);
                region.DrawLine(p2, p3);
                region.DrawLine(p3, p4);
                region.DrawLine(p4, p1);
            }

            regions.Add(region);
        }
    }
}
