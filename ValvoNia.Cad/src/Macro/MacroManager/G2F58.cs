/*
 * Draws the 2D outlines for the macro registered under RobotName G2F58: one closed contour on the
 * FrontWeb plane and one straight line on the TopFlange plane. Draw2D traces the contour from (0,
 * Height - D - C) through a horizontal edge at Height - D and then up to Height. The corner at
 * point5 is drawn sharp or as an arc, depending on whether R is zero. Both regions are then added
 * to the inherited regions list.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using devDept.Graphics;
using Eyeshot = devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using Line = devDept.Eyeshot.Entities.Line;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F58")]
    sealed class G2F58 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Define illustration point


            Point2D point3 = new Point2D(0, Height - D - C);              //- SN1
            // pointC and point5 share y = Height - D, so the edge between them is horizontal and
            // starts B from the left.
            Point2D pointC = new Point2D(B, Height - D);

            #endregion

            #region create MacroRegion
            //- TG1 W L2 - 0,0
            MacroRegion regionTopFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //- OG1 L1 L2 - 0,0
            MacroRegion regionOutFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionTopFlange);

            #endregion

            /********************************************************************/
            /*                           Drawline                               */
            /********************************************************************/

            #region DrawLine

            Point2D point5 = new Point2D(A, Height - D);                    //- SN3
            Point2D point6 = new Point2D(A, Height);                       //- HN4
            Point2D point7 = new Point2D(0, Height);                       //- HN1
            // The arc is computed even when R is 0 but used only in the non-zero branch, which
            // replaces the corner at point5.
            Arc2D arc1 = MacroRegion.GetArcFromLines(pointC, point5, point6, R);
            //- TG1 - 0,0
            regionTopFlange.DrawLine(point3, pointC);
            if (R != 0)
            {
                regionTopFlange.DrawLine(pointC, arc1.StartPoint);
                regionTopFlange.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius);//R of TG1
                regionTopFlange.DrawLine(arc1.EndPoint, point6);
            }
            else
            {
                regionTopFlange.DrawLine(pointC, point5);
                regionTopFlange.DrawLine(point5, point6);
            }
            regionTopFlange.DrawLine(point6, point7);
            regionTopFlange.DrawLine(point7, point3);

            //- OG1
            regionOutFlange.DrawLine(point6.X, 0, point6.X, BottomFlangeWidth);

            // The TopFlange region holds only the open line at x = A from y 0 to
            // BottomFlangeWidth, not a closed loop.
            regions.Add(regionTopFlange);
            regions.Add(regionOutFlange);

            #endregion
        }


    }
}
