/*
 * Draw2D traces one closed six-segment outline into a single top-flange region, built with A as
 * its third argument. The outline runs along y = 0 and y = TopFlangeWidth, and its two inner
 * vertices are placed by F, C, G and E, with no angle terms.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Manager of Macros G2F54.
    /// </summary>
    [MacroModeler(RobotName = "G2F54")]
    internal sealed class G2F54 : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D Vectors and Texts.
        /// </summary>
        protected override void Draw2D()
        {
            //Pt0.
            var Pt0 = new Point2D(D, TopFlangeWidth);

            //Pt1.
            var Pt1 = new Point2D(0, TopFlangeWidth);

            //Pt2.
            var Pt2 = new Point2D(B, 0);

            //Pt3.
            var Pt3 = new Point2D(0, 0);

            //Pt4.
            var Pt4 = new Point2D(F, C);

            //Pt5.
            var Pt5 = new Point2D(G, TopFlangeWidth - E);

            //Front.
            var Front = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, A);

            //Regions.
            Front.DrawLine(Pt3, Pt2);
            // This outline goes from the bottom edge through the two inner points Pt4 and Pt5 to
            // the top edge, then returns down x = 0.
            Front.DrawLine(Pt2, Pt4);
            Front.DrawLine(Pt4, Pt5);
            Front.DrawLine(Pt5, Pt0);
            Front.DrawLine(Pt0, Pt1);
            Front.DrawLine(Pt1, Pt3);
            regions.Add(Front);
        }
    }
}
