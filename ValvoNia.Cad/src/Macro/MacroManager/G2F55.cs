/*
 * Draw2D traces a front outline whose corner at Pt7 is either rounded by an arc from
 * GetArcFromLines or left sharp, depending on R. It then draws a top quadrilateral whose slanted
 * edge Pt1 to Pt5 leans one way or the other according to the macro's corner position. Last, it
 * draws one line into the bottom region, which is built with the front region as its third
 * argument, and appends all three regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Manager of Macros G2F55.
    /// </summary>
    [MacroModeler(RobotName = "G2F55")]
    internal sealed class G2F55 : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D Vectors and Texts.
        /// </summary>
        protected override void Draw2D()
        {
            //Front.
            var frontRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Bottom.
            var bottomRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, frontRegion);

            //Top.
            var topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //Pt8.
            var Pt8 = new Point2D(0, Height - B - C);

            //Pt10.
            var Pt10 = new Point2D(D, Height - B);

            //Pt7.
            var Pt7 = new Point2D(A, Height - B);

            //Pt0.
            var Pt0 = new Point2D(A + B * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height - TopFlangeThickness);

            //Pt3.
            var Pt3 = new Point2D(0, Height - TopFlangeThickness);

            //Pt2.
            var Pt2 = new Point2D(0, 0);

            //Pt1.
            Point2D Pt1 = null;

            //Pt5.
            Point2D Pt5 = null;

            //Holes.
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
            {
                //Pt1.
                Pt1 = new Point2D(A + B * Math.Tan(ALFA * Math.PI / 180) - TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), 0);

                //Pt5.
                Pt5 = new Point2D(A + B * Math.Tan(ALFA * Math.PI / 180) + TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth);
            }

            // This branch swaps the signs of the BETA half-offset about the centre A + B times the
            // tangent of ALFA, mirroring the slant. With TopFlangeWidth = 200 and BETA = 45 the
            // half-offset is 100, so Pt1 sits 100 right of the centre here and 100 left of it in
            // the first branch.
            if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
            {
                //Pt1.
                Pt1 = new Point2D(A + B * Math.Tan(ALFA * Math.PI / 180) + TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), 0);

                //Pt5.
                Pt5 = new Point2D(A + B * Math.Tan(ALFA * Math.PI / 180) - TopFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth);
            }

            //Pt4.
            var Pt4 = new Point2D(0, TopFlangeWidth);

            //Arc.
            Arc2D arc = MacroRegion.GetArcFromLines(Pt10, Pt7, Pt0, R);

            //Regions.
            frontRegion.DrawLine(Pt8, Pt10);

            // The arc is computed before this check whatever R is, but it is used only on this
            // branch, where it replaces the corner at Pt7 between the segments Pt10 to Pt7 and Pt7
            // to Pt0.
            if (R != 0)
            {
                // The outline reaches the arc from Pt10, then continues from the arc's end point
                // to Pt0, so the loop stays connected.
                frontRegion.DrawLine(Pt10, arc.StartPoint);
                frontRegion.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                frontRegion.DrawLine(arc.EndPoint, Pt0);
            }
            else
            {
                // With R exactly zero the corner at Pt7 stays sharp.
                frontRegion.DrawLine(Pt10, Pt7);
                frontRegion.DrawLine(Pt7, Pt0);
            }

            // Pt3 and Pt8 both lie on x = 0, and Pt8 was the first point drawn, so these two edges
            // close the front loop.
            frontRegion.DrawLine(Pt0, Pt3);
            frontRegion.DrawLine(Pt3, Pt8);
            // Pt2 and Pt4 sit on x = 0 at y = 0 and y = TopFlangeWidth, so the slanted edge Pt1 to
            // Pt5 forms this quadrilateral's far side.
            topRegion.DrawLine(Pt2, Pt1);
            topRegion.DrawLine(Pt1, Pt5);
            topRegion.DrawLine(Pt5, Pt4);
            topRegion.DrawLine(Pt4, Pt2);
            // The span is centred on BottomFlangeWidth / 2 and widened by half the web thickness
            // plus WebRadius on each side. For example, BottomFlangeWidth = 200, WebThickness = 10
            // and WebRadius = 15 give 80 to 120, both at x = Pt0.X.
            bottomRegion.DrawLine(Pt0.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, Pt0.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius, 0, 0, 0, 0);
            regions.Add(frontRegion);
            regions.Add(bottomRegion);
            regions.Add(topRegion);
        }
    }
}
