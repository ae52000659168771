using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "ESTx09", RobotName = "G1F04")]
    sealed class G1F04 : MacroManagerBase
    {
        /// <summary>
        /// Macro types other than Marking and Milling fall through the switch and add no region.
        /// </summary>
        protected override void Draw2D()
        {
            switch(macro.Type)
            {
                case PartMacroType.Marking: this.DrawMarkingSection(); break;
                case PartMacroType.Milling: this.DrawProfileMilling(); break;
            }
        }

        private void DrawProfileMilling()
        {
            Arc2D arc1 = MacroRegion.GetArcFromLines(A + R, B + R - C / 2, A, B + R - C / 2, A, B - C / 2, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(A, B + C / 2, A, B - R + C / 2, A + R, B - R + C / 2, R);
            // One front-web region with a bottom-left origin; it is added even when the section is
            // neither I, L nor U, and then holds no segments.
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            SectionType type = macro.Part.GetProfile().Type;

            if (type == SectionType.I)
            {
                // Bottom edge from x = 0 to depth A at y = B - C/2; with B = 100, C = 20, A = 50
                // this runs from (0,90) to (50,90).
                region.DrawLine(0, B - C / 2, A, B - C / 2, 0, 0, 0, 0);

                // Rounded corners are used only when both arcs exist and R is non-zero; each arc
                // is drawn from its end point to its start point, and the straight inner edge
                // joins arc1's start to arc2's end.
                if (arc1 != null && arc2 != null && Math.Abs(R) > 0)
                {
                    region.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius, false, 0, 0, 0, 0);
                    region.DrawLine(arc1.StartPoint.X, arc1.StartPoint.Y, arc2.EndPoint.X, arc2.EndPoint.Y, 0, 0, 0, 0);
                    region.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius, false, 0, 0, 0, 0);
                    region.DrawLine(arc2.StartPoint.X, arc2.StartPoint.Y, 0, B + C / 2, 0, 0, 0, 0);
                }
                else
                {
                    // Square corners: the inner edge at x = A, then the top edge back to x = 0.
                    region.DrawLine(A, B - C / 2, A, B + C / 2, 0, 0, 0, 0);
                    region.DrawLine(A, B + C / 2, 0, B + C / 2, 0, 0, 0, 0);
                }

                // Closes the outline along x = 0 back to the first line's start point.
                region.DrawLine(0, B + C / 2, 0, B - C / 2, 0, 0, 0, 0);
            }
            else if (type == SectionType.L || type == SectionType.U)
            {
                // Both arcs are recomputed with every y value shifted so the cut is centred on
                // Height - B instead of B.
                arc1 = MacroRegion.GetArcFromLines(A + R, Height - B + R - C / 2, A, Height - B + R - C / 2, A, Height - B - C / 2, R);
                arc2 = MacroRegion.GetArcFromLines(A, Height - B + C / 2, A, Height - B - R + C / 2, A + R, Height - B - R + C / 2, R);

                region.DrawLine(0, Height - B - C / 2, A, Height - B - C / 2, 0, 0, 0, 0);

                if (arc1 != null && arc2 != null && Math.Abs(R) > 0)
                {
                    region.DrawArc(arc1.EndPoint, arc1.StartPoint, arc1.Radius, false, 0, 0, 0, 0);
                    region.DrawLine(arc1.StartPoint.X, arc1.StartPoint.Y, arc2.EndPoint.X, arc2.EndPoint.Y, 0, 0, 0, 0);
                    region.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius, false, 0, 0, 0, 0);
                    region.DrawLine(arc2.StartPoint.X, arc2.StartPoint.Y, 0, Height - B + C / 2, 0, 0, 0, 0);
                }
                else
                {
                    region.DrawLine(A, Height - B - C / 2, A, Height - B + C / 2, 0, 0, 0, 0);
                    region.DrawLine(A, Height - B + C / 2, 0, Height - B + C / 2, 0, 0, 0, 0);
                }

                region.DrawLine(0, Height - B + C / 2, 0, Height - B - C / 2, 0, 0, 0, 0);
            }

            regions.Add(region);
        }
        /// <summary>
        /// Marking outlines follow the milling layout, but the corner points are fixed coordinates
        /// and the straight inner edge lies at x = A + R. Each case adds its own regions.
        /// </summary>
        private void DrawMarkingSection()
        {
            switch (macro.Part.GetProfile().Type)
            {
                case SectionType.I:

                    MacroRegion region11 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    // Second region on the bottom flange, created with region11 as its third
                    // argument.
                    MacroRegion region12 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region11);

                    Point2D point1 = new Point2D(0, B - C / 2);
                    Point2D point2 = new Point2D(A, B - C / 2);
                    // With A = 50, B = 100, C = 20, R = 5 the six points are (0,90), (50,90),
                    // (55,95), (55,105), (50,110) and (0,110).
                    Point2D point3 = new Point2D(A + R, B - C / 2 + R);
                    Point2D point4 = new Point2D(A + R, B + C / 2 - R);
                    Point2D point5 = new Point2D(A, B + C / 2);
                    Point2D point6 = new Point2D(0, B + C / 2);

                    region11.DrawLine(point1, point2);
                    // With R = 0, point3 equals point2 and point4 equals point5, so the straight
                    // fallbacks have zero length and the shape is a plain rectangle reaching x =
                    // A.
                    if (R != 0) region11.DrawArc(point2, point3, R, false);
                    else region11.DrawLine(point2, point3);
                    region11.DrawLine(point3, point4);
                    if (R != 0) region11.DrawArc(point4, point5, R, false);
                    else region11.DrawLine(point4, point5);
                    region11.DrawLine(point5, point6);
                    region11.DrawLine(point6, point1);

                    // Single line at x = 0, centred on half the flange width and spanning the web
                    // thickness plus the web radius on each side; width 200, thickness 10 and
                    // radius 15 give y from 80 to 120.
                    region12.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

                    regions.Add(region11);
                    regions.Add(region12);
                    break;

                case SectionType.L:
                case SectionType.U:

                    // One front-web region for L and U, given WebThickness + WebRadius as a third
                    // argument; the outline is centred at Height - B and listed from its upper
                    // edge downward.
                    MacroRegion region31 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);

                    Point2D point31 = new Point2D(0, Height - B + C / 2);
                    Point2D point32 = new Point2D(A, Height - B + C / 2);
                    Point2D point33 = new Point2D(A + R, Height - B + C / 2 - R);
                    Point2D point34 = new Point2D(A + R, Height - B - C / 2 + R);
                    Point2D point35 = new Point2D(A , Height - B - C / 2);
                    Point2D point36 = new Point2D(0, Height - B - C / 2);

                    region31.DrawLine(point31, point32);
                    if (R != 0) region31.DrawArc(point33, point32, R, false);
                    else region31.DrawLine(point32, point33);
                    region31.DrawLine(point33, point34);
                    if (R != 0) region31.DrawArc(point35, point34, R, false);
                    else region31.DrawLine(point34, point35);
                    region31.DrawLine(point35, point36);
                    region31.DrawLine(point36, point31);

                    regions.Add(region31);
                    break;

                default:

                    // For other section types D chooses the faces: D = 1 marks only the back web,
                    // D = 0 only the front web, and any other value marks both.
                    MacroRegion region21 = null;

                    Point2D point21;
                    Point2D point22;
                    Point2D point23;
                    Point2D point24;
                    Point2D point25;
                    Point2D point26;

                    if (D == 1)
                    {
                        region21 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);

                        point21 = new Point2D(0, Height - B + C / 2);
                        point22 = new Point2D(A, Height - B + C / 2);
                        point23 = new Point2D(A + R, Height - B + C / 2 - R);
                        point24 = new Point2D(A + R, Height - B - C / 2 + R);
                        point25 = new Point2D(A, Height - B - C / 2);
                        point26 = new Point2D(0, Height - B - C / 2);

                        // Every outline segment carries ALFA and F as extra parameters, but the
                        // closing line along x = 0 passes zeros.
                        region21.DrawLine(point21, point22, ALFA, 0, F, 0);
                        if (R != 0) region21.DrawArc(point23, point22, R, false, ALFA, 0, F, 0);
                        else region21.DrawLine(point22, point23, ALFA, 0, F, 0);
                        region21.DrawLine(point23, point24, ALFA, 0, F, 0);
                        if (R != 0) region21.DrawArc(point25, point24, R, false, ALFA, 0, F, 0);
                        else region21.DrawLine(point24, point25, ALFA, 0, F, 0);
                        region21.DrawLine(point25, point26, ALFA, 0, F, 0);
                        region21.DrawLine(point26, point21, 0, 0, 0, 0);
                    }
                    else
                    {
                        if (D == 0)
                        {
                            // With D = 0 only M and RO sections get a region, RO passing 2 *
                            // WebThickness as a third argument; any other type leaves region21
                            // null.
                            if (macro.Part.GetProfile().Type == SectionType.M)
                                region21 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                            if (macro.Part.GetProfile().Type == SectionType.RO)
                                region21 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, 2 * WebThickness);
                        }
                        else
                        {
                            // Both faces: the front region gets BottomFlangeWidth as its third
                            // argument, while the back region receives the outline centred at
                            // Height - B and is added at once.
                            region21 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                            MacroRegion region22 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);

                            point21 = new Point2D(0, Height - B + C / 2);
                            point22 = new Point2D(A, Height - B + C / 2);
                            point23 = new Point2D(A + R, Height - B + C / 2 - R);
                            point24 = new Point2D(A + R, Height - B - C / 2 + R);
                            point25 = new Point2D(A, Height - B - C / 2);
                            point26 = new Point2D(0, Height - B - C / 2);

                            region22.DrawLine(point21, point22, ALFA, 0, F, 0);
                            if (R != 0) region22.DrawArc(point23, point22, R, false, ALFA, 0, F, 0);
                            else region22.DrawLine(point22, point23, ALFA, 0, F, 0);
                            region22.DrawLine(point23, point24, ALFA, 0, F, 0);
                            if (R != 0) region22.DrawArc(point25, point24, R, false, ALFA, 0, F, 0);
                            else region22.DrawLine(point24, point25, ALFA, 0, F, 0);
                            region22.DrawLine(point25, point26, ALFA, 0, F, 0);
                            region22.DrawLine(point26, point21, 0, 0, 0, 0);

                            regions.Add(region22);
                        }

                        // Leaving the switch here keeps a null region out of the list when D = 0
                        // and the section is neither M nor RO.
                        if (region21 == null) break;

                        point21 = new Point2D(0, B - C / 2);
                        point22 = new Point2D(A, B - C / 2);
                        point23 = new Point2D(A + R, B - C / 2 + R);
                        point24 = new Point2D(A + R, B + C / 2 - R);
                        point25 = new Point2D(A, B + C / 2);
                        point26 = new Point2D(0, B + C / 2);

                        region21.DrawLine(point21, point22, ALFA, 0, F, 0);
                        if (R != 0) region21.DrawArc(point22, point23, R, false, ALFA, 0, F, 0);
                        else region21.DrawLine(point22, point23, ALFA, 0, F, 0);
                        region21.DrawLine(point23, point24, ALFA, 0, F, 0);
                        if (R != 0) region21.DrawArc(point24, point25, R, false, ALFA, 0, F, 0);
                        else region21.DrawLine(point24, point25, ALFA, 0, F, 0);
                        region21.DrawLine(point25, point26, ALFA, 0, F, 0);
                        region21.DrawLine(point26, point21, 0, 0, 0, 0);
                    }

                    // Reached for D = 1 and for the front-web paths that created a region.
                    regions.Add(region21);
                    break;
            }
        }
    }
}
