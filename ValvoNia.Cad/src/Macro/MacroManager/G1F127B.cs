/*
 * Builds the cutting outlines for a profile marked G1F127B as a list of macro regions. Draw2D
 * computes every point from the inherited dimension properties and draws one closed outline on the
 * front web, with the corner at P3 either sharp or rounded by R. It then draws a single line on
 * the bottom flange region that is given the web region, and an eight-sided outline on the top
 * flange. Each region is appended to the inherited regions collection once its lines are drawn.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// GLAVNI PROFIL KONZOLE 127B
    /// </summary>
    [MacroModelerAttribute(RobotName = "G1F127B")]
    internal sealed class G1F127B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mr0 = new(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            Geometry.Geometry2D.Point2D P1 = new(0, Height);
            Geometry.Geometry2D.Point2D P2 = new(A, Height);
            // Example: with Height 400, B 80, C 50, D 120 and F 30, P3 is (110, 350) and P4 is
            // (30, 280).
            Geometry.Geometry2D.Point2D P3 = new(F + B, Height - C);
            Geometry.Geometry2D.Point2D P4 = new(F, Height - D);
            // The arc comes from the lines P4–P3 and P3–P2 with radius R. Its EndPoint is joined
            // to P2 and its StartPoint to P4 below.
            Geometry.Geometry2D.Arc2D A1 = MacroRegion.GetArcFromLines(P4, P3, P2, R);
            Geometry.Geometry2D.Point2D P5 = new(0, 0);
            // P6 to P13 lie on the top flange plane, where y runs across the flange width. P7/P11
            // and P9/P10 are the two web faces, at half the flange width plus and minus half the
            // web thickness.
            Geometry.Geometry2D.Point2D P6 = new(A + G, BottomFlangeWidth);
            Geometry.Geometry2D.Point2D P7 = new(A, BottomFlangeWidth / 2 + WebThickness / 2);
            Geometry.Geometry2D.Point2D P8 = new(0, BottomFlangeWidth);
            Geometry.Geometry2D.Point2D P9 = new(A + G, BottomFlangeWidth / 2 + WebThickness / 2);
            Geometry.Geometry2D.Point2D P10 = new(A + G, BottomFlangeWidth / 2 - WebThickness / 2);
            Geometry.Geometry2D.Point2D P11 = new(A, BottomFlangeWidth / 2 - WebThickness / 2);
            Geometry.Geometry2D.Point2D P12 = new(0, 0);
            Geometry.Geometry2D.Point2D P13 = new(A + G, 0);
            mr0.DrawLine(P1, P2);
            // A zero R draws the sharp corner through P3 in the else branch. Any other value
            // replaces P3 with the arc and its two joining lines.
            if (R != 0)
            {
                mr0.DrawLine(P2, A1.EndPoint);
                mr0.DrawArc(A1.StartPoint, A1.EndPoint, A1.Radius);
                mr0.DrawLine(A1.StartPoint, P4);
            }
            else
            {
                mr0.DrawLine(P2, P3);
                mr0.DrawLine(P3, P4);
            }
            // P4 to P5 to P1 closes the outline down the x = 0 edge.
            mr0.DrawLine(P4, P5);
            mr0.DrawLine(P5, P1);
            regions.Add(mr0);
            MacroRegion mr1 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr0);
            mr1.DrawLine(0, 0, 0, BottomFlangeWidth);
            regions.Add(mr1);
            // The eight lines run P8, P6, P9, P7, P11, P10, P13, P12 and back to P8. This traces
            // an outline that steps in from x = A + G to x = A between the two web faces.
            MacroRegion mr2 = new(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
            mr2.DrawLine(P8, P6);
            mr2.DrawLine(P6, P9);
            mr2.DrawLine(P9, P7);
            mr2.DrawLine(P7, P11);
            mr2.DrawLine(P11, P10);
            mr2.DrawLine(P10, P13);
            mr2.DrawLine(P13, P12);
            mr2.DrawLine(P12, P8);
            regions.Add(mr2);
        }
    }
}
