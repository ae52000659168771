/*
 * Builds the 2D drawing for the G4F07 macro as a list of regions. Draw2D first lays a five-segment
 * outline along the front web starting at X = F + D. It repeats copies shifted by 2C + 2A until a
 * copy's P6 reaches Length - F. That last copy is then taken out of regions, trimmed with
 * RemoveFarPoints and redrawn in www3, ending at X = Length - F. Finally it adds one angled line
 * per region at each end of the top flange, front web and bottom flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F07")]
    internal sealed class G4F07 : MacroManagerBase
    {

        /// <summary>
        /// Points whose X lies more than Length - F beyond Origin are dropped.
        /// </summary>
        private void RemoveFarPoints(Point3D Origin, List<Point3D> List)
        {
            // Matches are collected first and removed afterwards, because removing from List
            // inside its own foreach would throw.
            List<Point3D> itemsToRemove = new List<Point3D>();
            foreach (Point3D item in List)
            {
                // With Origin at X 0, Length 270 and F 10 the cutoff is 260: a point at X 250
                // stays and one at 280 goes, while one at exactly 260 stays because the test is
                // strict.
                if (item.X - Origin.X > Length - F)
                {
                    itemsToRemove.Add(item);
                }
            }
            foreach (Point3D itemToRemove in itemsToRemove)
            {
                List.Remove(itemToRemove);
            }
        }

        protected override void Draw2D()
        {

            Point3D P1;
            Point3D P2;
            Point3D P3;
            Point3D P4;
            Point3D P5;
            Point3D P6;
            Point3D Origin;
            double Step;
            double Covered;
            List<Point3D> List;

            MacroRegion www = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            List = new List<Point3D>();

            // Calculate the in/out point of Flanges
            P1 = new Point3D(F + D, Height / 2 + B / 2);
            // P1 to P2 runs on the upper level Height/2 + B/2, drops to the lower level Height/2 -
            // B/2 at P3, runs to P4, rises at P5 and ends at P6; with F 10, D 20, A 40 and C 30
            // the X values are 30, 40, 70, 110, 140 and 150.
            P2 = new Point3D(F + D + (A - D) / 2, Height / 2 + B / 2);
            P3 = new Point3D(P2.X + C, Height / 2 - B / 2);
            P4 = new Point3D(P3.X + A, Height / 2 - B / 2);
            P5 = new Point3D(P4.X + C, Height / 2 + B / 2);
            P6 = new Point3D(P5.X + (A - D) / 2, Height / 2 + B / 2);
            // Origin shares P6's Y and sits at X 0, so the distance measured after each copy runs
            // along X alone.
            Origin = new Point3D(0, Height / 2 + B / 2);

            www.DrawLine(P1, P2, 0, 0, 0, 0);
            www.DrawLine(P2, P3, 0, 0, 0, 0);
            www.DrawLine(P3, P4, 0, 0, 0, 0);
            www.DrawLine(P4, P5, 0, 0, 0, 0);
            www.DrawLine(P5, P6, 0, 0, 0, 0);

            regions.Add(www);

            // Repeat the outline along the web
            Step = 2 * C + 2 * A;
            // Starting at 0 makes the loop run at least once whenever Length - F is above 0.
            Covered = 0;

            // The loop stops on the first copy whose P6 is at least Length - F from Origin, and
            // that copy is the one later trimmed.
            while (Covered < Length - F)
            {
                if (List.Count > 0)
                {
                    List.Clear();
                }

                MacroRegion www2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // One copy spans 2A + 2C - D from P1 to P6, so stepping by 2C + 2A leaves a gap of
                // D: with the example values the first copy ends at 150 and the next starts at
                // 170.
                P1 = new Point3D(P1.X + Step, Height / 2 + B / 2);
                P2 = new Point3D(P2.X + Step, Height / 2 + B / 2);
                P3 = new Point3D(P2.X + C, Height / 2 - B / 2);
                P4 = new Point3D(P3.X + A, Height / 2 - B / 2);
                P5 = new Point3D(P4.X + C, Height / 2 + B / 2);
                P6 = new Point3D(P5.X + (A - D) / 2, Height / 2 + B / 2);

                www2.DrawLine(P1, P2, 0, 0, 0, 0);
                www2.DrawLine(P2, P3, 0, 0, 0, 0);
                www2.DrawLine(P3, P4, 0, 0, 0, 0);
                www2.DrawLine(P4, P5, 0, 0, 0, 0);
                www2.DrawLine(P5, P6, 0, 0, 0, 0);

                // With the example values the first pass puts P6 at X 290.
                Covered = Point3D.Distance(Origin, P6, 8);
                // List holds only the newest copy's points; earlier copies remain only as regions.
                List = new List<Point3D>() { P1, P2, P3, P4, P5, P6 };
                regions.Add(www2);
            }
            MacroRegion www3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // If the loop never ran (Length - F <= 0), List is empty.
            RemoveFarPoints(Origin, List);
            // This removes the final copy's region, which www3 replaces in trimmed form; when the
            // loop did not run it removes www instead.
            regions.RemoveAt(regions.Count - 1);
            for (int i = 0; i < List.Count - 1; i++)
            {
                if (List[i + 1] != null)
                {
                    www3.DrawLine(List[i], List[i + 1], 0, 0, 0, 0);
                }
            }
            // Conclude with last segment
            if (List.Count > 0)
            {
                // The closing line keeps the Y of the last kept point: in the example that is P4
                // on the lower level, so it ends at (260, Height/2 - B/2).
                Point3D G2 = new Point3D(Length - F, List.Last().Y);

                www3.DrawLine(List.Last(), G2, 0, 0, 0, 0);
            }

            regions.Add(www3);

            // Calculate flanges lines
            MacroRegion TopFlan = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion BottFlan = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion www4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point3D TopFlangLeft = new Point3D(0, 0);
            // Angles are given in degrees and converted with PI/180; the line leans by tan(H)
            // across TopFlangeWidth, so H 45 ends at (TopFlangeWidth, TopFlangeWidth) and H 0
            // keeps it at X 0.
            Point3D TopFlangRight = new Point3D(TopFlangeWidth * Math.Tan(H * Math.PI / 180), TopFlangeWidth);
            TopFlan.DrawLine(TopFlangLeft, TopFlangRight, 0, 0, 0, 0);

            // The web line starts (TopFlangeWidth/2 - WebThickness)·tan(H) along at Y Height and
            // shifts a further Height·tan(G) by Y 0.
            Point3D WebLeftTop = new Point3D((TopFlangeWidth / 2 - WebThickness) * Math.Tan(H * Math.PI / 180), Height);
            Point3D WebLeftBottom = new Point3D(WebLeftTop.X + Height * Math.Tan(G * Math.PI / 180), 0);
            www4.DrawLine(WebLeftTop, WebLeftBottom, 0, 0, 0, 0);

            // Add flanges regions
            regions.Add(TopFlan);
            regions.Add(www4);

            // The bottom flange line is placed around WebLeftBottom.X, reaching back
            // (BottomFlangeWidth/2 - WebThickness)·tan(H) at Y BottomFlangeWidth and forward
            // (BottomFlangeWidth/2 + WebThickness)·tan(H) at Y 0.
            Point3D BottomFlangLeft = new Point3D(WebLeftBottom.X - (BottomFlangeWidth / 2 - WebThickness) * Math.Tan(H * Math.PI / 180), BottomFlangeWidth);
            Point3D BottomFlangRight = new Point3D(WebLeftBottom.X + (BottomFlangeWidth / 2 + WebThickness) * Math.Tan(H * Math.PI / 180), 0);
            BottFlan.DrawLine(BottomFlangLeft, BottomFlangRight, 0, 0, 0, 0);
            regions.Add(BottFlan);

            MacroRegion TopFlan2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion BottFlan2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion www5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point3D BottomFlangRight2 = new Point3D(Length, 0);
            Point3D BottomFlangLeft2 = new Point3D(Length - BottomFlangeWidth * Math.Tan(L * Math.PI / 180), BottomFlangeWidth);
            BottFlan2.DrawLine(BottomFlangRight2, BottomFlangLeft2, 0, 0, 0, 0);

            // WebRightBottom is set back from Length by (BottomFlangeWidth/2 -
            // WebThickness)·tan(L), and the web line leans back by Height·tan(I) up to Y Height.
            Point3D WebRightBottom = new Point3D(Length - (BottomFlangeWidth / 2 - WebThickness) * Math.Tan(L * Math.PI / 180), 0);
            Point3D WebRightTop = new Point3D(WebRightBottom.X - Height * Math.Tan(I * Math.PI / 180), Height);
            www5.DrawLine(WebRightBottom, WebRightTop, 0, 0, 0, 0);

            regions.Add(BottFlan2);
            regions.Add(www5);

            // The second top-flange line is placed from WebRightTop.X, and its widths come from
            // TopFlangeWidth.
            Point3D TopFlangLeft2 = new Point3D(WebRightTop.X + (TopFlangeWidth / 2 + WebThickness) * Math.Tan(L * Math.PI / 180), TopFlangeWidth);
            Point3D TopFlangRight2 = new Point3D(WebRightTop.X - (TopFlangeWidth / 2 - WebThickness) * Math.Tan(L * Math.PI / 180), 0);
            TopFlan2.DrawLine(TopFlangLeft2, TopFlangRight2, 0, 0, 0, 0);
            regions.Add(TopFlan2);
        }
    }
}
