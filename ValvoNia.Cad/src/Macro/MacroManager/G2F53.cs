/*
 * Draw2D shifts most of its points right by the shared offset (A - BottomFlangeThickness) times
 * the tangent of ALFA. It traces three triangles: one in the front region between Pt0, Pt4 and
 * Pt5, one in the bottom region at y = 0, and one in the end region at y = BottomFlangeWidth. It
 * also draws a single line into the top region, which is built with the front region as its third
 * argument.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Manager of Macros G2F53.
    /// </summary>
    [MacroModeler(RobotName = "G2F53")]
    internal sealed class G2F53 : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D Vectors and Texts.
        /// </summary>
        protected override void Draw2D()
        {
            //Pt0.
            var Pt0 = new Point2D(0, Height - A);

            //Pt1.
            var Pt1 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), C);

            //Pt2.
            var Pt2 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), 0);

            //Pt3.
            var Pt3 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) + B - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), 0);

            //Pt4.
            var Pt4 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180), Height);

            //Pt5.
            var Pt5 = new Point2D(0, Height);

            //Pt6.
            var Pt6 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);

            //Pt7.
            var Pt7 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) + D - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);

            //Pt8.
            var Pt8 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth - E);

            //Front.
            var frontRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Top.
            var topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, frontRegion);

            //Bottom.
            var bottomRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //End.
            var endRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //Regions.
            frontRegion.DrawLine(Pt0, Pt4);
            // Pt4 and Pt5 share y = Height, and Pt5 and Pt0 share x = 0, so this triangle's right
            // angle is at Pt5.
            frontRegion.DrawLine(Pt4, Pt5);
            frontRegion.DrawLine(Pt5, Pt0);
            // With A = 100, BottomFlangeThickness = 10 and ALFA = 45, the shared offset is 90, so
            // Pt2 is (90, 0), Pt1 is (90, C) and Pt3 is (90 + B, 0).
            bottomRegion.DrawLine(Pt2, Pt1);
            bottomRegion.DrawLine(Pt1, Pt3);
            bottomRegion.DrawLine(Pt3, Pt2);
            // Pt6 and Pt8 share the shifted x, with Pt8 E below Pt6 and Pt7 D to its right.
            endRegion.DrawLine(Pt8, Pt6);
            endRegion.DrawLine(Pt6, Pt7);
            endRegion.DrawLine(Pt7, Pt8);
            // Both x values equal Pt4.X, so this line is vertical in x at the unshifted A times
            // the tangent of ALFA.
            topRegion.DrawLine(Pt4.X, 0, Pt4.X, BottomFlangeWidth, 0, 0, 0, 0);
            regions.Add(frontRegion);
            regions.Add(topRegion);
            regions.Add(bottomRegion);
            regions.Add(endRegion);
        }
    }
}
