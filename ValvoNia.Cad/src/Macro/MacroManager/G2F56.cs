/*
 * Draws the 2D outlines for the macro registered under RobotName G2F56 as two closed contours, one
 * on the FrontWeb plane and one on the TopFlange plane. Draw2D computes every corner point from
 * the inherited dimensions and creates both MacroRegion objects. It traces each outline with
 * DrawLine calls in which each end point is the start point of the next call, then adds both
 * regions to the inherited regions list. The corner at point5 is drawn sharp or as an arc,
 * depending on whether R is zero.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using Line = devDept.Eyeshot.Entities.Line;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F56")]
    sealed class G2F56 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Define illustration point

            Point2D pointOut = new Point2D(0, 0);
            Point2D point3 = new Point2D(0, Height - D - C);              //- SN1
            // point4 lies at x = E on the straight line from (0, Height - D) to point5, so the
            // edge from point4 to point5 keeps one slope: for Height 100, D 20, B 10, A 50 and E
            // 25 its y is 80 + 10 * 25 / 50 = 85.
            Point2D point4 = new Point2D(E, (D - B) * E / A + Height - D);  //- SN2
            Point2D point5 = new Point2D(A, Height - B);                    //- SN3
            Point2D pointI = new Point2D(A + F, 0);        //- OC2
            Point2D point6 = new Point2D(A, Height);                       //- HN4
            Point2D point7 = new Point2D(0, Height);                       //- HN1
            Point2D point8 = new Point2D(A, TopFlangeWidth / 2 - G);      //- ON1
            Point2D point9 = new Point2D(A, TopFlangeWidth / 2 + H);      //- ON2
            Point2D point10 = new Point2D(A + I, TopFlangeWidth);          //- ON3
            Point2D point11 = new Point2D(0, TopFlangeWidth);              //- ON4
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

            //- TG1 - 0,0
            regionTopFlange.DrawLine(point3, point4);

            // The arc is computed before the R check but used only when R is non-zero; in that
            // branch the path runs from point4 through the arc to point6 without touching point5.
            Arc2D arc1 = MacroRegion.GetArcFromLines(point4, point5, point6, R);
            if (R != 0)
            {
                regionTopFlange.DrawLine(point4, arc1.StartPoint);
                regionTopFlange.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius);
                regionTopFlange.DrawLine(arc1.EndPoint, point6);
            }
            else
            {
                regionTopFlange.DrawLine(point4, point5);
                regionTopFlange.DrawLine(point5, point6);
            }
            regionTopFlange.DrawLine(point6, point7);
            regionTopFlange.DrawLine(point7, point3);

            //- OG1 - 0,0
            regionOutFlange.DrawLine(pointOut, pointI);
            // The two points at x = A sit G below and H above the mid-width, so a width of 200
            // with G and H of 10 gives y 90 and 110.
            regionOutFlange.DrawLine(pointI, point8);
            regionOutFlange.DrawLine(point8, point9);
            regionOutFlange.DrawLine(point9, point10);
            regionOutFlange.DrawLine(point10, point11);
            regionOutFlange.DrawLine(point11, pointOut);


            regions.Add(regionTopFlange);
            regions.Add(regionOutFlange);


            #endregion

        }
    }
}
