/*
 * Builds one five-point cutting outline on the bottom flange for a profile marked G1F130. The
 * bottom flange region is created with Height as its numeric value. C, A and B give the cut
 * lengths along the lower edge, the upper edge and the x = 0 edge.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// GLAVNI PROFIL KONZOLE 130
    /// </summary>
    [MacroModelerAttribute(RobotName = "G1F130")]
    internal sealed class G1F130 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mr0 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, Height);
            Geometry.Geometry2D.Point2D P1 = new(0, 0);
            // P2 sits B below the upper edge. Example: a flange width of 150 and B of 40 give P2 =
            // (0, 110).
            Geometry.Geometry2D.Point2D P2 = new(0, BottomFlangeWidth - B);
            Geometry.Geometry2D.Point2D P3 = new Geometry.Geometry2D.Point2D(C, 0);
            Geometry.Geometry2D.Point2D P4 = new Geometry.Geometry2D.Point2D(A, BottomFlangeWidth);
            Geometry.Geometry2D.Point2D P5 = new Geometry.Geometry2D.Point2D(0, BottomFlangeWidth);
            // The outline runs P1, P3, P2, P4, P5 and back to P1. P2 is visited between the two
            // edge points and sits on the x = 0 edge.
            mr0.DrawLine(P1, P3);
            mr0.DrawLine(P3, P2);
            mr0.DrawLine(P2, P4);
            mr0.DrawLine(P4, P5);
            mr0.DrawLine(P5, P1);

            regions.Add(mr0);
        }
    }
}
