/*
 * Draws a bottom flange outline whose inner side is shifted by x, the horizontal run of a line
 * tilted ALFA degrees over Height, plus that tilted line on the front web. The outline runs A, B,
 * C, D, E, F and back to A, and each of its two shifted corners is either a straight edge or an
 * arc. The front web region is built with the bottom region passed in, and both are added to
 * regions.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F174A")]
    internal sealed class G1F174A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion bottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            #region ComputeX

            // ALFA is converted from degrees to radians; e.g. Height 200 and ALFA 45 give x = 200.
            double x = Height * Math.Tan(ALFA * Math.PI / 180);

            #endregion

            #region Points

            Point2D ptA = new Point2D(0, 0);
            Point2D ptB = new Point2D(x + C, 0);
            Point2D ptC = new Point2D(x, D);
            Point2D ptD = new Point2D(x, BottomFlangeWidth - B);
            Point2D ptE = new Point2D(x + A, BottomFlangeWidth);
            Point2D ptF = new Point2D(0, BottomFlangeWidth);


            #endregion


            #region Draw

            MacroRegion frbo = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bottom);


            // A positive S draws the arc from ptC to ptB, a negative S from ptB to ptC with radius
            // -S, and zero gives a straight edge; R does the same for the D to E edge.
            if (S > 0)
            {
                bottom.DrawLine(ptA, ptB);
                bottom.DrawArc(ptC, ptB, S, false);

                bottom.DrawLine(ptC, ptD);
            }
            else
            {
                if (S < 0)
                {
                    bottom.DrawLine(ptA, ptB);
                    bottom.DrawArc(ptB, ptC, -S, false);
                    bottom.DrawLine(ptC, ptD);
                }
                else
                {
                    bottom.DrawLine(ptA, ptB);
                    bottom.DrawLine(ptB, ptC);
                    bottom.DrawLine(ptC, ptD);
                }

            }

            if (R > 0)
            {
                bottom.DrawArc(ptE, ptD, R, false);
                bottom.DrawLine(ptE, ptF);
            }
            else
            {
                if (R < 0)
                {
                    bottom.DrawArc(ptD, ptE, -R, false);
                    bottom.DrawLine(ptE, ptF);
                }
                else
                {
                    bottom.DrawLine(ptD, ptE);
                    bottom.DrawLine(ptE, ptF);
                }
            }

            

            bottom.DrawLine(ptF, ptA);

            // The line runs from the origin to (-x, Height).
            frbo.DrawLine(0, 0, -x, Height);

            #endregion


            regions.Add(bottom);
            regions.Add(frbo);
        }
    }
}
