/*
 * Draws the G4F01 macro as straight lines along a profile part, adding each line to the shared
 * regions list in its own MacroRegion on a chosen face. Draw2D branches first on the section type
 * (L, M or any other) and then on C. With C of zero, one line runs from X = 0 to Length. Otherwise
 * a segment from X = B to X = C is drawn and then repeated with a pitch of C until a distance
 * check against Length ends the loop. A sets the offset across the face, and D, E, F and G choose
 * which faces get lines.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F01")]
    class G4F01 : MacroManagerBase
    {
        /// <summary>
        /// Reads A to G, Height, Length and TopFlangeWidth from the base class and only appends to
        /// regions. Each MacroRegion it creates is added at most once.
        /// </summary>
        protected override void Draw2D()
        {
            // On an L section, D picks the face: 0 is the front web, 1 is the top flange and 2 is
            // both. Any other value draws nothing, and the repeat loop is then skipped.
            if (macro.Part.GetProfile().Type == SectionType.L)
            {
                if (C != 0)
                {

                    // The first segment spans X = B to X = C, so its length is C - B. Later copies
                    // keep that length because both ends move by C together.
                    MacroRegion regionFW = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    MacroRegion regionTF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    Point3D point1 = new Point3D();
                    Point3D point2 = new Point3D();
                    Point3D startPoint = new Point3D();
                    Point3D endPoint = new Point3D();
                    if (D == 0)
                    {
                        // On the front web the line sits A below the top edge (Y = Height - A); on
                        // the top flange it sits A from the bottom edge (Y = A).
                        point1 = new Point3D(B, Height - A);
                        point2 = new Point3D(C, Height - A);

                        regionFW.DrawLine(point1, point2);
                        regions.Add(regionFW);
                    }
                    if (D == 1)
                    {
                        point1 = new Point3D(B, A);
                        point2 = new Point3D(C, A);

                        regionTF.DrawLine(point1, point2);
                        regions.Add(regionTF);
                    }
                    if (D == 2)
                    {
                        point1 = new Point3D(B, Height - A);
                        point2 = new Point3D(C, Height - A);

                        regionFW.DrawLine(point1, point2);
                        regions.Add(regionFW);

                        point1 = new Point3D(B, A);
                        point2 = new Point3D(C, A);

                        regionTF.DrawLine(point1, point2);
                        regions.Add(regionTF);
                    }

                    // The loop stops once the distance from the origin to an end point one pitch
                    // beyond the segment just drawn reaches Length. That segment can still go past
                    // the part end. The end point is taken at Y = 0, so only its X counts.
                    for (double spacing = 0; spacing < Length && (D == 0 || D == 1 || D == 2); )
                    {
                        MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                        MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);


                        if (D == 0)
                        {
                            // Example with B = 10, C = 50, Length = 200: the first segment is 10
                            // to 50. The first pass draws 60 to 100 with endPoint X 150, and the
                            // second draws 110 to 150 with endPoint X 200. The loop then ends,
                            // giving three segments.
                            point1 = new Point3D(point1.X + C, Height - A);
                            point2 = new Point3D(point2.X + C, Height - A);

                            endPoint = new Point3D(point2.X + C, 0);

                            spacing = Point3D.Distance(startPoint, endPoint);

                            region1.DrawLine(point1, point2);
                            regions.Add(region1);
                        }
                        if (D == 1)
                        {

                            point1 = new Point3D(point1.X + C, A);
                            point2 = new Point3D(point2.X + C, A);

                            endPoint = new Point3D(point2.X + C, 0);



                            spacing = Point3D.Distance(startPoint, endPoint);

                            region2.DrawLine(point1, point2);
                            regions.Add(region2);
                        }
                        if (D == 2)
                        {
                            point1 = new Point3D(point1.X + C, Height - A);
                            point2 = new Point3D(point2.X + C, Height - A);
                            endPoint = new Point3D(point2.X + C, 0);

                            spacing = Point3D.Distance(startPoint, endPoint);

                            region1.DrawLine(point1, point2);
                            regions.Add(region1);

                            // Only Y changes here, so the same X range is drawn on the top flange.
                            // The next pass shifts from these X values and sets Y again.
                            point1 = new Point3D(point1.X, A);
                            point2 = new Point3D(point2.X, A);

                            region2.DrawLine(point1, point2);
                            regions.Add(region2);
                        }

                    }

                }
                else
                {
                    MacroRegion regionFW = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    MacroRegion regionTF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    // Here both faces use Y = Height - A, the top flange included.
                    Point3D point0 = new Point3D(0, Height - A);
                    Point3D point1 = new Point3D(Length, Height - A);

                    if (D == 0)
                    {
                        regionFW.DrawLine(point0, point1);
                        regions.Add(regionFW);
                    }

                    if (D == 1)
                    {

                        regionTF.DrawLine(point0, point1);
                        regions.Add(regionTF);

                    }
                    if (D == 2)
                    {
                        regionFW.DrawLine(point0, point1);
                        regions.Add(regionFW);

                        regionTF.DrawLine(point0, point1);
                        regions.Add(regionTF);

                    }

                }

            }
            else if (macro.Part.GetProfile().Type == SectionType.M)
            {
                // On an M section, each of D, E, F and G that equals 1 turns on one face: front
                // web, back web, bottom flange and top flange in that order. Several can be on at
                // once.
                if (C != 0)
                {
                    MacroRegion regionFW = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    MacroRegion regionbotFl = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                    MacroRegion regionTF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    MacroRegion regionbW = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                    Point3D point1 = new Point3D(B, A);
                    Point3D point2 = new Point3D(C, A);
                    Point3D point3 = new Point3D(0, A);
                    Point3D endPoint = new Point3D();




                    if (D == 1)
                    {
                        regionFW.DrawLine(point1, point2);
                        regions.Add(regionFW);
                        

                    }

                    if (E == 1)
                    {
                        regionbW.DrawLine(point1, point2);
                        regions.Add(regionbW);

                    }
                    if (F == 1)
                    {
                        regionbotFl.DrawLine(point1, point2);
                        regions.Add(regionbotFl);

                    }
                    if (G == 1)
                    {
                        // The top flange line is placed A in from TopFlangeWidth rather than from
                        // Height.
                        point1 = new Point3D(B, TopFlangeWidth - A);
                        point2 = new Point3D(C, TopFlangeWidth - A);

                        regionTF.DrawLine(point1, point2);
                        regions.Add(regionTF);

                    }

                    // If no face flag is 1, this loop still runs to Length and only adds nothing.
                    for (double spacing = 0; spacing < Length; )
                    {
               
                        // region1 is created on every pass but added only when D is 1.
                        MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                        // Y is reset to A on each pass because the top flange block below
                        // overwrites it. That block runs last so the web and bottom flange lines
                        // of the same pass still use A.
                        point1 = new Point3D(point1.X + C, A);
                        point2 = new Point3D(point2.X + C, A);

                        endPoint = new Point3D(point2.X + C, A);
                        // spacing is the distance from (0, A) to an end point one pitch past the
                        // segment being drawn, the same stopping rule as in the L branch.
                        spacing = Point3D.Distance(point3, endPoint);

                        if (D == 1)
                        {
                            region1.DrawLine(point1, point2);
                            regions.Add(region1);
                        }
                        if (E == 1)
                        {
                            MacroRegion region2 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);

                            region2.DrawLine(point1, point2);
                            regions.Add(region2);
                        }
                        if (F == 1)
                        {
                            MacroRegion region3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

                            region3.DrawLine(point1, point2);
                            regions.Add(region3);
                        }
                        if (G == 1)
                        {
                            point1 = new Point3D(point1.X, TopFlangeWidth - A);
                            point2 = new Point3D(point2.X, TopFlangeWidth - A);

                            MacroRegion region4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                            region4.DrawLine(point1, point2);
                            regions.Add(region4);
                        }

                    }

                }
                else
                {
                    // With C of zero, an M section gets one full-length front web line at Y = A,
                    // whatever D, E, F and G are.
                    MacroRegion regionFW = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    Point3D point0 = new Point3D(0, A);
                    Point3D point1 = new Point3D(Length, A);

                    regionFW.DrawLine(point0, point1);
                    regions.Add(regionFW);
                }
            }
            else if (C != 0)
            {
                // Any other section type uses only the front web, with the line at Y = A.
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                Point3D point1 = new Point3D(B, A);
                Point3D point2 = new Point3D(C, A);
                Point3D point0 = new Point3D(0, A);


                region.DrawLine(point1, point2);
                regions.Add(region);

                for (double spacing = 0; spacing < Length; )
                {
                    MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    point1 = new Point3D(point1.X + C, point1.Y - 0);
                    point2 = new Point3D(point2.X + C, point2.Y - 0);

                    // Here spacing is measured to the end of the segment just drawn, not one pitch
                    // ahead, so the last segment is the first that reaches Length and may pass it.
                    // With B = 10, C = 50, Length = 120 the segments are 10 to 50, 60 to 100 and
                    // 110 to 150.
                    spacing = Point3D.Distance(point0, point2);

                    region2.DrawLine(point1, point2);
                    regions.Add(region2);
                }
            }
            else
            {
                // Without a pitch, the line covers the whole length from X = 0 to Length at Y = A.
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                Point3D point0 = new Point3D(0, A);
                Point3D point1 = new Point3D(Length, A);

                region.DrawLine(point0, point1);
                regions.Add(region);
            }

        }


    }
}
