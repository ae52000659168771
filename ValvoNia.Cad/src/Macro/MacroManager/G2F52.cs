/*
 * Draw2D builds fixed points from the macro values and traces outlines into four regions. The
 * front outline's corner between Pt2 and Pt1 depends on R: a nonzero R gives a line followed by an
 * arc, and a zero R gives two straight segments set by F and G. Two triangles go into the bottom
 * and top regions, and one line goes into regionA, which is built with the front region as its
 * third argument.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Manager of Macros G2F52.
    /// </summary>
    [MacroModeler(RobotName = "G2F52")]
    internal sealed class G2F52 : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D Vectors and Texts.
        /// </summary>
        protected override void Draw2D()
        {
            //Pt0.
            var Pt0 = new Point2D(0, 0);

            //Pt1.
            var Pt1 = new Point2D(0, Height);

            //Pt2.
            var Pt2 = new Point2D(0, Height - A);

            //Pt5.
            var Pt5 = new Point2D(0, C);

            //Pt6.
            var Pt6 = new Point2D(B, 0);

            //Pt8.
            var Pt8 = new Point2D(D, BottomFlangeWidth);

            //Pt9.
            var Pt9 = new Point2D(0, BottomFlangeWidth);

            //Pt10.
            var Pt10 = new Point2D(0, BottomFlangeWidth - E);

            //Front.
            var frontRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Side.
            var regionA = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, frontRegion);

            //Bottom.
            var bottomRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //Top.
            var topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //Pt11.
            Point2D Pt11;

            //Pt12.
            Point2D Pt12;

            // An exact comparison with zero picks the branch, so any nonzero R, however small,
            // takes the arc path.
            if (R != 0)
            {
                // Pt11 is R right of and R below Pt12, because both share the (A - R) tangent
                // offset.
                Pt11 = new Point2D(R + (A - R) * Math.Tan(ALFA * Math.PI / 180), Height - A);
                Pt12 = new Point2D((A - R) * Math.Tan(ALFA * Math.PI / 180), Height - A + R);
                frontRegion.DrawLine(Pt2, Pt11);
                frontRegion.DrawArc(Pt11, Pt12, R);
            }
            else
            {
                // Both tangent terms reduce to (A - G) times the tangent of ALFA, so Pt11 sits F
                // right of and G below Pt12.
                Pt11 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) - G * Math.Tan(ALFA * Math.PI / 180) + F, Height - A);
                Pt12 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) - G * Math.Tan(ALFA * Math.PI / 180), Height - A + G);
                frontRegion.DrawLine(Pt2, Pt11);
                frontRegion.DrawLine(Pt11, Pt12);
            }

            // Both branches assign Pt12, so the loop can continue from it to Pt1 and close at Pt2.
            frontRegion.DrawLine(Pt12, Pt1);
            frontRegion.DrawLine(Pt1, Pt2);
            // This triangle has its right angle at the origin, with legs of length C up the y axis
            // and B along the x axis.
            bottomRegion.DrawLine(Pt0, Pt5);
            bottomRegion.DrawLine(Pt5, Pt6);
            bottomRegion.DrawLine(Pt6, Pt0);
            // Pt9 is the corner at y = BottomFlangeWidth, with Pt10 E below it and Pt8 D to its
            // right.
            topRegion.DrawLine(Pt10, Pt9);
            topRegion.DrawLine(Pt9, Pt8);
            topRegion.DrawLine(Pt8, Pt10);
            // The first four values match the coordinates of Pt0 and Pt9.
            regionA.DrawLine(0, 0, 0, BottomFlangeWidth, 0, 0, 0, 0);
            regions.Add(frontRegion);
            regions.Add(regionA);
            regions.Add(bottomRegion);
            regions.Add(topRegion);
        }
    }
}
