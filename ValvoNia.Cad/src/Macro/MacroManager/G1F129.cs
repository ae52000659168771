/*
 * Builds two four-sided cutting outlines for a profile marked G1F129, one on the top flange and
 * one on the bottom flange. Each flange region is created with a numeric value derived from E and
 * Height. The outlines share the origin P5 and use A and B on the top flange, and D and C on the
 * bottom flange.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// GLAVNI PROFIL KONZOLE 129
    /// </summary>
    [MacroModelerAttribute(RobotName = "G1F129")]
    internal sealed class G1F129 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mr0 = new(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, E);
            MacroRegion mr1 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, Height- E);

            Geometry.Geometry2D.Point2D P2 = new(0, TopFlangeWidth);
            Geometry.Geometry2D.Point2D P3 = new(B, TopFlangeWidth);
            Geometry.Geometry2D.Point2D P4 = new(D, 0);
            Geometry.Geometry2D.Point2D P5 = new(0, 0);
            Geometry.Geometry2D.Point2D P6 = new(A, 0);
            Geometry.Geometry2D.Point2D P8 = new(0, BottomFlangeWidth);
            Geometry.Geometry2D.Point2D P7 = new(C, BottomFlangeWidth);

            // Top flange outline: from the origin to x = A on the lower edge, to x = B at
            // TopFlangeWidth, then back along x = 0.
            mr0.DrawLine(P5, P6);
            mr0.DrawLine(P6, P3);
            mr0.DrawLine(P3, P2);
            mr0.DrawLine(P2, P5);

            // Bottom flange outline: D is measured along y = 0 and C along y = BottomFlangeWidth.
            // The bottom region is added before the top one.
            mr1.DrawLine(P5, P4);
            mr1.DrawLine(P4, P7);
            mr1.DrawLine(P7, P8);
            mr1.DrawLine(P8, P5);

            regions.Add(mr1);
            regions.Add(mr0);
        }
    }
}
