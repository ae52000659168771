/*
 * Draws closed 2D outlines for the beam end and picks one of two layouts from the part's section
 * type. A U section gets three regions: a seven-segment outline on the front web, a triangle on
 * the bottom flange and one slanted dimension line. Any other section gets six regions: an
 * eight-segment outline, one four-sided outline drawn on two front-web regions, and vertical lines
 * on bottom-flange regions. Every angle parameter is in degrees and is converted to radians before
 * Math.Tan. Each finished region is appended to the inherited regions list.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F145A")]
    internal sealed class G1F145A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Only SectionType.U takes this branch; every other section type falls through to the
            // six-region layout below.
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                //Define flange area
                MacroRegion TopFlangeArea = new(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                MacroRegion WebArea = new(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion DimensionArea = new(PartPlane.FrontWeb, OriginType.BottomLeft, WebArea);

                Point2D p1 = new(0, Height);                                        // A
                // The x of p2 is two offsets added together: the A slope over (Height -
                // 2*TopFlangeThickness + C) and the ALFA bevel over (BottomFlangeThickness - C).
                // For example, with A = 0, ALFA = 45, BottomFlangeThickness = 10 and C = 2, the
                // first term is 0 and x = 8.
                Point2D p2 = new((Height - 2 * TopFlangeThickness + C) * Math.Tan((A * Math.PI) / 180) + (BottomFlangeThickness - C) * Math.Tan((ALFA * Math.PI) / 180), Height);      // A z J_a
                // p3 uses the same A-slope x as the first term of p2, so the segment p2 to p3
                // carries only the ALFA bevel.
                Point2D p3 = new((Height - 2 * TopFlangeThickness + C) * Math.Tan((A * Math.PI) / 180), Height - BottomFlangeThickness + C);

                Point2D p4 = new(0, TopFlangeThickness);                                 // A z J_p
                Point2D p5 = new(0, TopFlangeThickness - B);
                // The BETA bevel drops from p5 to y = 0. For example, TopFlangeThickness 12, B 2
                // and BETA 30 give x = 10 * tan 30°, about 5.77.
                Point2D p6 = new((TopFlangeThickness - B) * Math.Tan((BETA * Math.PI) / 180), 0);                    // E
                Point2D p7 = new(0, 0);

                Point2D p8 = new(0, BottomFlangeWidth - WebThickness + E);
                Point2D p9 = new((WebThickness - E) * Math.Tan((D * Math.PI) / 180), BottomFlangeWidth);
                Point2D p10 = new(0, BottomFlangeWidth);

                // Segments run p1 through p7 and then back to p1, so the outline is closed.
                TopFlangeArea.DrawLine(p1, p2);
                TopFlangeArea.DrawLine(p2, p3);

                TopFlangeArea.DrawLine(p3, p4);
                TopFlangeArea.DrawLine(p4, p5);

                TopFlangeArea.DrawLine(p5, p6);

                TopFlangeArea.DrawLine(p6, p7);
                TopFlangeArea.DrawLine(p7, p1);

                // These three segments close the triangle p8, p9, p10 at the far edge of the
                // bottom-flange width.
                WebArea.DrawLine(p8, p9);
                WebArea.DrawLine(p9, p10);
                WebArea.DrawLine(p10, p8);

                // DimensioningOfTheBeamThickness
                DimensionArea.DrawLine(0, -p4.Y, (Height - TopFlangeThickness) * Math.Tan((A * Math.PI) / 180), Height - 2 * p4.Y);

                regions.Add(TopFlangeArea);
                regions.Add(WebArea);
                regions.Add(DimensionArea);
            }
            else
            {
                MacroRegion TopFlangePlaneRight = new(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion BottomFlangePlaneOuter = new(PartPlane.BottomFlange, OriginType.BottomLeft, TopFlangePlaneRight);
                MacroRegion TopFlangePlaneLeft = new(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion BottomFlangePlaneLeft = new(PartPlane.BottomFlange, OriginType.BottomLeft, TopFlangePlaneLeft);
                MacroRegion WebPlaneRight = new(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion BottomFlangePlaneRight = new(PartPlane.BottomFlange, OriginType.BottomLeft, WebPlaneRight);

                Point2D p1 = new(0, 0);                    // L
                // This has the same two-slope form as the U branch, with H + F on the A slope and
                // BottomFlangeThickness - F - C on the ALFA bevel.
                Point2D p2 = new((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan((A * Math.PI) / 180) + (BottomFlangeThickness - F - C) * Math.Tan((ALFA * Math.PI) / 180), 0);       // C EUT
                Point2D p3 = new((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan((A * Math.PI) / 180), BottomFlangeThickness - F - C);       // C
                Point2D p4 = new((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan((A * Math.PI) / 180), BottomFlangeThickness - F);       // E
                Point2D p5 = new(0, Height - BottomFlangeThickness + H);       // A z J_p
                Point2D p6 = new(0, Height - BottomFlangeThickness + H + B);       // D
                Point2D p7 = new((BottomFlangeThickness - B - H) * Math.Tan((BETA * Math.PI) / 180), Height);       // D BETA_1
                Point2D p8 = new(0, Height);   // A
                // p9 has the same coordinates as p4, so the left outline starts where the right
                // outline's p3 to p4 segment ends.
                Point2D p9 = new((Height - 2 * BottomFlangeThickness + H + F) * Math.Tan((A * Math.PI) / 180), BottomFlangeThickness - F);       // E
                // p10 adds a G bevel over F to the shared A-slope x.
                Point2D p10 = new((Height - 2 * BottomFlangeThickness + H + F)
                    * Math.Tan((A * Math.PI) / 180) + F * Math.Tan((G * Math.PI) / 180), BottomFlangeThickness);       // K_b
                Point2D p11 = new(H * Math.Tan((I * Math.PI) / 180), Height - BottomFlangeThickness);       // I
                Point2D p12 = new(0, Height - TopFlangeThickness + H);            // A z J_p

                // Flange Exterior Profile
                TopFlangePlaneRight.DrawLine(p1, p2);
                TopFlangePlaneRight.DrawLine(p2, p3);
                TopFlangePlaneRight.DrawLine(p3, p4);
                TopFlangePlaneRight.DrawLine(p4, p5);
                TopFlangePlaneRight.DrawLine(p5, p6);
                TopFlangePlaneRight.DrawLine(p6, p7);
                TopFlangePlaneRight.DrawLine(p7, p8);
                TopFlangePlaneRight.DrawLine(p8, p1);

                // The vertical line at p2.X spans the full bottom-flange width.
                BottomFlangePlaneOuter.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);

                TopFlangePlaneLeft.DrawLine(p9, p10);
                TopFlangePlaneLeft.DrawLine(p10, p11);
                TopFlangePlaneLeft.DrawLine(p11, p12);
                TopFlangePlaneLeft.DrawLine(p12, p9);

                // These are the same four points as the outline on TopFlangePlaneLeft, drawn again
                // on a separate region.
                WebPlaneRight.DrawLine(p9, p10);
                WebPlaneRight.DrawLine(p10, p11);
                WebPlaneRight.DrawLine(p11, p12);
                WebPlaneRight.DrawLine(p12, p9);

                // DimensioningOfTheBeamThickness
                BottomFlangePlaneLeft.DrawLine((p10.X), 0, (p10.X), (BottomFlangeWidth / 2) - (WebThickness / 2));
                BottomFlangePlaneRight.DrawLine((p10.X), (BottomFlangeWidth / 2) + (WebThickness / 2), (p10.X), BottomFlangeWidth);

                regions.Add(TopFlangePlaneRight);
                regions.Add(BottomFlangePlaneOuter);
                regions.Add(TopFlangePlaneLeft);
                regions.Add(BottomFlangePlaneLeft);
                regions.Add(WebPlaneRight);
                regions.Add(BottomFlangePlaneRight);
            }
        }
    }
}
