/*
 * Builds a closed cut outline on the front web and one straight line on the top flange. Draw2D
 * first derives every corner from the inherited dimensions and asks MacroRegion.GetArcFromLines
 * for optional roundings at two corners. It then draws the outline segment by segment from StartPt
 * back to StartPt, choosing each corner's shape from whether an arc came back and whether R is
 * zero.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F34")]
    sealed class G2F34 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion All = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Web);

            Point2D StartPt1 = new Point2D(G, Height - BottomFlangeThickness + E);
            // Running BottomFlangeThickness - E - F below Height to EndPt1 at X = G, the edge
            // StartPt–EndPt1 leans ALFA degrees from vertical, converted to radians for Math.Tan.
            // StartPt2 and EndPt3 mirror this at X = A.
            Point2D StartPt = new Point2D(G - (BottomFlangeThickness - E - F) * Math.Tan(ALFA * Math.PI / 180), Height);

            Point2D pt1 = new Point2D(A + G - D, Height - BottomFlangeThickness - C);
            Point2D pt7 = new Point2D(D, Height - BottomFlangeThickness - C);
            // pt11 is R from (G, Height - BottomFlangeThickness) at depth B, so the arc from pt12
            // keeps radius R. For B = 10 and R = 20, sin(acos(0.5)) makes the offset about 17.32.
            // Math.Acos yields NaN when B / R lies outside -1..1.
            Point2D pt11 = new Point2D(G + R * Math.Sin(Math.Acos(B / R)), Height - BottomFlangeThickness - B);
            Point2D pt12 = new Point2D(G, Height - BottomFlangeThickness - R);
            // With BETA = 45, E = 10 and R = 20, tan is 1, so pt2 lies 30 left of G and pt3 lies
            // 10 left of G.
            Point2D pt2 = new Point2D(G - (E + R) * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - R);
            Point2D pt3 = new Point2D(G - E * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D pt4 = new Point2D(A + E * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D pt5 = new Point2D(A + (E + R) * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - R);
            Point2D pt6 = new Point2D(A, Height - BottomFlangeThickness - R);
            Point2D pt11A = new Point2D(A - R * Math.Sin(Math.Acos(B / R)), Height - BottomFlangeThickness - B);

            Point2D pt10 = new Point2D(A, Height - BottomFlangeThickness + E);
            Point2D EndPt1 = new Point2D(G, Height - BottomFlangeThickness + F + E);

            Point2D StartPt2 = new Point2D(A + (BottomFlangeThickness - E - F) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D EndPt3 = new Point2D(A, Height - BottomFlangeThickness + E + F);

            // Each call tries to round the middle point (pt2, then pt5). A returned arc is drawn
            // between two shortened lines, and null leaves the corner sharp.
            Arc2D newArc = MacroRegion.GetArcFromLines(pt3, pt2, pt12, S);
            Arc2D newsArc = MacroRegion.GetArcFromLines(pt6, pt5, pt4, S);

            Web.DrawLine(StartPt, EndPt1);
            Web.DrawLine(EndPt1, StartPt1);
            Web.DrawLine(StartPt1, pt3);

            if (newArc != null)
            {
                Web.DrawLine(pt3, newArc.StartPoint);
                Web.DrawArc(newArc.StartPoint, newArc.EndPoint, newArc.Radius, false);
                Web.DrawLine(newArc.EndPoint, pt12);
                Web.DrawArc(pt12, pt11, R, false);
                Web.DrawLine(pt11, pt1);
            }
            else
            {
                // When R is zero the arc at pt12 is left out and pt12 joins pt3 and pt1 with
                // straight lines.
                if (R != 0)
                {
                    Web.DrawLine(pt3, pt2);
                    Web.DrawLine(pt2, pt12);
                    Web.DrawArc(pt12, pt11, R, false);
                    Web.DrawLine(pt11, pt1);
                }
                else
                {
                    Web.DrawLine(pt3, pt12);
                    Web.DrawLine(pt12, pt1);
                }
            }

            Web.DrawLine(pt1, pt7);

            // The A side walks from pt7 up to pt4, mirroring the G side in reverse so the chain
            // stays continuous.
            if (newsArc != null)
            {
                Web.DrawLine(pt7, pt11A);
                Web.DrawArc(pt11A, pt6, R, false);
                Web.DrawLine(pt6, newsArc.StartPoint);
                Web.DrawArc(newsArc.StartPoint, newsArc.EndPoint, newsArc.Radius, false);
                Web.DrawLine(newsArc.EndPoint, pt4);
            }
            else
            {
                if (R != 0)
                {
                    Web.DrawLine(pt7, pt11A);
                    Web.DrawArc(pt11A, pt6, R, false);
                    Web.DrawLine(pt6, pt5);
                    Web.DrawLine(pt5, pt4);
                }
                else
                {
                    Web.DrawLine(pt7, pt6);
                    Web.DrawLine(pt6, pt5);
                    Web.DrawLine(pt5, pt4);
                }
            }

            Web.DrawLine(pt4, pt10);
            Web.DrawLine(pt10, EndPt3);
            Web.DrawLine(EndPt3, StartPt2);
            Web.DrawLine(StartPt2, StartPt);

            // A line across the top flange at the X of StartPt2, from 0 to BottomFlangeWidth.
            All.DrawLine(StartPt2.X, 0, StartPt2.X, BottomFlangeWidth);

            regions.Add(Web);
            regions.Add(All);
        }
    }
}
