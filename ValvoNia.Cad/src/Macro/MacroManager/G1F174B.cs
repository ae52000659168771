/*
 * Draws a top flange outline A, B, C, D, E, F and back to A, whose side at x is shifted by the
 * horizontal run of a line tilted ALFA degrees over Height, plus a matching tilted line on the
 * front web region. That region is built with the top region passed in. Both regions are added to
 * regions, top first.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F174B")]
    internal sealed class G1F174B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            #region ComputeX

            // Degrees are converted to radians; e.g. Height 100 and ALFA 30 give x ≈ 57.7.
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

            MacroRegion frbo = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, top);


            // Here a positive S draws the arc from ptB to ptC, and a negative S draws it from ptC
            // to ptB with radius -S. A positive R draws D to E and a negative R draws E to D, and
            // zero in either case gives straight edges.
            if (S > 0)
            {
                top.DrawLine(ptA, ptB);
                top.DrawArc(ptB, ptC, S, false);
                top.DrawLine(ptC, ptD);
            }
            else
            {
                if (S < 0)
                {
                    top.DrawLine(ptA, ptB);
                    top.DrawArc(ptC, ptB, -S, false);
                    top.DrawLine(ptC, ptD);
                }
                else
                {
                    top.DrawLine(ptA, ptB);
                    top.DrawLine(ptB, ptC);
                    top.DrawLine(ptC, ptD);
                }

            }

            if (R > 0)
            {
                top.DrawArc(ptD, ptE, R, false);
                top.DrawLine(ptE, ptF);
            }
            else
            {
                if (R < 0)
                {
                    top.DrawArc(ptE, ptD, -R, false);
                    top.DrawLine(ptE, ptF);
                }
                else
                {
                    top.DrawLine(ptD, ptE);
                    top.DrawLine(ptE, ptF);
                }
            }



            top.DrawLine(ptF, ptA);

            // The line is drawn from the top end (x, Height) down to the origin.
            frbo.DrawLine(x, Height, 0, 0);

            #endregion


            regions.Add(top);
            regions.Add(frbo);
        }


    }
}
