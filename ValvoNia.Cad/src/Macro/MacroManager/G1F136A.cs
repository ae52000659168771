/*
 * Builds the G1F136A outlines. It makes a closed polygon on the FrontWeb plane and a closed
 * triangle on the TopFlange plane, both with a bottom-left origin. All corner points are computed
 * first, and each region's edges are then drawn in order back to the start point. Both regions are
 * added to the inherited regions list. ALFA and BETA are taken as degrees and converted to radians
 * before Math.Tan.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F136A")]
    internal sealed class G1F136A : MacroManagerBase
    {
        /*
                A C Top Flange Width TopFlangeWidth
                B R Top Flange Thickness TopFlangeThickness
                C C Bottom Flange Width BottomFlangeWidth
                D R Bottom Flange Thickness BottomFlangeThickness
                E C H Height
                ALFA C Angle Top Flange ALFA
                BETA C Angle Bottom Flange BETA
        */

        protected override void Draw2D()
        {
            MacroRegion profile = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            // Takes profile as its third constructor argument, so profile has to be created before
            // it.
            MacroRegion mrBottomFlange = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, profile);

            Point2D ptDX3 = new Point2D(0, 0);
            Point2D ptSX3 = new Point2D(A, 0);

            // The x value steps back from A by BottomFlangeThickness * tan(BETA); A = 100,
            // thickness 10 and BETA = 45 give 100 - 10 * 1 = 90.
            Point2D ptDX4 = new Point2D(A - BottomFlangeThickness * System.Math.Tan(BETA * Math.PI / 180.0), BottomFlangeThickness);
            Point2D ptSX4 = new Point2D(C, BottomFlangeThickness);

            // These points sit R below and R left of the corner (C, B), and the edge between them
            // is rounded when R is not zero.
            Point2D ptSX6 = new Point2D(C, B - R);
            Point2D ptSX5 = new Point2D(C - R, B);

            // The x value is half of TopFlangeWidth times tan(ALFA); TopFlangeWidth 40 and ALFA 45
            // give 20, and ptSX7 keeps that x at y = Height.
            Point2D ptDX5 = new Point2D(TopFlangeWidth / 2.0 * System.Math.Tan(ALFA * Math.PI / 180.0), B);
            Point2D ptSX7 = new Point2D(ptDX5.X, Height);
            Point2D ptSX8 = new Point2D(0, ptSX7.Y);

            Point2D ptDX1 = new Point2D(0, 0);
            Point2D ptDX6 = new Point2D(TopFlangeWidth * System.Math.Tan(ALFA * Math.PI / 180.0), TopFlangeWidth);
            Point2D ptDX7 = new Point2D(0, TopFlangeWidth);



            profile.DrawLine(ptDX3, ptSX3, 0, 0, 0, 0);
            profile.DrawLine(ptSX3, ptDX4, 0, 0, 0, 0);
            profile.DrawLine(ptDX4, ptSX4, 0, 0, 0, 0);
            profile.DrawLine(ptSX4, ptSX6, 0, 0, 0, 0);

            // When R is 0 both points equal (C, B), so the fallback line has zero length and the
            // corner stays square.
            if (R != 0)
            {
                profile.DrawArc(ptSX6, ptSX5, R, false, 0, 0, 0, 0);
            }
            else
            {
                profile.DrawLine(ptSX6, ptSX5, 0, 0, 0, 0);
            }

            profile.DrawLine(ptSX5, ptDX5, 0, 0, 0, 0);
            profile.DrawLine(ptDX5, ptSX7, 0, 0, 0, 0);
            profile.DrawLine(ptSX7, ptSX8, 0, 0, 0, 0);
            profile.DrawLine(ptSX8, ptDX3, 0, 0, 0, 0);

            // The triangle runs from (0, 0) to (TopFlangeWidth * tan(ALFA), TopFlangeWidth) to (0,
            // TopFlangeWidth) and back.
            mrBottomFlange.DrawLine(ptDX1, ptDX6, 0, 0, 0, 0);
            mrBottomFlange.DrawLine(ptDX6, ptDX7, 0, 0, 0, 0);
            mrBottomFlange.DrawLine(ptDX7, ptDX1, 0, 0, 0, 0);

            regions.Add(profile);
            regions.Add(mrBottomFlange);
        }
    }
}
