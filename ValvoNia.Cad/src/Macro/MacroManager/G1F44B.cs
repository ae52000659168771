/*
 * Builds the 2D cut geometry for one macro: a closed contour on a front web region, the same
 * rectangle on two more front web regions, and one straight cut line on each of three bottom
 * flange regions. Each bottom flange region is constructed with one of the front web regions, so
 * the web regions are created first. The rounded parts of the contour depend on R and S, and each
 * collapses to straight segments when its value is zero. All six regions are appended to regions
 * at the end, web regions before flange regions.
 */
using System;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.Text;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F44B")]
    internal sealed class G1F44B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion frontWebCopy;
            MacroRegion frontWebCopy2;
            MacroRegion bottomFlange;
            MacroRegion bottomFlangeCopy;
            MacroRegion bottomFlangeCopy2;
            Point2D P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, P12, P13, P14, P15, P16;
            Arc2D arc2D, arc2D1;
            double slope, offsetX;

            frontWebCopy = new MacroRegion(PartPlane.FrontWeb);
            frontWebCopy2 = new MacroRegion(PartPlane.FrontWeb);
            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            bottomFlangeCopy = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWebCopy);
            bottomFlangeCopy2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWebCopy2);

            // slope sets the direction of the offsets at P5 and P8 and, divided into offsetX, the
            // rise to P6, so C must be nonzero. Example: Height 300, D 100, BottomFlangeThickness
            // 20 and C 90 give slope 180 / 90 = 2.
            slope = (Height - D - BottomFlangeThickness) / C;

            P1 = new Point2D(0, Height);
            P2 = new Point2D(A + B + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180.0), Height);
            P3 = new Point2D(A + B, Height - BottomFlangeThickness);
            P4 = new Point2D(A + B + R, Height - BottomFlangeThickness);
            // The arc end is set back by R along the direction of the slope.
            P5 = new Point2D(A + B - R * Math.Cos(Math.Atan(slope)),
                             Height - BottomFlangeThickness + R * Math.Sin(Math.Atan(slope)));
            // offsetX puts P6 on the line through P7 that rises 1 / slope per unit of x, since
            // P6.Y minus P7.Y equals offsetX / slope. Continuing the example with A + B = 50: 2 /
            // 5 * (80 + 100) = 72, so P6 = (72, 236).
            offsetX = slope / (1.0 + slope * slope) * (D - BottomFlangeThickness + slope * (A + B));
            P6 = new Point2D(offsetX, Height - (D - offsetX / slope));
            P7 = new Point2D(0, Height - D);
            // As at P5, R * Cos(Atan(slope)) equals R / sqrt(1 + slope * slope). With slope 2 and
            // R 10 the offsets are about 4.47 in x and 8.94 in y.
            P8 = new Point2D(C - R * Math.Cos(Math.Atan(slope)), BottomFlangeThickness + R * Math.Sin(Math.Atan(slope)));
            P9 = new Point2D(C + R, TopFlangeThickness);
            P10 = new Point2D(C, TopFlangeThickness);
            P11 = new Point2D(C + TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180.0), 0);
            P12 = new Point2D(0, 0);
            P13 = new Point2D(0, Height);
            P14 = new Point2D(A + B, Height);
            P15 = new Point2D(A + B, Height - D / 2.0);
            P16 = new Point2D(0, Height - D / 2.0);
            // The start point, end point and radius of these arcs take the place of the corners at
            // P6 and P7 when S is nonzero.
            arc2D = MacroRegion.GetArcFromLines(P5, P6, P7, S);
            arc2D1 = MacroRegion.GetArcFromLines(P6, P7, P8, S);

            frontWeb.DrawLine(P1, P2);
            frontWeb.DrawLine(P2, P3);
            frontWeb.DrawLine(P3, P4);
            // When R is zero, P4 and P5 both equal P3, so skipping the arc still leaves the chain
            // connected.
            if (R != 0)
            {
                frontWeb.DrawArc(P5, P4, R);
            }
            // Straight pieces join P5 to the first arc, the two arcs to each other, and the second
            // arc to P8, so the contour stays continuous.
            if (S != 0)
            {
                frontWeb.DrawLine(P5, arc2D.StartPoint);
                frontWeb.DrawArc(arc2D.StartPoint, arc2D.EndPoint, arc2D.Radius);
                frontWeb.DrawLine(arc2D.EndPoint, arc2D1.StartPoint);
                frontWeb.DrawArc(arc2D1.StartPoint, arc2D1.EndPoint, arc2D1.Radius);
                frontWeb.DrawLine(arc2D1.EndPoint, P8);
            }
            else
            {
                frontWeb.DrawLine(P5, P6);
                frontWeb.DrawLine(P6, P7);
                frontWeb.DrawLine(P7, P8);
            }
            if (R != 0)
            {
                frontWeb.DrawArc(P9, P8, R);
            }
            frontWeb.DrawLine(P9, P10);
            frontWeb.DrawLine(P10, P11);
            frontWeb.DrawLine(P11, P12);
            // Closing back to P1 completes the contour.
            frontWeb.DrawLine(P12, P1);

            // P11.X is where the contour meets y = 0, and the flange line crosses the full
            // BottomFlangeWidth there.
            bottomFlange.DrawLine(P11.X, 0, P11.X, BottomFlangeWidth);

            // Both copies get the same rectangle, A + B wide, from the top edge down to Height - D
            // / 2. P13 equals P1.
            frontWebCopy.DrawLine(P13, P14);
            frontWebCopy.DrawLine(P14, P15);
            frontWebCopy.DrawLine(P15, P16);
            frontWebCopy.DrawLine(P16, P13);

            frontWebCopy2.DrawLine(P13, P14);
            frontWebCopy2.DrawLine(P14, P15);
            frontWebCopy2.DrawLine(P15, P16);
            frontWebCopy2.DrawLine(P16, P13);

            // The two flange lines at x = A + B stop WebThickness apart around the flange centre.
            // A width of 200 and a web of 10 give spans from 200 to 105 and from 0 to 95.
            bottomFlangeCopy.DrawLine(P14.X, BottomFlangeWidth, P14.X, BottomFlangeWidth / 2.0 + WebThickness / 2.0);
            bottomFlangeCopy2.DrawLine(P14.X, 0, P14.X, BottomFlangeWidth / 2.0 - WebThickness / 2.0);

            regions.Add(frontWeb);
            regions.Add(frontWebCopy);
            regions.Add(frontWebCopy2);

            regions.Add(bottomFlange);
            regions.Add(bottomFlangeCopy);
            regions.Add(bottomFlangeCopy2);
        }
    }
}
