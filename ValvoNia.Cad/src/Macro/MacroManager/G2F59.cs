/*
 * Draws the 2D outlines for the macro registered under RobotName G2F59, choosing the layout from
 * the part profile's section type. For SectionType.I it draws a closed FrontWeb contour and a
 * closed TopFlange contour. For any other type it draws only the same FrontWeb contour, in a
 * region created with TopFlangeWidth as its third argument. The contour has two corners, at point5
 * and point6; each is drawn sharp or as an arc depending on whether S or R is zero, which gives
 * four drawing paths per layout.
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
    [MacroModeler(RobotName = "G2F59")]
    sealed class G2F59 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Define illustration point


            Point2D pointOut = new Point2D(0, 0);

            // With Height 300, C 20, D 30, A 100, B 20 and E 40, the contour points are point4
            // (40,250), point5 (80,250), point6 (100,280) and point12 (100,300), so the edge from
            // point5 to point6 is diagonal.
            Point2D point3 = new Point2D(0, Height - D - C - F);              //- SN1
            Point2D point4 = new Point2D(E, Height - C - D);                    //- SN2
            Point2D point5 = new Point2D(A - B, Height - C - D);                    //- SN3
            Point2D pointI = new Point2D(A + G, 0);        //- OC2
            Point2D point6 = new Point2D(A, Height - C);                             //- HN4
            Point2D point7 = new Point2D(0, Height);                       //- HN1
            Point2D point8 = new Point2D(A, TopFlangeWidth / 2 - H);      //- ON1
            Point2D point9 = new Point2D(A, TopFlangeWidth / 2 + L);      //- ON2
            Point2D point10 = new Point2D(A + I, TopFlangeWidth);          //- ON3
            Point2D point11 = new Point2D(0, TopFlangeWidth);              //- ON4
            Point2D point12 = new Point2D(A, Height);                       //- HN5
            Arc2D arc1;
            #endregion

            #region create MacroRegion
            // pointOut, pointI and point8 to point11 are used only in this branch, which is the
            // only one that draws the TopFlange contour.
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
               //- TG1 W L2 - 0,0
            MacroRegion regionTopFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                //- OG1 L1 L2 - 0,0
                MacroRegion regionOutFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionTopFlange);

                /********************************************************************/
                /*                           Drawline                               */
                /********************************************************************/
                arc1 = MacroRegion.GetArcFromLines(point4, point5, point6, S);
                // arc1 is built from the edges meeting at point5 with radius S, and arc2 from the
                // edges meeting at point6 with radius R; both are computed before the S and R
                // checks.
                Arc2D arc2 = MacroRegion.GetArcFromLines(point5, point6, point12, R);
                #region DrawLine

                //- TG1 - 0,0
                regionTopFlange.DrawLine(point3, point4);
                // When both radii are non-zero, the path goes from point4 through arc1, straight
                // to arc2's start, through arc2 and on to point12, touching neither point5 nor
                // point6.
                if (S != 0)
                {
                    regionTopFlange.DrawLine(point4, arc1.StartPoint);
                    regionTopFlange.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius);
                    if (R != 0)
                    {
                        regionTopFlange.DrawLine(arc1.EndPoint, arc2.StartPoint);
                        regionTopFlange.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius);
                        regionTopFlange.DrawLine(arc2.EndPoint, point12);
                    }
                    else
                    {
                        regionTopFlange.DrawLine(arc1.EndPoint, point6);
                        regionTopFlange.DrawLine(point6, point12);
                    }
                }
                else
                {
                    regionTopFlange.DrawLine(point4, point5);
                    // With S at 0 the path reaches point5 directly, and only the corner at point6
                    // can be rounded.
                    if (R != 0)
                    {
                        regionTopFlange.DrawLine(point5, arc2.StartPoint);
                        regionTopFlange.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius);
                        regionTopFlange.DrawLine(arc2.EndPoint, point12);
                    }
                    else
                    {
                        regionTopFlange.DrawLine(point5, point6);
                        regionTopFlange.DrawLine(point6, point12);
                    }
                }
                regionTopFlange.DrawLine(point12, point7);
                regionTopFlange.DrawLine(point7, point3);

                //- OG1 - 0,0
                regionOutFlange.DrawLine(pointOut, pointI);
                regionOutFlange.DrawLine(pointI, point8);
                regionOutFlange.DrawLine(point8, point9);
                regionOutFlange.DrawLine(point9, point10);
                regionOutFlange.DrawLine(point10, point11);
                regionOutFlange.DrawLine(point11, pointOut);

                regions.Add(regionTopFlange);
                regions.Add(regionOutFlange);

                #endregion

            }
            else
            {
                // This branch draws the same four-way contour as the SectionType.I branch, but on
                // a single region.
                MacroRegion regionBottomFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, TopFlangeWidth);
                arc1 = MacroRegion.GetArcFromLines(point4, point5, point6, S);
                Arc2D arc2 = MacroRegion.GetArcFromLines(point5, point6, point12, R);
                {
                    regionBottomFlange.DrawLine(point3, point4);
                    if (S != 0)
                    {
                        regionBottomFlange.DrawLine(point4, arc1.StartPoint);
                        regionBottomFlange.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius);//S of EG1
                        if (R != 0)
                        {
                            regionBottomFlange.DrawLine(arc1.EndPoint, arc2.StartPoint);
                            regionBottomFlange.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius); // R of EG1
                            regionBottomFlange.DrawLine(arc2.EndPoint, point12);
                        }
                        else
                        {
                            regionBottomFlange.DrawLine(arc1.EndPoint, point6);
                            regionBottomFlange.DrawLine(point6, point12);
                        }
                    }
                    else
                    {
                        regionBottomFlange.DrawLine(point4, point5);
                        if (R != 0)
                        {
                            regionBottomFlange.DrawLine(point5, arc2.StartPoint);
                            regionBottomFlange.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius); // R of EG1
                            regionBottomFlange.DrawLine(arc2.EndPoint, point12);
                        }
                        else
                        {
                            regionBottomFlange.DrawLine(point5, point6);
                            regionBottomFlange.DrawLine(point6, point12);
                        }
                    }
                    regionBottomFlange.DrawLine(point12, point7);
                    regionBottomFlange.DrawLine(point7, point3);
                    // In this layout only the one FrontWeb region is added to the regions list.
                    regions.Add(regionBottomFlange);
                    
                }
            }
           
                #endregion
           
        }
    }
}
