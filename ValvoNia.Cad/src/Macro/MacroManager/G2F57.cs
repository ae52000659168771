/*
 * Draws the 2D outlines for the macro registered under RobotName G2F57 as six closed contours,
 * three on the FrontWeb plane and three on the TopFlange plane. Draw2D places all x coordinates
 * relative to a span of width A centred on x = E. It builds two notches whose corners are rounded
 * with radius R, slanted pieces whose horizontal offset comes from the tangent of ALFA, and small
 * pieces with fixed sizes of 2 and 4 units. Each contour is traced point to point back to its
 * start, and all six regions are added to the inherited regions list.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using Eyeshot = devDept.Eyeshot.Entities;
using Line = devDept.Eyeshot.Entities.Line;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F57")]
    sealed class G2F57 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            #region Define illustration point


            // Every x below is E - A / 2 or E + A / 2 plus an offset, so the left and right pieces
            // mirror each other about x = E.
            Point2D point12 = new Point2D(E - A / 2, BottomFlangeWidth);
            Point2D point13 = new Point2D(E - A / 2, BottomFlangeWidth - B + R);                    //- DS2
            Point2D point14 = new Point2D(E - A / 2 + R, BottomFlangeWidth - B);                    //- DS3
            Point2D point36 = new Point2D(E + A / 2 - R, BottomFlangeWidth - B);
            Point2D point37 = new Point2D(E + A / 2, BottomFlangeWidth - B + R);
            Point2D point59 = new Point2D(E + A / 2, BottomFlangeWidth);    //- HN0_6
            Point2D point60 = new Point2D(E - A / 2, Height);                //- HN0_7
            // Each rounded corner uses two points R apart on each axis, for example (E - A / 2,
            // Height - C + R) and (E - A / 2 + R, Height - C); when R is 0 the two points
            // coincide, so skipping the arc leaves the outline connected.
            Point2D point30 = new Point2D(E - A / 2, Height - C + R);
            Point2D point31 = new Point2D(E - A / 2 + R, Height - C);
            Point2D point38 = new Point2D(E + A / 2 - R, Height - C);                           //- HN2
            Point2D point39 = new Point2D(E + A / 2, Height - C + R);                           //- HN3
            Point2D point40 = new Point2D(E + A / 2, Height);                                   //- HN4
            // ALFA is converted from degrees to radians for Math.Tan; at 45 degrees the tangent is
            // 1 and point45 lies WebThickness to the left of E - A / 2, and at 0 degrees it lies
            // on that edge.
            Point2D point45 = new Point2D(E - A / 2 - WebThickness * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth);
            Point2D point47 = new Point2D(E - A / 2, TopFlangeWidth - WebThickness);
            Point2D point48 = new Point2D(E - A / 2 + 4, TopFlangeWidth - WebThickness);
            Point2D point49 = new Point2D(point47.X + 4, TopFlangeWidth);
            Point2D point46 = new Point2D(E + A / 2 + WebThickness * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth);   //- HN12
            Point2D point42 = new Point2D(E + A / 2, TopFlangeWidth - WebThickness);            //- HN8
            Point2D point43 = new Point2D(E + A / 2, TopFlangeWidth);                           //- HN9
            Point2D point17 = new Point2D(E - A / 2 - TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height);//- HS5
            Point2D point18 = new Point2D(E - A / 2 - TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height + 2);
            Point2D point15 = new Point2D(E - A / 2, Height - TopFlangeThickness);        //- HS3
            Point2D point16 = new Point2D(E - A / 2 + 2, Height - TopFlangeThickness);    //- HS4
            Point2D point19 = new Point2D(E - A / 2 + 2, Height + 2);                                             //- HS7
            Point2D point57 = new Point2D(E + A / 2 + TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height);//- HN0_4
            Point2D point54 = new Point2D(E + A / 2, Height - TopFlangeThickness);        //- HN0_1
            Point2D point55 = new Point2D(E + A / 2, Height);                //- HN0_2
            #endregion

            #region create MacroRegion
            //- TG1 W L2 - 0,0
            MacroRegion regionTopFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //- OG1 L1 L2 - 0,0
            MacroRegion regionOutFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //OG1O
            MacroRegion regionOutFlange2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, C - R);

            //DZ1
            MacroRegion regionDS = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, C - R);

            //TG1_2
            MacroRegion regionTopFlange2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, B - R);

            //TG1_3
            MacroRegion regionTopFlange3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, B - R);
            #endregion

            /********************************************************************/
            /*                           Drawline                               */
            /********************************************************************/

            #region DrawLine

            //- TG1 - 0,0
            regionTopFlange.DrawLine(point60, point30);
            // With E 100, A 40, Height 300, C 50 and R 10, this contour runs from (80,300) down to
            // (80,260), arcs to (90,250), runs to (110,250), arcs to (120,260) and closes through
            // (120,300).
            if (R != 0)
            {
                regionTopFlange.DrawArc(point30, point31, R);
            }
            regionTopFlange.DrawLine(point31, point38);
            if (R != 0)
            {
                regionTopFlange.DrawArc(point38, point39, R);
            }
            regionTopFlange.DrawLine(point39, point40);
            regionTopFlange.DrawLine(point40, point60);

            //- OG1 - 0,0
            regionOutFlange.DrawLine(point12, point13);
            if (R != 0)
            {
                regionOutFlange.DrawArc(point13, point14, R);
            }
            regionOutFlange.DrawLine(point14, point36);
            if (R != 0)
            {
                regionOutFlange.DrawArc(point36, point37, R);
            }
            regionOutFlange.DrawLine(point37, point59);
            regionOutFlange.DrawLine(point59, point12);

            //- OG1O 0,0
            regionOutFlange2.DrawLine(point45, point47);
            // This four-sided piece has a slanted edge from point45 to point47, a fixed 4-unit
            // bottom edge and a vertical edge, because point48 and point49 share the x value E - A
            // / 2 + 4.
            regionOutFlange2.DrawLine(point47, point48);
            regionOutFlange2.DrawLine(point48, point49);
            regionOutFlange2.DrawLine(point49, point45);


            //- DS1 0,0
            regionDS.DrawLine(point46, point42);
            // This right triangle mirrors the slanted edge on the right side; when ALFA is 0,
            // point46 coincides with point43 and the triangle has no area.
            regionDS.DrawLine(point42, point43);
            regionDS.DrawLine(point43, point46);


            //- TG1_2 0,0
            regionTopFlange2.DrawLine(point17, point18);
            // This five-sided piece rises 2 units above Height and reaches 2 units to the right of
            // E - A / 2, down to Height - TopFlangeThickness.
            regionTopFlange2.DrawLine(point18, point19);
            regionTopFlange2.DrawLine(point19, point16);
            regionTopFlange2.DrawLine(point16, point15);
            regionTopFlange2.DrawLine(point15, point17);

            //- TG1_3 0,0
            regionTopFlange3.DrawLine(point57, point54);
            regionTopFlange3.DrawLine(point54, point55);
            regionTopFlange3.DrawLine(point55, point57);

            // Regions are added in the order they were created.
            regions.Add(regionTopFlange);
            regions.Add(regionOutFlange);
            regions.Add(regionOutFlange2);
            regions.Add(regionDS);
            regions.Add(regionTopFlange2);
            regions.Add(regionTopFlange3);


            #endregion

        }


    }
}
