/*
 * Draw2D derives 2D points from the part dimensions and macro values, converting each angle from
 * degrees to radians before taking its tangent. It then traces a five-segment loop with one arc
 * into the front region and a six-segment loop into the bottom region. It adds a single
 * eight-value line to the top region, which is built with the bottom region as its third argument,
 * and appends all three regions to the inherited collection.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Manager of Macros G2F51.
    /// </summary>
    [MacroModeler(RobotName = "G2F51")]
    internal sealed class G2F51 : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D Vectors and Texts.
        /// </summary>
        protected override void Draw2D()
        {
            //Pt0.
            var Pt0 = new Point2D(TopFlangeWidth * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth);

            //Pt2.
            var Pt2 = new Point2D(0, Height);

            //Pt3.
            var Pt3 = new Point2D(Pt0.X + E * Math.Tan(C * Math.PI / 180), Height - TopFlangeThickness);

            //Pt4.
            var Pt4 = new Point2D(Pt0.X, Height - TopFlangeThickness + E);

            //Pt5.
            var Pt5 = new Point2D(Pt0.X, Height - TopFlangeThickness + E + D);

            //Pt6.
            var Pt6 = new Point2D(Pt0.X + (TopFlangeThickness - E - D) * Math.Tan(B * Math.PI / 180), Height);

            //Pt7.
            var Pt7 = new Point2D(0, Height - A);

            //Pt8.
            var Pt8 = new Point2D((TopFlangeWidth / 2 + WebThickness / 2) * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);

            //Pt9.
            var Pt9 = new Point2D(R + Pt8.X + (A - TopFlangeThickness - R) * Math.Tan(ALFA * Math.PI / 180), Height - A);

            //Pt10.
            var Pt10 = new Point2D(Pt8.X + (A - TopFlangeThickness - R) * Math.Tan(ALFA * Math.PI / 180), Height - A + R);

            //Pt15.
            Point2D Pt15 = new Point2D(0, Height - TopFlangeThickness);

            //Front.
            var frontRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Bottom.
            var bottomRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Top.
            var topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, bottomRegion);

            //Regions.
            frontRegion.DrawLine(Pt7, Pt9);
            // Pt9 and Pt10 share the Pt8.X plus tangent offset and differ only by R on each axis,
            // so with R = 5 Pt9 sits 5 right of and 5 below Pt10.
            frontRegion.DrawArc(Pt9, Pt10, R);
            frontRegion.DrawLine(Pt10, Pt8);
            frontRegion.DrawLine(Pt8, Pt15);
            // Pt15 and Pt7 both lie on x = 0, so this edge returns the front loop to its starting
            // point Pt7.
            frontRegion.DrawLine(Pt15, Pt7);
            // Pt4 and Pt5 share Pt0.X, and Pt3 sits E times the tangent of C to its right, so this
            // loop steps up by E and then D from Height - TopFlangeThickness.
            bottomRegion.DrawLine(Pt15, Pt3);
            bottomRegion.DrawLine(Pt3, Pt4);
            bottomRegion.DrawLine(Pt4, Pt5);
            bottomRegion.DrawLine(Pt5, Pt6);
            bottomRegion.DrawLine(Pt6, Pt2);
            bottomRegion.DrawLine(Pt2, Pt15);
            // The third value equals Pt3.X minus Pt0.X, because Pt3.X was built as Pt0.X plus E
            // times the tangent of C.
            topRegion.DrawLine(Pt3.X, TopFlangeWidth, E * Math.Tan(C * Math.PI / 180), 0, 0, 0, 0, 0);
            regions.Add(frontRegion);
            regions.Add(topRegion);
            regions.Add(bottomRegion);
        }
    }
}
